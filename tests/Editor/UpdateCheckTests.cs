using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using AdvancedPDFEditor;
using AdvancedPDFEditor.CheckForUpdate;
using Xunit;

// Update check (issue 13): MainWindow's background worker runs new cUpdator().CheckForUpdate(false), which downloads
// the update INI from app.config's UPDATE_URL1 (cGlobalSettings.smethod_45), keeps a copy as Update.ini in the
// program's data folder and compares its program_version with the program's own file version (1.0.0.0 here).
// The data folder is Application.UserAppDataPath cut at its last backslash (cGlobalSettings.smethod_34/52). Mono builds
// UserAppDataPath on XDG_CONFIG_HOME, so the test gives that folder a backslash: the cut then falls inside the test's
// own folder. UPDATE_URL1 is set in the test process's appSettings, where ConfigurationManager reads it.
public class UpdateCheckTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-update-" + Guid.NewGuid().ToString("N"));
    private readonly string xdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
    private readonly HttpListener server = new HttpListener();

    public UpdateCheckTests()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder + "/config\\appdata");
        EditorTestSetup.Ready();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgConfig);
        server.Close();
    }

    // Serves ini at http://127.0.0.1:<free port>/update.ini and points UPDATE_URL1 at it.
    private void Serve(string ini)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        new Thread(() =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                try { context = server.GetContext(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == "/update.ini" ? ini : string.Empty);
                context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();

        NameValueCollection settings = ConfigurationManager.AppSettings;
        typeof(NameObjectCollectionBase).GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, false);
        settings["UPDATE_URL1"] = "http://127.0.0.1:" + port + "/update.ini";
    }

    [Fact]
    public void A_newer_version_in_the_served_ini_is_reported()
    {
        Serve("[application]\nprogram_version=2.5.0.0\nprogram_url=http://127.0.0.1/setup_2.5.exe\n" +
              "program_size=1024\nhash=0123456789abcdef\nopen_browser=0\nis_mandatory=0\n");
        cGlobalSettings.string_29 = "Updates"; // TEMP

        var updator = new cUpdator();
        cClientEnum.eUpdateStatus status = updator.CheckForUpdate(false);

        Assert.Equal(cClientEnum.eUpdateStatus.NewUpdateAvailable_Optional, status);
        Assert.Equal("http://127.0.0.1/setup_2.5.exe", Assert.Single(updator.updateDetails).method_2());
        Assert.True(File.Exists(Path.Combine(folder, "config", "Update.ini")));
    }
}
