/*
 * Holds two independent flags, IsMonochrome and IsColor, as plain get/set properties; nothing
 * keeps them exclusive, so both or neither can be true, and both start false.
 */
namespace AdvancedPDFEditor.AppClasses
{
    public class ColorType
    {
        private bool m_IsMonochrome;
        private bool m_IsColor;

        public bool IsMonochrome
        {
            get
            {
                return this.m_IsMonochrome;
            }
            set
            {
                this.m_IsMonochrome = value;
            }
        }

        public bool IsColor
        {
            get
            {
                return this.m_IsColor;
            }
            set
            {
                this.m_IsColor = value;
            }
        }
    }
}
