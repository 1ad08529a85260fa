using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using AdvancedPDFEditor;
using AdvancedPDFEditor.CheckForUpdate;
using Xunit;

// Update check: MainWindow's background worker runs new cUpdator().CheckForUpdate(false), which downloads
// the update INI from app.config's UPDATE_URL1 (cGlobalSettings.smethod_45), keeps a copy as Update.ini in the
// program's data folder and compares its program_version with the program's own file version (1.0.0.0 here).
// The data folder is Application.UserAppDataPath cut at its last backslash (cGlobalSettings.smethod_34/52). Mono builds
// UserAppDataPath on XDG_CONFIG_HOME, so the test gives that folder a backslash: the cut then falls inside the test's
// own folder. UPDATE_URL1 is in the test assembly's config (tests/App.config), where ConfigurationManager reads it.
// The status is handed to MainWindow's update handler (fx.method_0), which offers the NewApp... statuses, and
// frmUpdator downloads NewAppUpdateAvailable(Mandatory): both read the names CheckForUpdate returns.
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

    // Serves ini at UPDATE_URL1 (tests/App.config: Mono reads the config file once, so the address is fixed there).
    private void Serve(string ini)
    {
        var url = new Uri(ConfigurationManager.AppSettings["UPDATE_URL1"]);
        server.Prefixes.Add(url.GetLeftPart(UriPartial.Authority) + "/");
        server.Start();
        new Thread(() =>
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                try { context = server.GetContext(); }
                catch (Exception) { return; }
                byte[] body = Encoding.UTF8.GetBytes(context.Request.Url.AbsolutePath == url.AbsolutePath ? ini : string.Empty);
                context.Response.StatusCode = body.Length > 0 ? 200 : 404;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    [Fact]
    public void A_newer_version_in_the_served_ini_is_reported()
    {
        Serve("[application]\nprogram_version=2.5.0.0\nprogram_url=http://127.0.0.1/setup_2.5.exe\n" +
              "program_size=1024\nhash=0123456789abcdef\nopen_browser=0\nis_mandatory=0\n");

        var updator = new cUpdator();
        cClientEnum.eUpdateStatus status = updator.CheckForUpdate(false);

        Assert.Equal(cClientEnum.eUpdateStatus.NewAppUpdateAvailable, status);
        Assert.Equal("http://127.0.0.1/setup_2.5.exe", Assert.Single(updator.updateDetails).method_2());
        Assert.True(File.Exists(Path.Combine(folder, "config", "Update.ini")));
    }

    [Fact]
    public void A_mandatory_update_for_the_browser_is_reported_under_the_name_the_handler_reads()
    {
        Serve("[application]\nprogram_version=2.5.0.0\nprogram_url=http://127.0.0.1/download\n" +
              "program_size=1024\nhash=0123456789abcdef\nopen_browser=1\nis_mandatory=1\n");

        Assert.Equal(cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowserMandatory, new cUpdator().CheckForUpdate(false));
    }
}
