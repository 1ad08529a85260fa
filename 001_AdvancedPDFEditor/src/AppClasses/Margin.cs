/*
 * Stores four float edge values as plain properties with no validation, so negative or oversized
 * margins pass through unchanged. All four are 0 on a new instance, and no unit is fixed here;
 * whatever code reads them decides what the numbers measure.
 */
namespace AdvancedPDFEditor.AppClasses
{
    public class Margin
    {
        private float m_Left;
        private float m_Right;
        private float m_Top;
        private float m_Bottom;

        public float Left
        {
            get
            {
                return this.m_Left;
            }
            set
            {
                this.m_Left = value;
            }
        }

        public float Right
        {
            get
            {
                return this.m_Right;
            }
            set
            {
                this.m_Right = value;
            }
        }

        public float Top
        {
            get
            {
                return this.m_Top;
            }
            set
            {
                this.m_Top = value;
            }
        }

        public float Bottom
        {
            get
            {
                return this.m_Bottom;
            }
            set
            {
                this.m_Bottom = value;
            }
        }
    }
}
