using System;
using System.IO;
using System.Reflection;
using AdvancedPDFEditor;
using Microsoft.Win32;
using Xunit;

// Set as default viewer: frmDefaultViewer's Yes runs PDFActionManager.setDefaultViewer, which starts SetUserFTA.exe
// (here the stand-in from stubs/SetUserFTA) from the program's data folder, where MainWindow.SyncAdditionalFiles
// copies it from beside the program; the start-up prompt is skipped once IsDefaultExist finds the association.
// The data folder is UserAppDataPath cut at its last backslash, so XDG_CONFIG_HOME gets one (see UpdateCheckTests).
// Under Mono the registry is Mono's own files, which the stand-in's process and this one share; Mono also reads the
// backslash in the unquoted argument "Applications\TelveVio.exe" as an escape and drops it, so IsDefaultExist's exact
// comparison holds on Windows only and the recorded ProgId is checked here instead.
public class DefaultViewerTests : IDisposable
{
    private const string UserChoice = @"Software\Microsoft\Windows\CurrentVersion\Explorer\FileExts\.pdf\UserChoice";
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-viewer-" + Guid.NewGuid().ToString("N"));
    private readonly string xdgConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public DefaultViewerTests()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder + "/config\\appdata");
        EditorTestSetup.Ready();
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdgConfig);
        Registry.CurrentUser.DeleteSubKeyTree(UserChoice, false);
    }

    private static bool Call(string name)
    {
        object result = typeof(PDFActionManager).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(PDFActionManager.smethod_1(), null);
        return result is bool b && b;
    }

    [Fact]
    public void Setting_the_default_viewer_records_the_pdf_association()
    {
        string beside = Path.Combine(Path.GetDirectoryName(new Uri(typeof(DefaultViewerTests).Assembly.CodeBase).LocalPath), "SetUserFTA.exe");
        File.Copy(beside, Path.Combine(cGlobalSettings.smethod_52(), "SetUserFTA.exe"), true);
        Registry.CurrentUser.DeleteSubKeyTree(UserChoice, false);
        Assert.False(Call("IsDefaultExist"));

        Call("setDefaultViewer");

        using (RegistryKey choice = Registry.CurrentUser.OpenSubKey(UserChoice))
            Assert.EndsWith("TelveVio.exe", (string)choice.GetValue("ProgId"));
    }
}
