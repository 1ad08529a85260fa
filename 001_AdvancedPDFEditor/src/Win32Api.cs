/*
 * P/Invoke declarations that NetworkCards uses to open a device, send it a control code and close
 * the handle. Handles are declared as uint, and the security-attribute, overlapped and template
 * arguments as int, so callers pass 0 for them.
 */
using System.Runtime.InteropServices;

namespace AdvancedPDFEditor
{
    public class Win32Api
    {
        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern int CloseHandle(uint handle);

        [DllImport("kernel32.dll", EntryPoint = "DeviceIoControl")]
        public static extern int DeviceIoControl(
          uint device,
          uint ioControlCode,
          ref int inBuffer,
          int inBufferSize,
          byte[] outBuffer,
          int outBufferSize,
          ref uint bytesReturned,
          int overlapped);

        [DllImport("kernel32.dll", EntryPoint = "CreateFile")]
        public static extern uint CreateFile(
          string fileName,
          uint desiredAccess,
          uint shareMode,
          int securityAttributes,
          uint creationDisposition,
          uint flagsAndAttributes,
          int templateFile);
    }
}
