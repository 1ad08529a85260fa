using System;
using System.Collections.Generic;
using System.IO;
using AdvancedPDFEditor;
using Xunit;

// Through the first commit's code: an error caught in program code reaches the log that the set-up made (issue 11);
// a language INI file is read into cGlobalSettings.allResourceStrings and keys are looked up, a missing key
// giving "N/A" (issue 12); the chosen UI language is saved and read back (cScanSettings).
public class TextAndLoggingTests
{
    public TextAndLoggingTests()
    {
        EditorTestSetup.Ready();
    }

    private static string NewFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), "ownA_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }

    [Fact]
    public void ErrorCaughtInProgramCodeIsLogged()
    {
        // A query WMI cannot run: ExecuteWmiQuery catches the failure and logs it through cGlobalSettings.cLogger_0.
        string logFile = cGlobalSettings.cLogger_0.LogFilePath;
        int before = File.Exists(logFile) ? File.ReadAllText(logFile).Length : 0;
        List<string> result = WMIFunctions.ExecuteWmiQuery("SELECT Name FROM NoSuchClass_ownA", new List<string> { "Name" });

        Assert.Empty(result);
        string log = File.ReadAllText(logFile).Substring(before);
        Assert.Contains("\tERROR\tExecuteWmiQuery", log);
    }

    [Fact]
    public void LanguageFileIsLoadedAndKeysLookedUp()
    {
        string path = Path.Combine(NewFolder(), "eng_ape_en.ini");
        File.WriteAllText(path, "[General]\r\nIDS_OK=OK\r\nIDS_TWO_LINES=First\\r\\nSecond\r\n[Nags]\r\nIDS_BUY_NOW=Buy now\r\n");
        cGlobalSettings.allResourceStrings = new Dictionary<string, string>();
        cLanguageSettings english = new cLanguageSettings("en", "English", path, "english", "Arial", 12, cClientEnum.LanguageIdentifier.Lang_English, null, "English.Png", 0);

        Assert.True(cResourceManager.Instantiate(english));

        Assert.Equal(3, cGlobalSettings.allResourceStrings.Count);
        Assert.Equal("OK", cResourceManager.GetString("IDS_OK"));
        Assert.Equal("Buy now", cResourceManager.GetString("ids_buy_now"));
        Assert.Equal("First\r\nSecond", cResourceManager.GetString("IDS_TWO_LINES"));
        Assert.Equal("N/A", cResourceManager.GetString("IDS_NOT_IN_FILE"));
    }

    [Fact]
    public void ChosenLanguageIsSavedAndReadBack()
    {
        cScanSettings settings = new cScanSettings();
        settings.method_30();
        string before = settings.method_24();
        try
        {
            settings.SetLanguage("de");
            settings.SaveSettings();

            cScanSettings again = new cScanSettings();
            again.method_30();
            Assert.Equal("de", again.method_24());
        }
        finally
        {
            settings.SetLanguage(before);
            settings.SaveSettings();
        }
    }
}
