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
}
