using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AdvancedPDFEditor;
using Xunit;

// Through the first commit's code: an error caught in program code reaches the log that the set-up made;
// a language INI file is read into cGlobalSettings.allResourceStrings and keys are looked up, a missing key
// giving "N/A"; the chosen UI language is saved and read back (cScanSettings); the English file that
// ships beside the program gives the windows their texts.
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
    public void A_key_met_again_in_a_later_section_keeps_the_rest_of_that_section()
    {
        string path = Path.Combine(NewFolder(), "eng_ape_en.ini");
        File.WriteAllText(path, "[General]\r\nIDS_OK=OK\r\n[Nags]\r\nIDS_OK=Okay\r\nIDS_BUY_NOW=Buy now\r\n");
        cGlobalSettings.allResourceStrings = new Dictionary<string, string>();

        cResourceManager.Instantiate(new cLanguageSettings("en", "English", path, "english", "Arial", 12, cClientEnum.LanguageIdentifier.Lang_English, null, "English.Png", 0));

        Assert.Equal("OK", cResourceManager.GetString("IDS_OK"));
        Assert.Equal("Buy now", cResourceManager.GetString("IDS_BUY_NOW"));
    }

    [Fact]
    public void ShippedEnglishFileGivesTheWindowsTheirTexts()
    {
        // smethod_38 registers the languages (smethod_37) and hands the English one to cResourceManager.Instantiate,
        // which reads its file from the program's folder. Under the test runner Application.StartupPath is the
        // runner's folder, so the registered file name is resolved against TelveVio.exe's folder here.
        cGlobalSettings.smethod_37();
        cLanguageSettings english = cGlobalSettings.cScanSettings_0.method_22().First(x => x.method_0() == "en");
        string programFolder = Path.GetDirectoryName(typeof(cResourceManager).Assembly.Location);
        cLanguageSettings shipped = new cLanguageSettings("en", english.Name, Path.Combine(programFolder, english.FileName), english.FolderName, english.FontName, english.FontSize, english.method_11(), null, english.FlagFileName, english.FlagOffset);
        cGlobalSettings.allResourceStrings = new Dictionary<string, string>();

        cResourceManager.Instantiate(shipped);

        Assert.Equal("eng_ape_en.ini", english.FileName);
        Assert.Equal("File", cResourceManager.GetString("IDS_MAIN_FILE"));
        Assert.Equal("Cancel", cResourceManager.GetString("IDS_BTN_CANCEL"));
        Assert.Equal("Document Properties", cResourceManager.GetString("IDS_DP_HEADER"));
        Assert.Equal("Please select the pages to remove.", cResourceManager.GetString("IDS_SELECTPAGES_REMOVE"));
        Assert.Equal("Do you want to save the changes to report.pdf before closing?", string.Format(cResourceManager.GetString("IDS_BEFORESAVE"), "report.pdf"));
        Assert.Equal("Downloading update: 2 MB of 8 MB (25%)", string.Format(cResourceManager.GetString("IDS_SE_UPDATE_DOWNLOAD_APP_PROG"), "2 MB", "8 MB", 25));
        Assert.Equal("Welcome to " + cGlobalSettings.smethod_40(), cResourceManager.GetString("IDS_TRIAL_WELCOME"));
        Assert.Equal(cGlobalSettings.smethod_40(), cGlobalSettings.smethod_31());
        Assert.Equal("N/A", cResourceManager.GetString("IDS_NOT_IN_THE_ENGLISH_FILE"));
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
