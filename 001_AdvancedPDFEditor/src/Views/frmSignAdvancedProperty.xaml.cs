/*
 * Shows read-only details of one cDigitalSign: the caller assigns Data, and when the window loads,
 * the header, the IssuerName, DigestAlgorithm and SignatureAlgorithm lines and the Close button
 * are filled from resource strings. The window is dragged through the stored Win reference and
 * closed by the close image or the Close button, returning nothing to the caller.
 */
using System;
using System.Windows;
using System.Windows.Input;
using AdvancedPDFEditor.AppClasses;
using System.Windows.Media;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSignAdvancedProperty.xaml
    /// </summary>
    public partial class frmSignAdvancedProperty : Window
    {
        #region Variable...
        private cDigitalSign _Data;
        #endregion
        #region Construtors...
        /// <summary>
        /// Must be assigned before the window loads: LoadStrings reads it without a null check, so
        /// a null Data throws at the first formatted line, which is caught and logged, leaving that
        /// line, the two after it and the Close button text as set in XAML.
        /// </summary>
        public cDigitalSign Data
        {
            get { return _Data; }
            set { _Data = value; }
        }
        #endregion
        /// <summary>
        /// Constructor
        /// </summary>
        public frmSignAdvancedProperty()
        {
            InitializeComponent();
        }
        #region METHODS
        /// <summary>
        /// To Load String name from Resource depending on current language
        /// </summary>
        void LoadStrings()
        {
            try
            {
                lblHeader.Text = cResourceManager.GetString("IDS_Sign_ADVANCED_PROP");
                txtHeaderMsg.Text = cResourceManager.GetString("IDS_DS_SIGN_DETAILS");
                // Each value is placed into its resource string's placeholder by string.Format and
                // handed to AppFunctions.smethod_36 with the same RGB 54,54,54 brush, two false
                // flags and 14.
                AppFunctions.smethod_36(txtMsgfeature1, string.Format(cResourceManager.GetString("IDS_ADVANCED_SIGNEDBY"), Data.IssuerName), new SolidColorBrush(Color.FromRgb(54, 54, 54)), false, false, 14);
                AppFunctions.smethod_36(txtMsgfeature2, string.Format(cResourceManager.GetString("IDS_ADVANCED_HASHALGO"), Data.DigestAlgorithm), new SolidColorBrush(Color.FromRgb(54, 54, 54)), false, false, 14);
                AppFunctions.smethod_36(txtMsgfeature3, string.Format(cResourceManager.GetString("IDS_ADVANCED_SIGNALGO"), Data.SignatureAlgorithm), new SolidColorBrush(Color.FromRgb(54, 54, 54)), false, false, 14);
                btnCancel.Content = cResourceManager.GetString("IDS_CLOSE");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignValidation.cs::LoadStrings()", ex, true);
            }
        }
        #endregion

        #region EVENT


        /// <summary>
        /// Only strings are loaded here, with no language-specific layout step, and any exception
        /// is silently dropped.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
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
                cGlobalSettings.cLogger_0.method_16("frmSignAdvancedProperty:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }
        /// <summary>
        /// Assigned in Window_Loaded and read only by the drag handler.
        /// </summary>
        internal Window Win = null;
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove requires the left button to be pressed, hence the check before calling
                // it.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    Win.DragMove();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignAdvancedProperty::Window_MouseLeftButtonDown:", ex, true);
            }
        }
        /// <summary>
        /// Event triggered when btnCancel is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignAdvancedProperty:: btnCancel_Click: ", ex, true);
            }
        }


        #endregion
    }
}
