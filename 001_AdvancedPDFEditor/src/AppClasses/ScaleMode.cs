/*
 * Describes how pages are scaled through three bool choices and a PercentageToScale value. The
 * flags are independent, so several can be true at once, and PercentageToScale is kept even when
 * UserDefined is false; no range check applies to it.
 */
namespace AdvancedPDFEditor.AppClasses
{
    public class ScaleMode
    {
        private bool m_IsDefault;
        private bool m_AutoRotateAndCenter;
        private bool m_UserDefined;
        /// <summary>
        /// This is 0 on a new instance, so a scale read before it is set is 0 percent.
        /// </summary>
        private float m_PercentageToScale;

        public bool IsDefault
        {
            get
            {
                return this.m_IsDefault;
            }
            set
            {
                this.m_IsDefault = value;
            }
        }

        public bool AutoRotateAndCenter
        {
            get
            {
                return this.m_AutoRotateAndCenter;
            }
            set
            {
                this.m_AutoRotateAndCenter = value;
            }
        }

        public bool UserDefined
        {
            get
            {
                return this.m_UserDefined;
            }
            set
            {
                this.m_UserDefined = value;
            }
        }

        public float PercentageToScale
        {
            get
            {
                return this.m_PercentageToScale;
            }
            set
            {
                this.m_PercentageToScale = value;
            }
        }
    }
}
