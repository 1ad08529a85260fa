using System;
using System.Diagnostics;
using System.IO;

namespace AdvancedPDFEditor
{
    // Downloads a file (and runs it, for an installer), reporting progress to a handler.
    public class csDownloadFile
    {
        public delegate void OnProgressProcess(int progress, string message = "");

        private OnProgressProcess onProgressProcess_0;

        public void method_0(OnProgressProcess handler)
        {
            onProgressProcess_0 = handler;
        }

        // Downloads url into folder as fileName; path is where it landed.
        public cClientEnum.eDownloadStatus method_2(string url, string fileName, string folder, out string path)
        {
            path = Path.Combine(folder, fileName);
            try
            {
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                using (WebDownload webDownload = new WebDownload())
                {
                    webDownload.DownloadProgressChanged += delegate (object sender, System.Net.DownloadProgressChangedEventArgs e)
                    {
                        onProgressProcess_0?.Invoke(e.ProgressPercentage, fileName);
                    };
                    webDownload.DownloadFileTaskAsync(new Uri(url), path).Wait();
                }
                onProgressProcess_0?.Invoke(100, fileName);
                return cClientEnum.eDownloadStatus.DownloadSucessFull;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("csDownloadFile:: Download: " + url, ex, true);
                return cClientEnum.eDownloadStatus.DownloadError;
            }
        }

        // Downloads an installer into folder and runs it with the arguments.
        public cClientEnum.eDownloadStatus method_3(string url, string folder, string fileName, string arguments, bool waitForExit)
        {
            string path;
            cClientEnum.eDownloadStatus status = method_2(url, fileName, folder, out path);
            if (status != cClientEnum.eDownloadStatus.DownloadSucessFull)
            {
                return status;
            }
            try
            {
                Process process = Process.Start(path, arguments ?? string.Empty);
                if (waitForExit && process != null)
                {
                    process.WaitForExit();
                }
                return cClientEnum.eDownloadStatus.InstallSucessFull;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("csDownloadFile:: Install: " + path, ex, true);
                return cClientEnum.eDownloadStatus.InstallError;
            }
        }
    }

    // One component frmComponentProgress downloads.
    public class DownloadHelperData
    {
        public eDownloadType Type { get; set; }

        public string Url { get; set; }

        public string Folder { get; set; }

        public string FileName { get; set; }

        public bool WaitForExit { get; set; }

        public string Arguments { get; set; }

        public string DownloadedPath { get; set; }

        public cClientEnum.eDownloadStatus Status { get; set; }

        public eDownloadType method_0()
        {
            return Type;
        }

        public string method_2()
        {
            return Url;
        }

        public string method_4()
        {
            return Folder;
        }

        public string method_6()
        {
            return FileName;
        }

        public bool method_8()
        {
            return WaitForExit;
        }

        public void method_11(string path)
        {
            DownloadedPath = path;
        }

        public string method_14()
        {
            return Arguments;
        }
    }
}
