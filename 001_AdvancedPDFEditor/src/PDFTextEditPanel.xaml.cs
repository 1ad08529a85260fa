/*
 * Shows and edits the text properties of a PDF text edit in a WPF panel. SetEvent copies font
 * list, font name, bold, italic, colour, size, opacity and alignment from a PDFEditEvent into the
 * controls, and only then stores that event. Each control handler writes its value back into the
 * stored event and calls UpdatePDFEditByEventArgs to apply it. Event is cleared at the start of
 * SetEvent and assigned at the end, so change handlers fired while the controls are being filled
 * find it null and do nothing. The font size slider uses its Tag to hold back updates during a
 * drag and sends one when the drag ends.
 */
using ComPDFKit.Annot;
using ComPDFKit.PDFPage;
using ComPDFKit.PDFPage.Edit;
using ComPDFKitViewer;
using ComPDFKitViewer.PdfViewer;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AdvancedPDFEditor
{
    /// <summary>
    /// Interaction logic for pdftexteditpanel.xaml
    /// </summary>
    public partial class PDFTextEditPanel : UserControl
    {
        /// <summary>
        /// Backing field for Event; it is null whenever no text edit is loaded, and every handler
        /// then ignores control changes.
        /// </summary>
        private PDFEditEvent _event;

        public PDFEditEvent Event
        {
            get { return _event; }
            private set
            {
                _event = value;
            }
        }

        public PDFTextEditPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A null event or a non-text edit type leaves Event null, while the alignment highlights
        /// are cleared in every case.
        /// </summary>
        public void SetEvent(PDFEditEvent pdfeditEvent)
        {
            ResetAlign();
            Event = null;
            if(pdfeditEvent != null && pdfeditEvent.EditType == CPDFEditType.EditText)
            {
                // The system font list is added only while the combo box is empty, so later calls
                // reuse the first list they received.
                if(pdfeditEvent.SystemFontNameList != null && pdfeditEvent.SystemFontNameList.Count > 0 && FontsComboBox.Items.Count == 0)
                {
                    foreach(var fontName in pdfeditEvent.SystemFontNameList)
                    {
                        ComboBoxItem newItem = new ComboBoxItem();
                        newItem.Content = fontName;
                        FontsComboBox.Items.Add(newItem);
                    }
                }
                if (pdfeditEvent.FontName != null)
                {
                    var fontName = pdfeditEvent.FontName.ToString();
                    bool findFont = false;
                    for (var i = 0; i < FontsComboBox.Items.Count; i++)
                    {
                        var item = FontsComboBox.Items[i] as ComboBoxItem;
                        if (item != null && item.Content != null && item.Content.ToString() == fontName)
                        {
                            FontsComboBox.SelectedIndex = i;
                            findFont = true;
                            break;
                        }
                    }
                    // A font name not in the list is appended and selected, so the list grows by
                    // one entry for each unseen name.
                    if (!findFont)
                    {
                        ComboBoxItem newItem = new ComboBoxItem();
                        newItem.Content = fontName;
                        FontsComboBox.Items.Add(newItem);
                        FontsComboBox.SelectedItem = newItem;
                    }
                }
                FontItalicBtn.IsChecked = false;
                if (pdfeditEvent.IsItalic)
                    FontItalicBtn.IsChecked = true;
                FontBoldBtn.IsChecked = false;
                if (pdfeditEvent.IsBold)
                    FontBoldBtn.IsChecked = true;
                FontColorPicker.SelectedColor = pdfeditEvent.FontColor;
                FontSizeSlider.Value = pdfeditEvent.FontSize;
                // Transparency is divided by 255 for the slider, e.g. 128 gives about 0.502;
                // OpacitySlider_ValueChanged multiplies back by 255.
                OpacitySlider.Value =(double)pdfeditEvent.Transparency/ (double)255;
                SetAlign(pdfeditEvent.TextAlign);
                // Assigned last so that the handlers triggered by the assignments above see Event
                // as null and do not push values back.
                Event = pdfeditEvent;
            }
        }

        /// <summary>
        /// Greys all four alignment icons; SetAlign or Align_Click then colours the chosen one
        /// blue.
        /// </summary>
        private void ResetAlign()
        {
            this.AlignLeftPath.Fill = Brushes.Gray;
            this.AlignCenterPath.Fill = Brushes.Gray;
            this.AlignRightPath.Fill = Brushes.Gray;
            this.JustifyPath.Fill = Brushes.Gray;
        }
        /// <summary>
        /// A TextAlignType outside these four cases leaves every icon grey.
        /// </summary>
        private void SetAlign(TextAlignType textAlignType)
        {
            switch(textAlignType)
            {
                case TextAlignType.Left:
                    this.AlignLeftPath.Fill = Brushes.Blue;
                    break;
                case TextAlignType.Right:
                    this.AlignRightPath.Fill = Brushes.Blue;
                    break;
                case TextAlignType.Justify:
                    this.JustifyPath.Fill = Brushes.Blue;
                    break;
                case TextAlignType.Center:
                    this.AlignCenterPath.Fill = Brushes.Blue;
                    break;
            }

        }

        /// <summary>
        /// Tag "true" ends the drag state, and the final size is sent once here instead of on each
        /// value step.
        /// </summary>
        private void FontSizeSlider_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            Slider slider = sender as Slider;
            if (slider != null)
                slider.Tag = "true";
            if(this.Event != null)
            {
                this.Event.FontSize = slider.Value;
                this.Event.UpdatePDFEditByEventArgs();
            }
        }

        /// <summary>
        /// Tag "false" marks a drag in progress, so FontSizeSlider_ValueChanged skips updates until
        /// the drag completes.
        /// </summary>
        private void FontSizeSlider_DragStarted(object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            Slider slider = sender as Slider;
            if (slider != null)
                slider.Tag = "false";
        }

        private void FontSizeSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            Slider slider = sender as Slider;
            // Only a drag in progress returns early; a null Tag (before any drag) or "true" lets
            // clicks and keyboard changes update at once.
            if (slider != null && slider.Tag != null && slider.Tag.ToString() == "false")
                return;
            if(this.Event != null)
            {
                this.Event.FontSize = slider.Value;
                this.Event.UpdatePDFEditByEventArgs();
            }
        }

        private void OpacitySlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if(this.Event != null)
            {
                // The cast truncates, e.g. 0.5 * 255 = 127.5 becomes 127.
                this.Event.Transparency = (int)(OpacitySlider.Value * 255);
                this.Event.UpdatePDFEditByEventArgs();
            }
        }
        private void Align_Click(object sender, RoutedEventArgs e)
        {
            Button btn = sender as Button;
            // The button's Tag names the alignment, and only text edits are changed.
            if (btn != null && btn.Tag != null && this.Event != null && this.Event.EditType == CPDFEditType.EditText)
            {
                ResetAlign();
                // An unrecognised Tag leaves all icons grey and still calls the update with
                // TextAlign unchanged.
                switch (btn.Tag.ToString())
                {
                    case "AlignLeft":
                        this.Event.TextAlign = TextAlignType.Left;
                        this.AlignLeftPath.Fill = Brushes.Blue;
                        break;
                    case "AlignCenter":
                        this.Event.TextAlign = TextAlignType.Center;
                        this.AlignCenterPath.Fill = Brushes.Blue;
                        break;
                    case "AlignRight":
                        this.Event.TextAlign = TextAlignType.Right;
                        this.AlignRightPath.Fill = Brushes.Blue;
                        break;
                    case "Justify":
                        this.Event.TextAlign = TextAlignType.Justify;
                        this.JustifyPath.Fill = Brushes.Blue;
                        break;
                }
                this.Event.UpdatePDFEditByEventArgs();
            }
        }

        private void FontColorPicker_SelectedColorChanged(object sender, RoutedPropertyChangedEventArgs<Color?> e)
        {
            // A cleared (null) colour is ignored, so the event keeps its previous colour.
            if(this.Event != null && FontColorPicker.SelectedColor != null)
            {
                this.Event.FontColor = (Color)FontColorPicker.SelectedColor;
                this.Event.UpdatePDFEditByEventArgs();
            }
        }

        private void FontBoldBtn_Click(object sender, RoutedEventArgs e)
        {
            if(this.Event != null)
            {
                // An indeterminate (null) IsChecked counts as not bold.
                this.Event.IsBold = FontBoldBtn.IsChecked == true;
                this.Event.UpdatePDFEditByEventArgs();
            }
        }

        private void FontItalicBtn_Click(object sender, RoutedEventArgs e)
        {
            if (this.Event != null)
            {
                // An indeterminate (null) IsChecked counts as not italic.
                this.Event.IsItalic = FontItalicBtn.IsChecked == true;
                this.Event.UpdatePDFEditByEventArgs();
            }
        }

        private void FontsComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(this.Event != null && this.FontsComboBox.SelectedItem != null)
            {
                ComboBoxItem selectItem = this.FontsComboBox.SelectedItem as ComboBoxItem;
                // Items with no content or an empty name are ignored, so FontName is never set to
                // an empty string.
                if (selectItem != null && selectItem.Content != null && !string.IsNullOrEmpty(selectItem.Content.ToString()))
                {
                    this.Event.FontName = selectItem.Content.ToString();
                    this.Event.UpdatePDFEditByEventArgs();
                }
            }
        }

        /// <summary>
        /// Label texts are read from localized resources by key when the control loads.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.lblFntSize.Text = cResourceManager.GetString("IDS_FORMS_FNTSIZE");
            this.lblFontColor.Text = cResourceManager.GetString("IDS_FONTCOLOR");
            this.lblFontFamily.Text = cResourceManager.GetString("IDS_FONT_FAMILY");
            this.lblOpacity.Text = cResourceManager.GetString("IDS_OPACITY");
        }
    }
}
