/*
 * Bundles one print job's settings: references to Margin, ColorType, Orientation and ScaleMode
 * objects, plus rotation, page size, page number text, source tray, page ID, copy count and page
 * range. Every member is a plain get/set with no validation, and none of the object references is
 * created here, so each stays null until a caller assigns it.
 */
using System.Drawing;

namespace AdvancedPDFEditor.AppClasses
{
    public class PrintPreview
    {
        private Margin m_Margin;
        private ColorType m_ColorType;
        private Orientation m_Orientation;
        private ScaleMode m_ScaleMode;
        /// <summary>
        /// Rotate takes any int; nothing limits its range.
        /// </summary>
        private int m_Rotate;
        /// <summary>
        /// SizeF is a value type, so PageSize reads as 0 by 0 until it is set.
        /// </summary>
        private SizeF m_PageSize;
        /// <summary>
        /// PageNo is text rather than a number, so whatever format the caller writes is kept as is.
        /// </summary>
        private string m_PageNo;
        private int m_PageSourceTray;
        private int m_PageID;

        public Margin Margin
        {
            get
            {
                return this.m_Margin;
            }
            set
            {
                this.m_Margin = value;
            }
        }

        public ColorType ColorType
        {
            get
            {
                return this.m_ColorType;
            }
            set
            {
                this.m_ColorType = value;
            }
        }

        public Orientation Orientation
        {
            get
            {
                return this.m_Orientation;
            }
            set
            {
                this.m_Orientation = value;
            }
        }

        public ScaleMode ScaleMode
        {
            get
            {
                return this.m_ScaleMode;
            }
            set
            {
                this.m_ScaleMode = value;
            }
        }

        public int Rotate
        {
            get
            {
                return this.m_Rotate;
            }
            set
            {
                this.m_Rotate = value;
            }
        }

        public SizeF PageSize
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

        public string PageNo
        {
            get
            {
                return this.m_PageNo;
            }
            set
            {
                this.m_PageNo = value;
            }
        }

        public int PageSourceTray
        {
            get
            {
                return this.m_PageSourceTray;
            }
            set
            {
                this.m_PageSourceTray = value;
            }
        }

        public int PageID
        {
            get
            {
                return this.m_PageID;
            }
            set
            {
                this.m_PageID = value;
            }
        }

        /// <summary>
        /// Copies, FromPage and ToPage start at 0, and nothing checks that FromPage is not greater
        /// than ToPage.
        /// </summary>
        public int Copies { get; set; }

        public int FromPage { get; set; }

        public int ToPage { get; set; }
    }
}
