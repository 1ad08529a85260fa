/*
 * Shows a waiting window whose text block displays the message passed to the constructor, filled
 * in only once the window loads. The message is also set as the tooltip, and an error while
 * setting it is logged rather than thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace AdvancedPDFEditor.Views
{
    public partial class frmWait
    {
        #region Global variables declaration
        private MessageBoxButton _buttonOptions = MessageBoxButton.OKCancel;
        private string _message = string.Empty;
        readonly Window _parent = null;
        #endregion

        #region Constructor
        public frmWait(string msg, Window parent = null)
        {
            InitializeComponent();
            _message = msg;
            _parent = parent;
        }
        #endregion

        #region Methods declaration

        #region Set masseges request from pgObjects
        private void SetMessage()
        {
            txtMsg.Text = _message;
            txtMsg.ToolTip = _message;
        }
        #endregion
        #endregion

        #region Events declaration
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // The message is applied here rather than in the constructor, so it is set after
                // InitializeComponent and only when the window has loaded.
                SetMessage();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmWait:: Window_Loaded: ", ex, true);
            }
        }
        #endregion
	}
}
