// Stand-in for Hardcodet.Wpf.TaskbarNotification (Hardcodet.NotifyIcon.Wpf, not served): the tray icon of "run in
// tray". A plain stand-in: no icon is put in the notification area and a balloon tip shows nothing; only the members
// the editor calls (TrayPopup, ShowBalloonTip, the TrayPopupOpen and TrayLeftMouseUp events, which it never raises).
using System.Windows;

namespace Hardcodet.Wpf.TaskbarNotification
{
    public enum BalloonIcon { None, Info }

    public class TaskbarIcon : FrameworkElement
    {
        public UIElement TrayPopup { get; set; }

        public event RoutedEventHandler TrayPopupOpen;

        public event RoutedEventHandler TrayLeftMouseUp;

        public void ShowBalloonTip(string title, string message, BalloonIcon symbol) { }
    }
}
