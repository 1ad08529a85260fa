// The maker's single-instance library (namespace cSingleInstanceAppMutex), written from its callers:
// App holds a named mutex to know whether it is the first instance; a second instance posts the
// registered message WM_SHOWFIRSTINSTANCE (wParam = action) to all top-level windows, and
// MainWindow's WndProc handles it.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace cSingleInstanceAppMutex
{
    public class WinSingleInstance
    {
        private const int HWND_BROADCAST = 0xffff;

        public static readonly int WM_SHOWFIRSTINSTANCE = RegisterWindowMessage("WM_SHOWFIRSTINSTANCE|TelveVio");

        private readonly Mutex mutex;
        private readonly bool firstInstance;

        public WinSingleInstance(string appName)
        {
            mutex = new Mutex(true, "Local\\" + appName + "_SingleInstance", out firstInstance);
        }

        public bool IsFirstInstance()
        {
            return firstInstance;
        }

        public void ShowFirstInstance(int action)
        {
            PostMessage((IntPtr)HWND_BROADCAST, WM_SHOWFIRSTINSTANCE, (IntPtr)action, IntPtr.Zero);
        }

        public void Release()
        {
            if (firstInstance)
                mutex.ReleaseMutex();
            mutex.Dispose();
        }

        [DllImport("user32", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string message);

        [DllImport("user32")]
        private static extern bool PostMessage(IntPtr hwnd, int msg, IntPtr wparam, IntPtr lparam);
    }
}
