/*
 * Builds the Annotate action panel. The constructor and the Loaded handler each create a new
 * cActionAnnotate, store it in MainWindow.cActionAnnotate_0 and make it the panel's DataContext,
 * so bindings and button clicks reach the same object. On load the panel fills the button texts
 * from resource strings and changes styles and font sizes for some UI languages. It then enables
 * or disables the nine annotation buttons from flags on the thumbnail view that
 * cGlobalSettings.smethod_126 returns. A click reads the annotation kind from the button's Tag and
 * toggles it through that shared cActionAnnotate.
 */
using Syncfusion.Windows.Tools.Controls;
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using AdvancedPDFEditor.Views;
using TelveVio;
namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucAction_Annotate.xaml
    /// </summary>
    public partial class ucAction_Annotate : UserControl
    {
        #region "Global Variables"
        /// <summary>
        /// Holds the kind from the most recent click whose Tag was an eActionAnnotation; a click
        /// with any other Tag leaves it unchanged.
        /// </summary>
        public eActionAnnotation eActionAnnotation_0;
        /// <summary>
        /// Stays null until Loaded finds the hosting window.
        /// </summary>
        private System.Windows.Window _parentWindow = null;
        #endregion

        #region "constructor"
        public ucAction_Annotate()
        {
            this.InitializeComponent();
            this.SetDataContext();
        }

        /// <summary>
        /// sets the annotation methods of the main window as data context
        /// </summary>
        private void SetDataContext()
        {

            // Without this check, the constructor leaves DataContext unset when App.object_0 is
            // null; Loaded later assigns it again.
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionAnnotate_0 = new AdvancedPDFEditor.ControlMethods.cActionAnnotate();
                this.DataContext = ((MainWindow)App.object_0).cActionAnnotate_0;
            }
        }
        #endregion
        #region "window loaded GetResourcePath  events:  Load"
        /// <summary>
        /// sets localized texts and styles and enables or disables the annotation buttons on load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        private void ucAction_Annotate_Loaded(object sender, RoutedEventArgs e)
        {
            // The hosting Window can only be found once the control is in a visual tree, which
            // Loaded guarantees; before that, GetWindow returns null.
            this._parentWindow = System.Windows.Window.GetWindow(this);
            SetContentOfControl();
            SetImageFromLocalLanguageAssembly();
            // Replaces the instance made in the constructor whenever oMain is set, so each load
            // leaves DataContext and MainWindow.cActionAnnotate_0 pointing at one new object.
            if (((MainWindow)App.object_0).oMain != null)
            {
                ((MainWindow)App.object_0).cActionAnnotate_0 = new AdvancedPDFEditor.ControlMethods.cActionAnnotate();
                this.DataContext = ((MainWindow)App.object_0).cActionAnnotate_0;
            }

            // All nine buttons start enabled and the checks below can only turn them off, so a
            // later reload re-enables them once the flags clear.
            btnHighlight.IsEnabled = true;
            btnUnderline.IsEnabled = true;
            btnStrikethrough.IsEnabled = true;
            btnSquiggly.IsEnabled = true;
            btnPencil.IsEnabled = true;
            btnEraser.IsEnabled = true;
            btnNotes.IsEnabled = true;
            btnShapes.IsEnabled = true;
            btnRubberStamp.IsEnabled = true;

            ucSingleThumbNailView uc_ThumbNail = cGlobalSettings.smethod_126();
            if (uc_ThumbNail != null && uc_ThumbNail.bool_1)
            {
                // A signature whose certification flags forbid editing disables the buttons unless
                // bool_2 is set. Both branches return, so the bool_5 check below runs only when
                // this signature condition does not hold.
                if (uc_ThumbNail.cDigitalSign_0 != null && uc_ThumbNail.cDigitalSign_0.PermissionFlags == Syncfusion.Pdf.Security.PdfCertificationFlags.ForbidEdit)
                {
                    if (uc_ThumbNail.bool_2)
                   {                        
                            return;                        
                    }
                    else
                    {
                        btnHighlight.IsEnabled = false;
                        btnUnderline.IsEnabled = false;
                        btnStrikethrough.IsEnabled = false;
                        btnSquiggly.IsEnabled = false;
                        btnPencil.IsEnabled = false;
                        btnEraser.IsEnabled = false;
                        btnNotes.IsEnabled = false;
                        btnShapes.IsEnabled = false;
                        btnRubberStamp.IsEnabled = false;
                        return;
                    }
                }
            }
            // This check is separate from the signature check: bool_5 alone disables all nine
            // buttons.
            if (uc_ThumbNail != null && uc_ThumbNail.bool_5)
            {
                btnHighlight.IsEnabled = false;
                btnUnderline.IsEnabled = false;
                btnStrikethrough.IsEnabled = false;
                btnSquiggly.IsEnabled = false;
                btnPencil.IsEnabled = false;
                btnEraser.IsEnabled = false;
                btnNotes.IsEnabled = false;
                btnShapes.IsEnabled = false;
                btnRubberStamp.IsEnabled = false;
            }

        }


        #endregion

        #region "ImageButtonNew_Click"

        /// <summary>
        /// passes the annotation type stored in the button's tag to the annotation methods
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When sender is not a Control, btn_Button is null and reading Tag throws; the
                // catch below logs that error.
                Control btn_Button = sender as Control;
                if (btn_Button.Tag != null)
                {
                    // Only an eActionAnnotation Tag is forwarded; any other non-null Tag goes
                    // straight to the layout update.
                    if (btn_Button.Tag is eActionAnnotation)
                    {
                        // ToggleAction reaches the same object that Loaded set as DataContext,
                        // because both use MainWindow.cActionAnnotate_0.
                        eActionAnnotation_0 = (eActionAnnotation)(btn_Button.Tag);
                        ((MainWindow)App.object_0).cActionAnnotate_0.ToggleAction(eActionAnnotation_0);
                    }
                    this.UpdateLayout();
                }

            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Annotate:: BtnAction_Click: ", exp);
            }
        }
        #endregion

        #region "Set Text From Local Resource File"

        /// <summary>
        /// set content to controls
        /// </summary>
        void SetContentOfControl()   
        {
            btnHighlight.Content = cResourceManager.GetString("IDS_ANNOT_HIGHT");
            btnUnderline.Content = cResourceManager.GetString("IDS_ANNOT_UNDER");
            btnStrikethrough.Content = cResourceManager.GetString("IDS_ANNOT_STRIKE");
            btnSquiggly.Content = cResourceManager.GetString("IDS_ANNOT_SQUIGGLY");
            btnPencil.Content = cResourceManager.GetString("IDS_ANNOT_FREEHAND");
            btnEraser.Content = cResourceManager.GetString("IDS_ANNOT_ERASER");
            // The eraser is the only button that also gets a localized tooltip.
            btnEraser.ToolTip = cResourceManager.GetString("IDS_ANNOT_ERASER_TOOLTIP");

            btnNotes.Content = cResourceManager.GetString("IDS_EDIT_NOTES");
            btnRubberStamp.Content = cResourceManager.GetString("IDS_EDIT_STAMP");
            btnShapes.Content = cResourceManager.GetString("IDS_EDIT_SHAPES");
        }

        #endregion

        #region Font setting for Language wise
        private void SetImageFromLocalLanguageAssembly()
        {
            // The language code from the scan settings picks the layout. For "de" or "ru", six
            // buttons drop to font size 12 and seven switch to pdfOptionButton_ML_Style; Shapes
            // and RubberStamp keep their size and style in every case.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
            {
                btnHighlight.FontSize = 12;
                btnUnderline.FontSize = 12;
                btnStrikethrough.FontSize = 12;
                btnSquiggly.FontSize = 12;
                btnPencil.FontSize = 12;
                btnEraser.FontSize = 12;
                // FindResource throws when the key cannot be resolved up the resource tree.
                // Nothing here catches that, so the error would come out of the Loaded handler.
                btnHighlight.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnEraser.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnUnderline.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnStrikethrough.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnSquiggly.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnNotes.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnPencil.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
            }

            // This second block applies the same style without changing the font size. "ru"
            // matches both blocks and gets both size and style, "de" matches only the first, and
            // an unlisted language keeps its current styles.
            if ((cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "no")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
              || (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl"))
            {

                btnHighlight.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnEraser.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnUnderline.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnStrikethrough.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnSquiggly.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnNotes.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;
                btnPencil.Style = this.FindResource("pdfOptionButton_ML_Style") as Style;

            }
        }
        #endregion
    }
}
