/*
 * Code-behind for a user control with buttons that pick how PDF pages are shown. Each button's Tag
 * holds an eActionView value, and clicking it stores that value in SelectedActionView. The click
 * then updates the focus flags of the buttons on the main window's ucAction_Views_0 instance and
 * passes the value to the main window's cActionView_0 through ToggleAction. That same
 * cActionView_0 object is also this control's DataContext, and it is created again each time the
 * control loads.
 */
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.ExtendedControls;
using Syncfusion.PdfViewer.Windows;
using System;
using System.Windows;
using System.Windows.Controls;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucAction_Views.xaml
    /// </summary>
    public partial class ucAction_Views : UserControl
    {
        /// <summary>
        /// Set only by BtnAction_Click from the clicked button's Tag, and then passed to
        /// ToggleAction.
        /// </summary>
        public eActionView SelectedActionView;

        /// <summary>
        /// Stays null until UserControl_Loaded fills it from Window.GetWindow.
        /// </summary>
        private Window parentWindow = null;

        public ucAction_Views()
        {
            InitializeComponent();
            // Runs before the control is shown, so the DataContext exists only if App.object_0 is
            // already set at construction.
            InitializeViewModel();
        }

        private void InitializeViewModel()
        {
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionView_0 = new cActionView();
                base.DataContext = ((MainWindow)App.object_0).cActionView_0;
            }
        }
        private void LoadLocalizedText()
        {
            // Button captions come from resource keys, so the text follows whatever strings
            // cResourceManager returns.
            this.btnDefault.Content = cResourceManager.GetString("IDS_VIEW_ACTUAL");
            this.btnFitWidth.Content = cResourceManager.GetString("IDS_VIEW_FITWIDTH");
            this.btnFitPage.Content = cResourceManager.GetString("IDS_VIEW_FITPAGE");
            this.btnSingleScrolling.Content = cResourceManager.GetString("IDS_VIEW_SCROLL");
            this.btnSingleView.Content = cResourceManager.GetString("IDS_VIEW_SINGLE");
          
        }
        private void ApplyLanguageStyle()
        {
            try
            {
                // The alternate button style is applied only when this value equals "nl", and any
                // exception is logged instead of thrown.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
                    this.btnDefault.Style = this.btnFitWidth.Style = this.btnFitPage.Style = this.btnSingleScrolling.Style = this.btnSingleView.Style = this.FindResource("pdfOptionButtonStyle_ML") as Style;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Views:: contentMultiLingual: ", ex, true);
            }
        }
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.parentWindow = Window.GetWindow(this);
            this.LoadLocalizedText();
            this.ApplyLanguageStyle();
            ((MainWindow)App.object_0).cActionView_0 = new cActionView();
            base.DataContext = ((MainWindow)App.object_0).cActionView_0;
        }

        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control control = sender as Control;
                // Clicks from controls with no Tag, or with a Tag that is not an eActionView, do
                // nothing.
                if (control.Tag == null)
                {
                    return;
                }
                if (control.Tag is eActionView)
                {
                    this.SelectedActionView = (eActionView)control.Tag;
                    // For example, FitPage or FitWidth clears btnDefault, Single sets
                    // btnSingleView and clears btnSingleScrolling, and Default sets btnDefault.
                    // These flags are set on the main window's ucAction_Views_0 instance.
                    if (this.SelectedActionView == eActionView.FitPage || this.SelectedActionView == eActionView.FitWidth)
                        ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = false;
                    else if (this.SelectedActionView != eActionView.Default)
                    {
                        if (this.SelectedActionView != eActionView.Single)
                        {
                            if (this.SelectedActionView == eActionView.SingleScrolling)
                            {
                                ((MainWindow)App.object_0).ucAction_Views_0.btnSingleScrolling.IsFocused = true;
                                ((MainWindow)App.object_0).ucAction_Views_0.btnSingleView.IsFocused = false;
                            }
                        }
                        else
                        {
                            ((MainWindow)App.object_0).ucAction_Views_0.btnSingleScrolling.IsFocused = false;
                            (((MainWindow)App.object_0).ucAction_Views_0).btnSingleView.IsFocused = true;
                        }
                    }
                    else
                        ((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = true;

                    ((MainWindow)App.object_0).cActionView_0.ToggleAction(this.SelectedActionView);
                }
            }
            catch (Exception ex)
            {
                // Errors from the focus updates or from ToggleAction are logged here, so the click
                // handler never throws.
                cGlobalSettings.cLogger_0.method_16("ucAction_Views:: BtnAction_Click: ", ex, true);
            }
        }
    }
}
