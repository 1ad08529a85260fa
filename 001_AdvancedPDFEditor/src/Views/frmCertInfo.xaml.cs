/*
 * Shows a small information window whose text is fixed. On load it fills the header, two feature
 * messages, their tooltip texts and the OK caption from cResourceManager, then shrinks fonts and a
 * margin for some UI languages. It keeps a reference to itself in parentWindow so that a
 * left-button press anywhere on it drags the window. Both the close image and OK close it directly
 * with Close().
 */
using System;
using System.Windows;
using System.Windows.Input;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmCertInfo.xaml
    /// </summary>
    public partial class frmCertInfo : Window
    {
        #region Fields

        /// <summary>
        /// Set in Window_Loaded from Window.GetWindow(this), which for a Window returns the window
        /// itself; it stays null until then.
        /// </summary>
        internal Window parentWindow = null;

        #endregion Fields

        #region Constructors

        public frmCertInfo()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        // load string resources
        private void LoadStrings()
        {
            try
            {
                // All six assignments share one catch, so the first failed lookup skips the ones
                // after it.
                this.lblHeader.Text = cResourceManager.GetString("IDS_CDS_STI");
                this.txtMsgfeature1.Text = cResourceManager.GetString("IDS_CDS_SM_1");
                this.txtMsgfeature2.Text = cResourceManager.GetString("IDS_CDS_SM_2");
                this.txtMsgfeature_tp1.Text = cResourceManager.GetString("IDS_CDS_SM_1_tooltip");
                this.txtMsgfeature_tp2.Text = cResourceManager.GetString("IDS_CDS_SM_2_TOOLTIP");
                this.btnOK.Content = cResourceManager.GetString("IDS_OK");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionInfo.cs::LoadStrings()", ex, true);
            }
        }

        /// <summary>
        /// The language string comes from cScanSettings_0.method_16().method_0(). The first if
        /// stands alone, so for "de" it sets 12 for both tooltip texts and a -10 bottom margin, and
        /// the else chain that follows changes nothing more.
        /// </summary>
        private void AdjustLayoutForLanguage()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                this.txtMsgfeature_tp1.FontSize = 12.0;
                this.txtMsgfeature_tp2.FontSize = 12.0;
                this.stk_feature1.Margin = new Thickness(0.0, 0.0, 0.0, -10.0);
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
            {
                this.txtMsgfeature_tp1.FontSize = 12.0;
                this.txtMsgfeature_tp2.FontSize = 12.0;
                this.stk_feature1.Margin = new Thickness(0.0, 0.0, 0.0, -10.0);
            }
            else if (!(cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru") ? cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" : true)
            {
                this.txtMsgfeature_tp1.FontSize = 12.0;
                this.txtMsgfeature_tp2.FontSize = 12.0;
                this.txtMsgfeature2.FontSize = 13.0;
                this.stk_feature1.Margin = new Thickness(0.0, 0.0, 0.0, -10.0);
            }
            else if (!(cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl"))
            {
                if (!(cGlobalSettings.cScanSettings_0.method_16().method_0() == "da"))
                {
                    if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
                    {
                        this.txtMsgfeature_tp1.FontSize = 12.0;
                        this.txtMsgfeature2.FontSize = 13.0;
                    }
                }
                else
                {
                    this.txtMsgfeature_tp1.FontSize = 12.0;
                }
            }
            else
            {
                this.txtMsgfeature_tp1.FontSize = 12.0;
                this.txtMsgfeature_tp2.FontSize = 12.0;
                this.stk_feature1.Margin = new Thickness(0.0, 0.0, 0.0, -10.0);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Strings load before the layout tweaks. Exceptions here are dropped without logging,
            // and parentWindow is assigned last, so it stays null if AdjustLayoutForLanguage
            // throws.
            try
            {
                this.LoadStrings();
                this.AdjustLayoutForLanguage();
                this.parentWindow = Window.GetWindow(this);
            }
            catch (Exception)
            {
            }
        }

        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionInfo:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left button is down, hence the check; a null
                // parentWindow also ends in the catch.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    this.parentWindow.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivationUnlockFeature::Window_MouseLeftButtonDown:", ex, true);
            }
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion Methods
    }
}
