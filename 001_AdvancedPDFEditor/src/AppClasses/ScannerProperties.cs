/*
 * Holds one scan request's settings: whether to show the scanner's own UI, the pixel type,
 * resolution and page size from Vintasoft.WpfTwain, automatic feeding, duplex scanning, brightness
 * and the device name. Each property only stores and returns its field, with no check against what
 * the chosen device supports.
 */
using Vintasoft.WpfTwain;

namespace AdvancedPDFEditor.AppClasses
{
    public class ScannerProperties
    {
        /// <summary>
        /// ShowUI, AutofeedPaper and ScanduplexPaper all start as false.
        /// </summary>
        private bool m_ShowUI;
        /// <summary>
        /// PixelType, Resolution and PageSize start at their types' default values until assigned.
        /// </summary>
        private PixelType m_PixelType;
        private Vintasoft.WpfTwain.Resolution m_Resolution;
        private Vintasoft.WpfTwain.PageSize m_PageSize;
        private bool m_AutofeedPaper;
        private bool m_ScanduplexPaper;
        /// <summary>
        /// Brightness accepts any short value; no range is enforced here.
        /// </summary>
        private short m_Brightness;
        /// <summary>
        /// DeviceName is null on a new instance, and it is kept as a plain string without being
        /// matched against available devices here.
        /// </summary>
        private string m_DeviceName;

        public bool ShowUI
        {
            get
            {
                return this.m_ShowUI;
            }
            set
            {
                this.m_ShowUI = value;
            }
        }

        public PixelType PixelType
        {
            get
            {
                return this.m_PixelType;
            }
            set
            {
                this.m_PixelType = value;
            }
        }

        public Vintasoft.WpfTwain.Resolution Resolution
        {
            get
            {
                return this.m_Resolution;
            }
            set
            {
                this.m_Resolution = value;
            }
        }

        public Vintasoft.WpfTwain.PageSize PageSize
        {
            get
            {
                return this.m_PageSize;
            }
            set
            {
                this.m_PageSize = value;
            }
        }

        public bool AutofeedPaper
        {
            get
            {
                return this.m_AutofeedPaper;
            }
            set
            {
                this.m_AutofeedPaper = value;
            }
        }

        public bool ScanduplexPaper
        {
            get
            {
                return this.m_ScanduplexPaper;
            }
            set
            {
                this.m_ScanduplexPaper = value;
            }
        }

        public short Brightness
        {
            get
            {
                return this.m_Brightness;
            }
            set
            {
                this.m_Brightness = value;
            }
        }

        public string DeviceName
        {
            get
            {
                return this.m_DeviceName;
            }
            set
            {
                this.m_DeviceName = value;
            }
        }
    }
}
