using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using AdvancedPDFEditor;
using Xunit;

// OCR (issue 36): before it downloads its helper, OCROperations.PerformOCR asks AppFunctions.smethod_46 (internal) whether
// the network answers; the check asks the addresses in app.config's INTERNET_CHECK_URL1 and INTERNET_CHECK_URL2, which
// point at files the download-server stand-in serves (tests/App.config: at DOWNLOAD_SERVER_URL).
public class ConnectionCheckTests : IDisposable
{
    private Process server;

    public ConnectionCheckTests()
    {
        EditorTestSetup.Ready();
    }

    public void Dispose()
    {
        if (server != null && !server.HasExited)
            server.Kill();
    }

    [Fact]
    public void The_connection_check_before_an_ocr_download_asks_the_download_server()
    {
        string exe = null;
        for (string d = AppDomain.CurrentDomain.BaseDirectory; exe == null && d != null; d = Path.GetDirectoryName(d))
        {
            string built = Path.Combine(d, "stubs", "DownloadServer", "bin", "Debug", "net48", "DownloadServer.exe");
            if (File.Exists(built))
                exe = built;
        }
        var info = new ProcessStartInfo(exe, ConfigurationManager.AppSettings["DOWNLOAD_SERVER_URL"]) { UseShellExecute = false, RedirectStandardOutput = true };
        server = Process.Start(info);
        Assert.StartsWith("Serving", server.StandardOutput.ReadLine());
        MethodInfo check = typeof(cGlobalSettings).Assembly.GetType("AdvancedPDFEditor.AppFunctions", true).GetMethod("smethod_46");

        Assert.True((bool)check.Invoke(null, null));

        server.Kill();
        server.WaitForExit();
        Assert.False((bool)check.Invoke(null, null));
    }
}
