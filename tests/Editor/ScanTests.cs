using System.IO;
using System.Reflection;
using ScannerDeviceNS;
using TelveVio;
using Xunit;

// Scan (frmGetImagesfromScanner): ScannerDevices.StartAcquireImage scans through the TWAIN device and collects the pages
// it acquired, which its scan-finished handler saves as one PDF (that handler reaches WPF and does not run under Mono).
// The device is the TWAIN stand-in, which scans one blank page.
public class ScanTests
{
    public ScanTests()
    {
        EditorTestSetup.Ready();
    }

    [Fact]
    public void A_second_scan_holds_only_its_own_pages()
    {
        // The scan-finished handler is async void: off the test's synchronization context, which would wait for it.
        System.Threading.SynchronizationContext.SetSynchronizationContext(null);
        var scanner = new ScannerDevices();
        var properties = new ScannerProperties { DeviceName = "Stand-in Scanner", Output = Path.GetTempPath(), useacquireAll = true };
        FieldInfo acquired = typeof(ScannerDevices).GetField("acquiredImages", BindingFlags.Instance | BindingFlags.NonPublic);

        Assert.Equal(GlobalResInclude.eErrorCodes.SUCCESS, scanner.StartAcquireImage(new DeviceRecord(), properties));
        Assert.Equal(GlobalResInclude.eErrorCodes.SUCCESS, scanner.StartAcquireImage(new DeviceRecord(), properties));

        Assert.Equal(1, ((Vintasoft.WpfTwain.AcquiredImageCollection)acquired.GetValue(scanner)).Count);
    }

    [Fact]
    public void A_scan_is_saved_under_a_new_name_when_numbered_scans_are_already_there()
    {
        System.Threading.SynchronizationContext.SetSynchronizationContext(null);
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "Scanned (2).pdf"), "earlier scan");
        File.WriteAllText(Path.Combine(folder, "Scanned (3).pdf"), "earlier scan");
        var scanner = new ScannerDevices();
        var properties = new ScannerProperties { DeviceName = "Stand-in Scanner", Output = folder, useacquireAll = true };
        Assert.Equal(GlobalResInclude.eErrorCodes.SUCCESS, scanner.StartAcquireImage(new DeviceRecord(), properties));

        var save = (System.Threading.Tasks.Task<bool>)typeof(ScannerDevices).GetMethod("SaveAcquiredImagesAsync", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(scanner, null);

        Assert.True(save.Result);
        Assert.True(File.Exists(Path.Combine(folder, "Scanned (4).pdf")));
        Assert.Equal("earlier scan", File.ReadAllText(Path.Combine(folder, "Scanned (3).pdf")));
        Directory.Delete(folder, true);
    }
}
