/*
 * Fills an informational dialog from resource keys and adjusts its layout to the string returned
 * by cGlobalSettings.cScanSettings_0.method_16().method_0(). On load, LoadStrings writes every
 * text block and the OK button. SetLanguageMargin then changes widths, trimming, font sizes and
 * margins for the listed codes. The layout step copies text that the string step wrote, so the two
 * must run in that order. The window is dragged through the stored Win reference and closes from
 * either the close image or the OK button without setting a result.
 */
using System;
using System.Windows;
using System.Windows.Input;
using AdvancedPDFEditor.AppClasses;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmPermissionInfo.xaml
    /// </summary>
    public partial class frmPermissionInfo : Window
    {
        #region Construtors...

        /// <summary>
        /// Constructor
        /// </summary>
        public frmPermissionInfo()
        {
            InitializeComponent();
        }
        #endregion
        #region METHODS
        /// <summary>
        /// To Load String name from Resource depending on current language
        /// </summary>
        void LoadStrings()
        {
            // Each text is looked up by key when the window loads; if any lookup throws, the
            // remaining assignments are skipped and the exception goes to
            // cGlobalSettings.cLogger_0.method_16 instead of escaping the Loaded handler.
            try
            {
                lblHeader.Text = cResourceManager.GetString("IDS_CDS_PER");
                txtHeaderMsg.Text = cResourceManager.GetString("IDS_CDS_SDP");
                txtMsgfeature1.Text = cResourceManager.GetString("IDS_DS_FORMFILLIN_ALLOWED_TXT");
                txtMsgfeature2.Text = cResourceManager.GetString("IDS_DS_COMMENTS_ALLOWED_TXT");
                txtMsgfeature3.Text = cResourceManager.GetString("IDS_DS_NOALLOWED_TXT");
                txtMsgfeature4.Text = cResourceManager.GetString("IDS_CDS_LTV");
                txtMsgfeature_tp1.Text = cResourceManager.GetString("IDS_DS_COMMENTS_ALLOWED_TXT_TOOLTIP");
                txtMsgfeature_tp2.Text = cResourceManager.GetString("IDS_DS_COMMENTS_ALLOWED_TXT_TOOLTIP");
                txtMsgfeature_tp3.Text = cResourceManager.GetString("IDS_DS_NOALLOWED_TOOLTIP");
                txtMsgfeature_tp4.Text = cResourceManager.GetString("IDS_CDS_LTV_TOOLTIP");
                btnOK.Content = cResourceManager.GetString("IDS_OK");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPermissionInfo.cs::LoadStrings()", ex, true);
            }
        }

        /// <summary>
        /// To set padding and margin based on language
        /// </summary>
        void SetLanguageMargin()
        {
            // The code is fetched again for each else-if test; a value matching none of the listed
            // codes, an empty one included, leaves the XAML layout untouched.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                // Caps the first line at 515 units wide and 25 high so long text ends in an
                // ellipsis instead of wrapping, and the full text moves into the tooltip, which
                // works only because LoadStrings has already filled Text.
                txtMsgfeature1.MaxWidth = 515;
                txtMsgfeature1.Height = 25;
                txtMsgfeature1.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature1.ToolTip = txtMsgfeature1.Text;

                txtMsgfeature2.MaxWidth = 515;
                txtMsgfeature2.Height = 25;
                txtMsgfeature2.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature2.ToolTip = txtMsgfeature2.Text;

                // Thickness order is left, top, right, bottom: -10 on top pulls the fourth row up
                // 10 units toward the row above, -10 at the bottom lets what follows move up by
                // the same amount, and the separator is raised to match.
                stk_perm4.Margin = new Thickness(0, -10, 20, -10);
                lblSep4.Margin = new Thickness(0, -10, 0, 0);

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                // In this branch only the four tooltip texts shrink to 12; no width cap or
                // trimming is applied.
                txtMsgfeature_tp1.FontSize = 12;
                txtMsgfeature_tp2.FontSize = 12;
                txtMsgfeature_tp3.FontSize = 12;
                txtMsgfeature_tp4.FontSize = 12;

                stk_perm4.Margin = new Thickness(0, -10, 20, -5);
                lblSep4.Margin = new Thickness(0, -10, 0, 0);

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                txtMsgfeature1.MaxWidth = 515;
                txtMsgfeature1.Height = 25;
                txtMsgfeature1.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature1.ToolTip = txtMsgfeature1.Text;

                // Here the offsets are -13 above and -5 below, the same values used by the ru/no,
                // ptbr, nl and da branches.
                stk_perm4.Margin = new Thickness(0, -13, 20, -5);
                lblSep4.Margin = new Thickness(0, -13, 0, 0);

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no")
            {
                // Both the first and second lines get the width cap, ellipsis and full-text
                // tooltip, exactly as in the ptbr branch.
                txtMsgfeature2.MaxWidth = 515;
                txtMsgfeature2.Height = 25;
                txtMsgfeature2.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature2.ToolTip = txtMsgfeature2.Text;

                txtMsgfeature1.MaxWidth = 515;
                txtMsgfeature1.Height = 25;
                txtMsgfeature1.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature1.ToolTip = txtMsgfeature1.Text;

                stk_perm4.Margin = new Thickness(0, -13, 20, -5);
                lblSep4.Margin = new Thickness(0, -13, 0, 0);

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                // This branch trims only the second line and shrinks the tooltip texts, leaving
                // the fourth row's margins as set in XAML.
                txtMsgfeature2.MaxWidth = 515;
                txtMsgfeature2.Height = 25;
                txtMsgfeature2.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature2.ToolTip = txtMsgfeature2.Text;

                txtMsgfeature_tp1.FontSize = 12;
                txtMsgfeature_tp2.FontSize = 12;
                txtMsgfeature_tp3.FontSize = 12;
                txtMsgfeature_tp4.FontSize = 12;

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr")
            {
                txtMsgfeature2.MaxWidth = 515;
                txtMsgfeature2.Height = 25;
                txtMsgfeature2.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature2.ToolTip = txtMsgfeature2.Text;

                txtMsgfeature1.MaxWidth = 515;
                txtMsgfeature1.Height = 25;
                txtMsgfeature1.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature1.ToolTip = txtMsgfeature1.Text;

                stk_perm4.Margin = new Thickness(0, -13, 20, -5);
                lblSep4.Margin = new Thickness(0, -13, 0, 0);

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl")
            {
                txtMsgfeature2.MaxWidth = 515;
                txtMsgfeature2.Height = 25;
                txtMsgfeature2.TextTrimming = TextTrimming.CharacterEllipsis;
                txtMsgfeature2.ToolTip = txtMsgfeature2.Text;

                stk_perm4.Margin = new Thickness(0, -13, 20, -5);
                lblSep4.Margin = new Thickness(0, -13, 0, 0);

            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
            {
                stk_perm4.Margin = new Thickness(0, -13, 20, -5);
                lblSep4.Margin = new Thickness(0, -13, 0, 0);
            }
        }
        #endregion

        #region EVENT

        /// <summary>
        /// Strings are loaded first, then the language layout, then Win is stored for dragging;
        /// exceptions here are discarded without logging, unlike the other handlers.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();

                SetLanguageMargin();
                Win = Window.GetWindow(this);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Event triggered on imgCloseButton_PreviewMouseLeftButtonDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
        /// <summary>
        /// Assigned in Window_Loaded and read only by the drag handler; it stays null until the
        /// load handler reaches that assignment.
        /// </summary>
        internal Window Win = null;
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws InvalidOperationException unless the left button is down, so the
                // state is checked first; any failure, including a null Win, is logged rather than
                // thrown.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    Win.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmActivationUnlockFeature::Window_MouseLeftButtonDown:", ex, true);
            }
        }
        /// <summary>
        /// Event triggered when btnOK is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
