using System;
using System.IO;
using AdvancedPDFEditor;
using TelveVio;
using Xunit;

// The program's start: App.OnStartup runs App.LoadSettings before the window is built (cGlobalSettings
// smethod_23: log, working folders, user files; smethod_38: UI language; then the licence state), and App.smethod_4 reads
// the command line into the modes that take it. The data folder is Application.UserAppDataPath cut at its last
// backslash (cGlobalSettings.smethod_35): as in UpdateCheckTests, XDG_CONFIG_HOME gets a backslash, so that the cut falls
// inside the test's own folder.
public class StartupTests : IDisposable
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-start-" + Guid.NewGuid().ToString("N"));
    private readonly string xdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public StartupTests()
    {
        EditorTestSetup.Ready();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgConfig);
        App.RestartResetValues();
    }

    [Fact]
    public void The_set_up_makes_the_log_the_working_folders_and_the_user_files()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder + "/config\\appdata");

        App.LoadSettings();

        string data = Path.Combine(folder, "config");
        Assert.Equal(Path.Combine(data, "Thumbnails"), cGlobalSettings.string_3);
        Assert.True(Directory.Exists(cGlobalSettings.string_3));
        Assert.True(Directory.Exists(Path.Combine(data, "Signatures")));
        Assert.True(Directory.Exists(Path.Combine(data, "Certificates")));
        Assert.True(File.Exists(Path.Combine(data, "RecentFiles.xml")));
        Assert.StartsWith(Path.Combine(data, "Logs"), cGlobalSettings.cLogger_0.LogFilePath);
        Assert.Contains("[Registration details]", File.ReadAllText(cGlobalSettings.cLogger_0.LogFilePath));
        Assert.NotNull(cGlobalSettings.clsFeatureControl_0);
    }

    [Fact]
    public void The_command_line_is_read_into_the_modes_that_take_it()
    {
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "a.pdf"), "%PDF-1.4");
        // Relative here: a Windows path does not start with a slash, which marks a switch.
        string pdf = new Uri(Environment.CurrentDirectory + "/").MakeRelativeUri(new Uri(Path.Combine(folder, "a.pdf"))).ToString();

        Assert.Equal(1, App.smethod_4(new[] { pdf }));
        Assert.Equal(pdf, App.InputPDFPath);

        Assert.Equal(11, App.smethod_4(new[] { "/virtualprinter", "job.ini" }));
        Assert.True(App.bool_3);
        Assert.Equal("job.ini", App.string_0);

        // The settings' relaunch: /exepath"<exe>" /createstartup reaches the program as these two arguments.
        App.smethod_4(new[] { "/exepath" + pdf, "/createstartup" });
        Assert.True(App.bool_4);
    }
}
