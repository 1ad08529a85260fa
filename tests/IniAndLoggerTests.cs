using System;
using System.IO;
using System.Linq;
using AdvancedPDFEditor;
using MyLogger;
using Xunit;

// The INI reader/writer behind the UI texts and update settings (cIniFile), and the log writer (MyLogger.cLogger).
public class IniAndLoggerTests
{
    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "ownA_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void IniSectionsAndValuesAreRead()
    {
        string path = Path.Combine(NewFolder(), "eng_test_en.ini");
        File.WriteAllText(path, "; texts\r\n[Main]\r\nIDS_OK=OK\r\nIDS_CANCEL = Cancel \r\n\r\n[Nags]\r\nIDS_BUY=\"Buy now\"\r\n");
        cIniFile ini = new cIniFile(path);

        Assert.Equal(new[] { "Main", "Nags" }, ini.GetSectionNames());
        Assert.Equal(new[] { "IDS_OK", "IDS_CANCEL" }, ini.ReadSection("Main").Select(x => x.Key).ToArray());
        Assert.Equal("Cancel", ini.IniReadValue("Main", "ids_cancel"));
        Assert.Equal("Buy now", ini.IniReadValue("Nags", "IDS_BUY"));
        Assert.Equal(string.Empty, ini.IniReadValue("Main", "IDS_NONE"));
    }

    [Fact]
    public void IniWriteReplacesAndAddsKeys()
    {
        string path = Path.Combine(NewFolder(), "ActInfo.ini");
        cIniFile ini = new cIniFile(path);
        ini.Write("app", "Key", "A");
        ini.Write("app", "IsReg", "0");
        ini.Write("app", "Key", "B");
        ini.Write("other", "x", "1");

        cIniFile again = new cIniFile(path);
        Assert.Equal("B", again.IniReadValue("app", "Key"));
        Assert.Equal("0", again.IniReadValue("app", "IsReg"));
        Assert.Equal("1", again.IniReadValue("other", "x"));
        Assert.Equal(2, again.ReadSection("app").Count);
    }

    [Fact]
    public void LoggerAppendsErrorLineWithExceptionDetails()
    {
        string folder = Path.Combine(NewFolder(), "Logs");
        cLogger logger = new cLogger(folder, "TelveVio.txt", "TelveVio");
        logger.method_17("started", false);
        try
        {
            throw new InvalidOperationException("no pages");
        }
        catch (Exception ex)
        {
            logger.method_16("ucMain::Split", ex, true);
        }

        string[] lines = File.ReadAllLines(Path.Combine(folder, "TelveVio.txt"));
        Assert.Contains(lines, l => l.Contains("\tINFO\tstarted"));
        Assert.Contains(lines, l => l.Contains("\tERROR\tucMain::Split"));
        Assert.Contains(lines, l => l.Contains("System.InvalidOperationException: no pages"));
        Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}", lines[0]);
    }
}
