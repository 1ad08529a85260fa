/*
 * Carries three independent bool flags for page orientation: portrait, landscape and auto-rotate.
 * The setters only store the value, so IsPortrait and IsLandscape can both be true or both be
 * false, and callers must keep them consistent.
 */
namespace AdvancedPDFEditor.AppClasses
{
    public class Orientation
    {
        private bool m_IsPortrait;
        private bool m_IsLandscape;
        private bool m_AutoRotate;

        public bool IsPortrait
        {
            get
            {
                return this.m_IsPortrait;
            }
            set
            {
                this.m_IsPortrait = value;
            }
        }

        public bool IsLandscape
        {
            get
            {
                return this.m_IsLandscape;
            }
            set
            {
                this.m_IsLandscape = value;
            }
        }

        public bool AutoRotate
        {
            get
            {
                return this.m_AutoRotate;
            }
            set
            {
                this.m_AutoRotate = value;
            }
        }
    }
}
