/*
 * Shows the WPF wait cursor while at least one instance is undisposed. A static counter shared by
 * all instances rises in each constructor and falls in Dispose, and the cursor is cleared only
 * when the counter reaches zero. Nested using blocks therefore keep the wait cursor until the
 * outermost one ends.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Input;
using TelveVio;

namespace AdvancedPDFEditor.ViewModel
{
    /// <summary>
    /// Shows the wait cursor while an instance is alive
    /// </summary>
    public class HourGlass : IDisposable
    {
        private const int WM_SETCURSOR = 0x20;

        /// <summary>
        /// This field is shared by all instances. The handle constructor overwrites it, and every
        /// later Enabled set sends WM_SETCURSOR to it, or to IntPtr.Zero if no handle was ever
        /// given.
        /// </summary>
        private static IntPtr _windowHandle = IntPtr.Zero;

        private static int _instanceCount;

        private bool _disposed;

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        public HourGlass()
        {
            Interlocked.Increment(ref _instanceCount);
            Enabled = true;
        }

        public HourGlass(ref IntPtr windowHandle)
        {
            _windowHandle = windowHandle;
            Interlocked.Increment(ref _instanceCount);
            Enabled = true;
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            // Setting the flag before the decrement turns a second Dispose into a no-op, so one
            // instance cannot lower the count twice.
            _disposed = true;
            if (Interlocked.Decrement(ref _instanceCount) == 0)
                Enabled = false;
        }

        public static bool Enabled
        {
            get
            {
                bool bIsWaitCursor = false;
                App.object_0.Dispatcher.Invoke(new Action(() =>
                {
                    if (Mouse.OverrideCursor == Cursors.Wait)
                        bIsWaitCursor = true;
                }));
                return bIsWaitCursor;
            }
            set
            {
                bool bEnable = value;
                // Invoke runs the change on the UI thread and waits for it, which lets worker
                // threads such as the activation check use this class.
                App.object_0.Dispatcher.Invoke(new Action(() =>
                {
                    if (bEnable)
                        Mouse.OverrideCursor = Cursors.Wait;
                    else
                        Mouse.OverrideCursor = null;
                }));
                SendMessage(_windowHandle, WM_SETCURSOR, _windowHandle, (IntPtr)1);
            }
        }
    }
}
