// Stand-in for Hardcodet.Wpf.TaskbarNotification (Hardcodet.NotifyIcon.Wpf, not served): the tray icon of "run in
// tray", handed on to System.Windows.Forms.NotifyIcon with the program's own icon. The icon shows while the element is
// Visible; a left click raises TrayLeftMouseUp (and TrayPopupOpen when a TrayPopup is set), a right click opens the
// element's ContextMenu, and ShowBalloonTip shows a balloon. Only the members the editor calls.
using System.Windows;
using WinForms = System.Windows.Forms;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon { None, Info }

    public class TaskbarIcon : FrameworkElement
    {
        private readonly WinForms.NotifyIcon icon = new WinForms.NotifyIcon();

        public TaskbarIcon()
        {
            icon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetEntryAssembly().Location);
            icon.Visible = Visibility == Visibility.Visible;
            icon.MouseUp += (sender, e) =>
            {
                if (e.Button == WinForms.MouseButtons.Left)
                {
                    if (TrayPopup != null)
                        TrayPopupOpen?.Invoke(this, new RoutedEventArgs());
                    TrayLeftMouseUp?.Invoke(this, new RoutedEventArgs());
                }
                else if (e.Button == WinForms.MouseButtons.Right && ContextMenu != null)
                    ContextMenu.IsOpen = true;
            };
            Dispatcher.ShutdownStarted += (sender, e) => icon.Dispose();
        }

        public UIElement TrayPopup { get; set; }

        public event RoutedEventHandler TrayPopupOpen;

        public event RoutedEventHandler TrayLeftMouseUp;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == VisibilityProperty)
                icon.Visible = Visibility == Visibility.Visible;
        }

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol)
        {
            icon.ShowBalloonTip(5000, title, message, symbol == BalloonIcon.Info ? WinForms.ToolTipIcon.Info : WinForms.ToolTipIcon.None);
        }
    }
}
