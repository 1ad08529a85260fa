/*
 * Adapts a raw window handle to IWin32Window, so Windows Forms owner parameters, such as
 * ShowDialog's, can accept it.
 */
using System;
using System.Windows.Forms;

namespace TelveVio
{
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            this.handle = handle;
        }

        public IntPtr Handle
        {
            get
            {
                return this.handle;
            }
        }

        private IntPtr handle;
    }
}
