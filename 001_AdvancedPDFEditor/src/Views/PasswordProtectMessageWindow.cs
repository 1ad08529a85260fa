using System.Windows;
using System.Windows.Controls;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Shown before compressing one file (MainWindow.Commands): records in cGlobalSettings.eProtectionType whether
    /// the file is password protected and, if it is, tells the user the action cannot run on it.
    /// </summary>
    public class PasswordProtectMessageWindow : Window
    {
        public PasswordProtectMessageWindow(Window owner, bool isPasswordProtected, string filePath)
        {
            cGlobalSettings.eProtectionType = isPasswordProtected ? eProtectionType.Password : eProtectionType.None;
            if (owner != null && owner.IsLoaded)
                Owner = owner;
            Title = cGlobalSettings.smethod_31();
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button ok = new Button { Content = "OK", Width = 80, Margin = new Thickness(0, 10, 0, 0), HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (sender, e) => Close();
            StackPanel panel = new StackPanel { Margin = new Thickness(12), MaxWidth = 400 };
            panel.Children.Add(new TextBlock { Text = System.IO.Path.GetFileName(filePath) + ": " + cResourceManager.GetString("IDS_PASSWORD_PROTECTED_FILE"), TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(ok);
            Content = panel;
            if (!isPasswordProtected)
                Loaded += (sender, e) => Close();
        }
    }
}
