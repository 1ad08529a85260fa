// Stand-in for SetUserFTA.exe (an outside tool that sets the current user's file type association), run by
// PDFActionManager.setDefaultViewer as "SetUserFTA.exe .pdf Applications\TelveVio.exe". It records the association
// where PDFActionManager.IsDefaultExist reads it: the ProgId of HKCU\...\Explorer\FileExts\<extension>\UserChoice
// (the key is made anew, as Windows lets no one change its values). Windows' own check value (Hash) is not made.
using System;
using Microsoft.Win32;

namespace SetUserFtaStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SetUserFTA <extension> <ProgId>");
                return 1;
            }
            using (RegistryKey extension = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\" + args[0]))
            {
                extension.DeleteSubKeyTree("UserChoice", false);
                using (RegistryKey choice = extension.CreateSubKey("UserChoice"))
                    choice.SetValue("ProgId", args[1]);
            }
            Console.WriteLine(args[0] + " " + args[1]);
            return 0;
        }
    }
}
