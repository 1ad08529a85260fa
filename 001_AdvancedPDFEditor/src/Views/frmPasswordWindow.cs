using System;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Pdf.Parsing;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Asks for the permissions password of the open document when it is restricted (MainWindow.RibbonTabs, opening a
    /// document). DialogResult is true when the password opens the document, false on cancel.
    /// </summary>
    public class frmPasswordWindow : Window
    {
        private readonly PasswordBox pwdBox = new PasswordBox { Width = 240, Margin = new Thickness(0, 6, 0, 0) };
        private readonly TextBlock txtError = new TextBlock { Visibility = Visibility.Collapsed, Margin = new Thickness(0, 4, 0, 0) };

        public string Password { get; private set; }

        public frmPasswordWindow(string password)
        {
            Title = cGlobalSettings.smethod_31();
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (App.object_0 != null && ((Window)App.object_0).IsLoaded)
                Owner = (Window)App.object_0;
            pwdBox.Password = password ?? string.Empty;
            txtError.Text = cResourceManager.GetString("IDS_INVALID_PASSWORD");
            Button ok = new Button { Content = cResourceManager.GetString("IDS_UNLOCK"), Width = 90, IsDefault = true, Margin = new Thickness(0, 0, 8, 0) };
            Button cancel = new Button { Content = cResourceManager.GetString("IDS_BTN_CANCEL"), Width = 90, IsCancel = true };
            ok.Click += Ok_Click;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new TextBlock { Text = cResourceManager.GetString("IDS_AS_USERPWD3") });
            panel.Children.Add(pwdBox);
            panel.Children.Add(txtError);
            panel.Children.Add(buttons);
            Content = panel;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                new PdfLoadedDocument(cGlobalSettings.smethod_126().method_2(), pwdBox.Password).Close(true);
                Password = pwdBox.Password;
                DialogResult = true;
            }
            catch (Exception)
            {
                txtError.Visibility = Visibility.Visible;
            }
        }
    }
}
