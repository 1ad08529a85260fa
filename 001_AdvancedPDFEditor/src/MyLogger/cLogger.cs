using System;
using System.IO;
using System.Text;

namespace MyLogger
{
    // The program's log file writer: cGlobalSettings makes three (folder, file name, program name),
    // ScannerDeviceNS.Logger one more. Every call appends timestamped lines to the file.
    public class cLogger
    {
        private static readonly object object_0 = new object();

        public string FolderPath { get; private set; }

        public string FileName { get; private set; }

        public string ProgramName { get; private set; }

        public cLogger(string folderPath, string fileName, string programName)
        {
            FolderPath = folderPath ?? string.Empty;
            FileName = string.IsNullOrEmpty(fileName) ? (programName ?? "log") + ".txt" : fileName;
            ProgramName = programName;
        }

        public string LogFilePath
        {
            get { return Path.Combine(FolderPath, FileName); }
        }

        // Formatted information line: method_14("... {0}", new object[] { path }).
        public void method_14(string format, params object[] args)
        {
            string text = format;
            try
            {
                if (args != null && args.Length > 0)
                {
                    text = string.Format(format, args);
                }
            }
            catch (FormatException)
            {
                text = format + " " + string.Join(" ", args);
            }
            method_0("INFO", text);
        }

        // Message line; isConsole also echoes it on the console.
        public void method_15(string message, bool isMSG, bool isConsole)
        {
            method_0(isMSG ? "MSG" : "INFO", message);
            if (isConsole)
            {
                Console.WriteLine(message);
            }
        }

        // Error line with the exception's details.
        public void method_16(string message, Exception ex, bool isNotDispatcher = true)
        {
            StringBuilder stringBuilder = new StringBuilder(message);
            if (ex != null)
            {
                stringBuilder.AppendLine();
                stringBuilder.Append(ex.GetType().FullName).Append(": ").AppendLine(ex.Message);
                stringBuilder.Append(ex.StackTrace);
                for (Exception inner = ex.InnerException; inner != null; inner = inner.InnerException)
                {
                    stringBuilder.AppendLine();
                    stringBuilder.Append("Inner ").Append(inner.GetType().FullName).Append(": ").Append(inner.Message);
                }
            }
            method_0("ERROR", stringBuilder.ToString());
        }

        // Plain message line.
        public void method_17(string message, bool isNotDispatcher = false)
        {
            method_0("INFO", message);
        }

        private void method_0(string level, string message)
        {
            try
            {
                lock (object_0)
                {
                    if (!string.IsNullOrEmpty(FolderPath) && !Directory.Exists(FolderPath))
                    {
                        Directory.CreateDirectory(FolderPath);
                    }
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff}\t{1}\t{2}{3}", DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
