/*
 * A WPF dialog that collects the settings for a new PDF form field (text, list or combo) and holds
 * them in public properties. FieldValue must be set before the window loads, because the Loaded
 * handler uses it to choose which panel to show and how tall the window is. The colour swatches
 * share one palette whose Tag records the colour being edited, and a pick copies that colour into
 * the matching property. OK stores the font size and border choice for text fields. Cancel and the
 * close image instead clear the main window's action-form flag for this field type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Tools.Controls;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmFormsProperties.xaml
    /// </summary>
    public partial class frmFormsProperties : Window
    {
        /// <summary>
        /// Reset by BindControls on load to near-transparent values. A palette pick overwrites it
        /// with a fully opaque colour.
        /// </summary>
        Color textStrokeClr;
        Color textFillClr;
        Color textFontClr;

        /// <summary>
        /// freebox is true when the "with border" option is chosen; btnOK_Click refreshes it, but
        /// only for text fields.
        /// </summary>
        bool showPwdBol = false, multiline = false, freebox;
        /// <summary>
        /// Starts at 12 after BindControls and is replaced on OK by the numeric Tag of the selected
        /// font-size item.
        /// </summary>
        double fntSizeVal;
        
        /// <summary>
        /// Decides which panel Window_Loaded shows and which action-form flag Cancel or Close
        /// resets.
        /// </summary>
        eFormFields fieldValue;
        /// <summary>
        /// Kept index-for-index in step with lstBox.Items, so btnRemove_Click can remove the same
        /// position from both.
        /// </summary>
        List<string> itemsList;

        public frmFormsProperties()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each of these properties only wraps its field; BindControls overwrites the colour, size
        /// and flag values when the window loads.
        /// </summary>
        public Color textStrokeColor
        {
            get { return textStrokeClr; }
            set { textStrokeClr = value; }

        }

        public Color textFillColor
        {
            get { return textFillClr; }
            set { textFillClr = value; }

        }
        public Color textFontColor
        {
            get { return textFontClr; }
            set { textFontClr = value; }

        }
        public bool ShowPassword
        {
            get { return showPwdBol; }
            set { showPwdBol = value; }

        }
        public bool MultiLine
        {
            get { return multiline; }
            set { multiline = value; }

        }
        public bool FreeBox
        {
            get { return freebox; }
            set { freebox = value; }

        }
        public double fntSize
        {
            get { return fntSizeVal; }
            set { fntSizeVal = value; }

        }

        public eFormFields FieldValue
        {
            get { return fieldValue; }
            set { fieldValue = value; }

        }
        /// <summary>
        /// A list assigned here before loading is discarded, because Window_Loaded replaces it with
        /// a new empty list.
        /// </summary>
        public List<string> Items
        {
            get { return itemsList; }
            set { itemsList = value; }

        }
      

        /// <summary>
        /// The window containing this dialog, found on load and used only for dragging; it stays
        /// null until Window_Loaded runs.
        /// </summary>
        Window win1 = null;

        #region LoadString
        /// <summary>
        /// Fills labels and buttons from the resource manager and appends " :" to the field labels.
        /// If any lookup throws, the exception is logged and the remaining controls keep their XAML
        /// text.
        /// </summary>
        void LoadStrings()
        {
            try
            {
                lblHeader.Text = cResourceManager.GetString("IDS_FORMS_PROP");
                lblbdColor.Text = cResourceManager.GetString("IDS_BORDERCOLOR") + " :";
                lblfillColor.Text = cResourceManager.GetString("IDS_FillColor") + " :";
                lblfntColor.Text = cResourceManager.GetString("IDS_FONTCOLOR") + " :";
                lblfntSize.Text = cResourceManager.GetString("IDS_FORMS_FNTSIZE") + " :";
                rdoWithBorder.Content = cResourceManager.GetString("IDS_FORMS_WITHBORDER");
                rdoWithoutBorder.Content = cResourceManager.GetString("IDS_FORMS_WITHOUTBORDER");
                chkMultiline.Content = cResourceManager.GetString("IDS_FORMS_MULTILINE");
                chkPasswordBox.Content = cResourceManager.GetString("IDS_FORMS_PWDBOX");
                lblitem.Text = cResourceManager.GetString("IDS_FORMS_Item") + " :";
                lblitemList.Text = cResourceManager.GetString("IDS_FORMS_ItemList") + " :";
                btnOK.Content = cResourceManager.GetString("IDS_OK");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                btnAdd.Content = cResourceManager.GetString("IDS_Add_BTN");
                btnRemove.Content = cResourceManager.GetString("IDS_PAGE_REMOVE");

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties.cs::LoadStrings()", ex, true);
            }
        }


        /// <summary>
        /// Adjusts label sizes and widths for languages whose translated text is longer, using the
        /// language code from the scan settings. It must run after LoadStrings, because the
        /// tooltips copy each label's already-translated Text.
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                // For German the labels shrink to 13 points and the Add button gets a style from
                // the window resources.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
                {
                    btnAdd.Style = this.FindResource("stylTransBlue_ML") as Style;
                    lblbdColor.FontSize = 13;

                    lblfntSize.FontSize = 13;

                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "no")
                {
                    lblbdColor.FontSize = 13;
                    lblfntSize.FontSize = 13;

                }

                // For these languages the four colour and size labels are capped at 95 units and
                // end in an ellipsis. The tooltip shows the full text that trimming hides.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {

                    lblbdColor.MaxWidth = lblfillColor.MaxWidth = lblfntColor.MaxWidth = lblfntSize.MaxWidth = 95;

                    lblfntSize.TextTrimming = lblfntColor.TextTrimming = lblfillColor.TextTrimming = lblbdColor.TextTrimming = TextTrimming.CharacterEllipsis;
                    lblbdColor.ToolTip = lblbdColor.Text;
                    lblfillColor.ToolTip = lblfillColor.Text;
                    lblfntSize.ToolTip = lblfntSize.Text;
                    lblfntColor.ToolTip = lblfntColor.Text;
                    lblitemList.ToolTip = lblitemList.Text;
                    lblitemList.MaxWidth = 80;
                    lblitemList.TextTrimming = TextTrimming.CharacterEllipsis;

                }

                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
                {

                    lblitem.FontSize = 13;

                    lblitemList.FontSize = 13;
                }
                // Same trimming as above, but the item-list label keeps its full width.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                {

                    lblbdColor.MaxWidth = lblfillColor.MaxWidth = lblfntColor.MaxWidth = lblfntSize.MaxWidth = 95;

                    lblfntSize.TextTrimming = lblfntColor.TextTrimming = lblfillColor.TextTrimming = lblbdColor.TextTrimming = TextTrimming.CharacterEllipsis;
                    lblbdColor.ToolTip = lblbdColor.Text;
                    lblfillColor.ToolTip = lblfillColor.Text;
                    lblfntSize.ToolTip = lblfntSize.Text;
                    lblfntColor.ToolTip = lblfntColor.Text;
                }
                // For Dutch only the font colour and font size labels are trimmed.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
                {
                    lblfntColor.MaxWidth = lblfntSize.MaxWidth = 95;

                    lblfntSize.TextTrimming = lblfntColor.TextTrimming = TextTrimming.CharacterEllipsis;
                    
                    lblfntSize.ToolTip = lblfntSize.Text;
                    lblfntColor.ToolTip = lblfntColor.Text;
                }





            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties.cs::ContentMultilingual()", ex, true);
            }

        }
        #endregion
        /// <summary>
        /// Call order matters here: the item list is reset first, strings are loaded before the
        /// layout tweaks that read them, and defaults are set before any panel is shown. Exceptions
        /// are caught and ignored without logging.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                txtErrorMsg.Visibility = Visibility.Collapsed;
                Items = new List<string>();
                LoadStrings();
                ContentMultilingual();
                BindControls();
                win1 = Window.GetWindow(this);
                grdTextBox.Visibility = Visibility.Collapsed;
                grdList.Visibility = Visibility.Collapsed;
                // A text field shows its panel at 450 high, while list and combo fields share the
                // list panel at 350. Any other field type leaves both panels collapsed and keeps
                // the XAML height.
                if (FieldValue == eFormFields.Text)
                {
                    grdTextBox.Visibility = Visibility.Visible;
                    this.Height = 450;

                }
                if (FieldValue == eFormFields.List || FieldValue == eFormFields.Combo)
                {
                    grdList.Visibility = Visibility.Visible;
                    this.Height = 350;

                }

            }
            catch (Exception p)
            {

            }
         
            
        }
        /// <summary>
        /// Sets the starting values the dialog returns when the user changes nothing. All three
        /// colours have alpha 0x01, so an untouched border, for example, stays ARGB (1,0,0,0),
        /// which is almost invisible.
        /// </summary>
        void BindControls()
        {
            fntSize = 12;
            MultiLine = false;
            ShowPassword = false;
            FreeBox = true;
            textStrokeColor = Color.FromArgb(0x01, 0, 0, 0);
            textFillColor = Color.FromArgb(0x01, 255, 255, 255);
            textFontColor = Color.FromArgb(0x01, 0, 0, 0);
        }

        /// <summary>
        /// Behaves like Cancel: it closes through the main window and clears the creation flag for
        /// this field type.
        /// </summary>
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmFormsProperties_0, App.object_0 as Window);
                if (this.FieldValue == eFormFields.Text)
                    (App.object_0 as MainWindow).cActionForm_0.bText = false;
                if (this.FieldValue == eFormFields.List)
                    (App.object_0 as MainWindow).cActionForm_0.bList = false;
                if (this.FieldValue == eFormFields.Combo)
                    (App.object_0 as MainWindow).cActionForm_0.bCombo = false;

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }

            
        }

        /// <summary>
        /// DragMove throws InvalidOperationException when the left button is not down, so the
        /// button state is checked first and any remaining failure is logged.
        /// </summary>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    win1.DragMove();
            }
            catch (Exception p)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties::Window_MouseLeftButtonDown:", p, true);
            }


        }

        private void Window_Loaded_1(object sender, RoutedEventArgs e)
        {
            (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmFormsProperties_0, App.object_0 as Window);
        }

        /// <summary>
        /// The password and multiline options are made exclusive only visually. Hiding the
        /// multiline box does not reset MultiLine, so an earlier tick is kept.
        /// </summary>
        private void chkPasswordBox_Click(object sender, RoutedEventArgs e)
        {
            if (chkPasswordBox.IsChecked == true)
                chkMultiline.Visibility = System.Windows.Visibility.Collapsed;
            else
                chkMultiline.Visibility = System.Windows.Visibility.Visible;
            ShowPassword = Convert.ToBoolean(chkPasswordBox.IsChecked);

        }

        private void chkMultiline_Click(object sender, RoutedEventArgs e)
        {
            MultiLine = Convert.ToBoolean(chkMultiline.IsChecked);
        }


        /// <summary>
        /// Looks up the "UpDownBorder" part of the palette's template and hides it when present; a
        /// palette without that part is left unchanged.
        /// </summary>
        private void txtCmyk_SelectionChanged(object sender, RoutedEventArgs e)
        {

            Border txtCmyk = (sender as ColorPickerPalette).Template.FindName("UpDownBorder", cpFreeText) as Border;
            if (txtCmyk != null)
                txtCmyk.Visibility = Visibility.Collapsed;





        }
        /// <summary>
        /// Toggles the shared palette and records in its Tag which swatch opened it. When open, the
        /// window grows to 600 and row 3 of the text panel to 150; when closed, they return to 450
        /// and 0. Clicking the same swatch twice closes it again.
        /// </summary>
        private void OpenColorPlate(string Tag)
        {
            try
            {
                cpFreeText.Tag = Tag;
                if (cpFreeText.IsExpanded == true)
                {
                    cpFreeText.IsExpanded = false;
                    cpFreeText.Visibility = Visibility.Hidden;
                    this.Height = 450;
                    grdTextBox.RowDefinitions[3].Height = new GridLength(0);
                }
                else
                {
                    cpFreeText.IsExpanded = true;
                    cpFreeText.Visibility = Visibility.Visible;
                    this.Height = 600;
                    grdTextBox.RowDefinitions[3].Height = new GridLength(150);

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties:: OpenColorPlate: ", ex, true);
            }

        }

        /// <summary>
        /// Applies a palette pick to the swatch named by the palette's Tag. Transparent is treated
        /// as "no pending pick", so resetting to Transparent at the end re-enters this handler
        /// without effect. The alpha is dropped: a pick of ARGB (128,255,0,0) is stored as
        /// (255,255,0,0).
        /// </summary>
        private void ComboBox_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (App.object_0 != null && (App.object_0 as MainWindow).cActionForm_0 != null)
            {
                ColorPickerPalette cmbFreeText = d as ColorPickerPalette;
                if (cmbFreeText.Tag != null && cmbFreeText.Color != Colors.Transparent)
                {
                    // Tag "0" is the border swatch, "1" is the fill swatch, and any other tag is
                    // the font colour.
                    if (cmbFreeText.Tag.ToString() == "0")
                    {
                        bdBorderColor.Background = new SolidColorBrush(Color.FromRgb(cpFreeText.Color.R, cpFreeText.Color.G, cpFreeText.Color.B));
                        textStrokeColor = (bdBorderColor.Background as SolidColorBrush).Color;
                    }

                    else if (cmbFreeText.Tag.ToString() == "1")
                    {
                        bdFillColor.Background = new SolidColorBrush(Color.FromRgb(cpFreeText.Color.R, cpFreeText.Color.G, cpFreeText.Color.B));
                        textFillColor = (bdFillColor.Background as SolidColorBrush).Color;
                    }
                    else
                    {
                        bdFontColor.Background = new SolidColorBrush(Color.FromRgb(cpFreeText.Color.R, cpFreeText.Color.G, cpFreeText.Color.B));
                        textFontColor = (bdFontColor.Background as SolidColorBrush).Color;
                    }

                    // The same open/close toggle as OpenColorPlate. A pick normally happens while
                    // the palette is open, so this usually collapses it and restores the 450
                    // height.
                    if (cpFreeText.IsExpanded == true)
                    {
                        cpFreeText.IsExpanded = false;
                        cpFreeText.Visibility = Visibility.Hidden;
                        this.Height = 450;
                        grdTextBox.RowDefinitions[3].Height = new GridLength(0);
                    }
                    else
                    {
                        cpFreeText.IsExpanded = true;
                        cpFreeText.Visibility = Visibility.Visible;
                        this.Height = 600;
                        grdTextBox.RowDefinitions[3].Height = new GridLength(150);

                    }

                    // Clearing the colour lets choosing the same colour again count as a new
                    // change.
                    cmbFreeText.Color = Colors.Transparent;


                }
            }

        }

        /// <summary>
        /// Each swatch Border carries the tag that OpenColorPlate passes to the palette; a Border
        /// without a tag does nothing.
        /// </summary>
        private void btnFontColor_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Border b = (Border)sender;
            if (b.Tag != null)
            {
                var Tag = Convert.ToString(b.Tag);
                OpenColorPlate(Tag);
            }
        }


        /// <summary>
        /// Only text fields read the controls here. The selected font-size item's Tag must convert
        /// to a double, for example "14" becomes 14.0. List and combo items were already stored by
        /// Add and Remove. Unlike Cancel, OK leaves the action-form flag set.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (FieldValue == eFormFields.Text)
            {
                // The displayed size text is ignored; the numeric size comes from the item's Tag.
                ComboBoxItem cbi = (ComboBoxItem)cmbFreeTextFontSize.SelectedItem;
                fntSize = Convert.ToDouble(cbi.Tag);
                if (rdoWithBorder.IsChecked == true)
                    FreeBox = true;
                else
                    FreeBox = false;
            }

            (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmFormsProperties_0, App.object_0 as Window);

        }

        /// <summary>
        /// Closes through the main window and clears only the flag that matches FieldValue, so an
        /// unrelated field type's flag is left alone.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {

                (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmFormsProperties_0, App.object_0 as Window);
                if (this.FieldValue == eFormFields.Text)
                    (App.object_0 as MainWindow).cActionForm_0.bText = false;
                if (this.FieldValue == eFormFields.List)
                    (App.object_0 as MainWindow).cActionForm_0.bList = false;
                if (this.FieldValue == eFormFields.Combo)
                    (App.object_0 as MainWindow).cActionForm_0.bCombo = false;

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties:: btnCancel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Adds the trimmed text to both Items and the list box, then clears the input box. For
        /// example, "  Red " is stored as "Red". Duplicates are accepted, and empty or
        /// whitespace-only input shows an error message instead.
        /// </summary>
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtErrorMsg.Visibility = Visibility.Collapsed;
                if (!string.IsNullOrWhiteSpace(txtItem.Text))
                {
                    Items.Add(txtItem.Text.Trim());
                    lstBox.Items.Add(txtItem.Text.Trim());
                    lstBox.Items.Refresh();
                    txtItem.Text = string.Empty;
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_FORMS_ENTER");
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties:: BtnAdd_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Removes the selected position from Items and the list box together, which relies on both
        /// holding the same entries in the same order. With nothing selected, an error message asks
        /// the user to pick an item.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                txtErrorMsg.Visibility = Visibility.Collapsed;
                if (lstBox.SelectedItem != null)
                {
                    int i = lstBox.SelectedIndex;
                    Items.RemoveAt(i);
                    lstBox.Items.RemoveAt(i);
                    lstBox.Items.Refresh();
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text =cResourceManager.GetString("IDS_FORMS_REMOVE") ;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmFormsProperties:: BtnRemove_Click: ", ex, true);
            }
        }

    }
}
