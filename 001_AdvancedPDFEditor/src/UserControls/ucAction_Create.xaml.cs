/*
 * A WPF user control for the create panel that gives the main window a new cActionCreate and binds
 * its own DataContext to that same object, so the window and the control share one model. Buttons
 * whose Tag holds an eActionConvert toggle that action on the shared model. Each conversion
 * checkbox handler starts a conversion routine on the main window's ucMain whenever method_47
 * returns false. Each handler sends any exception to cGlobalSettings.cLogger_0 instead of letting
 * it propagate.
 */
using AdvancedPDFEditor.ControlMethods;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucAction_Create.xaml
    /// </summary>
    public partial class ucAction_Create : UserControl
    {
        /// <summary>
        /// Host window, found in Control_Loaded; it stays null until the control has loaded.
        /// </summary>
        private Window mainWindow = null;
        /// <summary>
        /// Holds the action from the last button whose Tag was an eActionConvert; until then it
        /// holds the enum's default value.
        /// </summary>
        public eActionConvert eActionConvert_0;

        public ucAction_Create()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so the XAML bindings resolve against the model
            // assigned here.
            this.InitializeActionCreate();
        }

        private void InitializeActionCreate()
        {
            // When App.object_0 is null, no model is created and the control has no DataContext
            // until Control_Loaded assigns one.
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionCreate_0 = new cActionCreate();
                this.DataContext = ((MainWindow)App.object_0).cActionCreate_0;
            }
        }

        private void Control_Loaded(object sender, RoutedEventArgs e)
        {
            this.mainWindow = Window.GetWindow(this);

            // A new model replaces the one made in the constructor, so any action toggled before
            // loading is lost; this happens only once oMain exists.
            if (((MainWindow)App.object_0).oMain != null)
            {
                ((MainWindow)App.object_0).cActionCreate_0 = new cActionCreate();
                this.DataContext = ((MainWindow)App.object_0).cActionCreate_0;
            }
        }

        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The as cast yields null when the sender is not a Control.
                Control oClickedButton = sender as Control;

                if (oClickedButton.Tag != null)
                {
                    // A non-null Tag of another type toggles nothing but still leads to the layout
                    // pass below.
                    if (oClickedButton.Tag is eActionConvert value)
                    {
                        this.eActionConvert_0 = value;
                        ((MainWindow)App.object_0).cActionCreate_0.ToggleAction(this.eActionConvert_0);
                    }

                    // Forces a synchronous layout pass so visuals bound to the toggled state are
                    // re-measured at once.
                    this.UpdateLayout();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: BtnAction_Click: ", ex, true);
            }
        }

        private void cbxpsToPdf_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The conversion starts only when method_47 returns false. The event is not marked
                // handled, so the checkbox keeps its normal click behaviour either way.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).btnXpsToPdf_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: cbToXPS_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void cbEpubToPdf_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same guard as the XPS handler, leading to the EPUB conversion.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).EpubToPdf();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: cbEpubToPdf_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void cbHtmlToPdf_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same guard as the XPS handler, leading to the HTML conversion.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).HtmlToPdf();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: cbHtmlToPdf_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void cbSVGToPdf_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same guard as the XPS handler, leading to the SVG conversion.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).SvgToPdf();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: cbSVGToPdf_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void cbTextToPdf_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same guard as the XPS handler, leading to the text conversion.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).TextToPdf();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: cbTextToPdf_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void cbPdfAToPdf_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Same guard as the XPS handler; this checkbox calls CreateFromPdf.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ((ucMain)((MainWindow)App.object_0).oMain).CreateFromPdf();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Create:: cbPdfAToPdf_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }
    }
}
