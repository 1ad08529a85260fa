/*
 * Holds the settings for one text or image watermark as private fields behind paired Get/Set
 * methods that store and return values unchanged, with no checks or conversions. The WPF Color and
 * the Syncfusion PdfFontStyle are kept as they are, so any conversion needed for PDF drawing falls
 * to the code that reads them.
 */
using Syncfusion.Pdf.Graphics;
using System.Windows.Media;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Fields start at their type defaults, so a number read before its setter runs is 0 and a
    /// string is null.
    /// </summary>
    internal class WatermarkData
    {
        internal int GetPosition()
        {
            return this.position;
        }

        /// <summary>
        /// Any int is accepted; no range is enforced here.
        /// </summary>
        internal void SetPosition(int value)
        {
            position = value;
        }

        internal Color GetTextColor()
        {
            return this.textColor;
        }

        /// <summary>
        /// Color is a struct, so the value is copied in and later changes to the caller's variable
        /// do not reach this field.
        /// </summary>
        internal void SetTextColor(Color value)
        {
            textColor = value;
        }

        internal float GetOpacity()
        {
            return this.opacity;
        }

        /// <summary>
        /// Not clamped, so a value such as 1.5 or -0.2 is stored as given.
        /// </summary>
        internal void SetOpacity(float value)
        {
            this.opacity = value;
        }

        internal float GetFontSize()
        {
            return this.fontSize;
        }

        internal void SetFontSize(float value)
        {
            this.fontSize = value;
        }

        internal float GetRotationAngle()
        {
            return this.rotationAngle;
        }

        /// <summary>
        /// Stored without normalizing, so 370 stays 370 rather than becoming 10.
        /// </summary>
        internal void SetRotationAngle(float value)
        {
            this.rotationAngle = value;
        }

        internal PdfFontStyle GetFontStyle()
        {
            return this.fontStyle;
        }

        internal void SetFontStyle(PdfFontStyle value)
        {
            fontStyle = value;
        }

        internal string GetText()
        {
            return this.text;
        }

        internal void SetText(string value)
        {
            text = value;
        }

        internal bool GetIsImageWatermark()
        {
            return this.isImageWatermark;
        }

        /// <summary>
        /// Changing this flag leaves the text and image path untouched, so both kinds of settings
        /// can be held at once.
        /// </summary>
        internal void SetIsImageWatermark(bool value)
        {
            this.isImageWatermark = value;
        }

        internal string GetImagePath()
        {
            return this.imagePath;
        }

        internal void SetImagePath(string value)
        {
            imagePath = value;
        }

        internal float GetImageScale()
        {
            return this.imageScale;
        }

        /// <summary>
        /// Until this setter is called the scale reads 0.
        /// </summary>
        internal void SetImageScale(float value)
        {
            this.imageScale = value;
        }

        // The watermark is repeated over the page.
        private bool checkTileMode;

        internal bool GetCheckTileMode()
        {
            return this.checkTileMode;
        }

        internal void SetCheckTileMode(bool value)
        {
            this.checkTileMode = value;
        }

        private int position;

        private Color textColor;

        private float opacity;

        private float fontSize;

        private float rotationAngle;

        private PdfFontStyle fontStyle;

        private string text;

        private bool isImageWatermark;

        private string imagePath;

        private float imageScale;
    }
}
