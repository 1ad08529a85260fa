// Stand-in for qpdf.exe (the qpdf command-line tool that PDFRepair runs to rewrite a damaged PDF).
// It hands its arguments on to Debian's qpdf (/usr/bin/qpdf, else qpdf on the PATH) in the same working
// directory, passes its output through and returns its exit code.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace QpdfStandIn
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string exe = File.Exists("/usr/bin/qpdf") ? "/usr/bin/qpdf" : "qpdf";
            ProcessStartInfo info = new ProcessStartInfo(exe, string.Join(" ", args.Select(Quote)))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Environment.CurrentDirectory
            };
            using (Process proc = Process.Start(info))
            {
                var err = proc.StandardError.ReadToEndAsync();
                Console.Write(proc.StandardOutput.ReadToEnd());
                proc.WaitForExit();
                Console.Error.Write(err.Result);
                return proc.ExitCode;
            }
        }

        private static string Quote(string arg)
        {
            return "\"" + arg.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
