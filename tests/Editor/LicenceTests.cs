using System;
using System.IO;
using AdvancedPDFEditor;
using Microsoft.Win32;
using Xunit;

// Licence state through the program's own code: cGlobalSettings.smethod_172 (GetArmStatus) asks
// cArmadilloHelper, whose key validator (stubs/Licensing) refuses every key, and fills cGlobalSettings.cRegDetails;
// clsFeatureControl.method_14 (SetAppLicenceStatus) turns that into the licence status and stores the days left.
// The values live in the program's registry key (cGlobalSettings.smethod_53; under Mono, Mono's registry files).
// The update check (cUpdator) cannot run on Linux: its constructor and CheckForUpdate take the program's data folder
// from Application.UserAppDataPath cut at its last backslash (cGlobalSettings.smethod_34/52), which Mono's path lacks.
public class LicenceTests : IDisposable
{
    public LicenceTests()
    {
        EditorTestSetup.Ready();
    }

    public void Dispose()
    {
        cGlobalSettings.smethod_61("key", string.Empty, RegistryValueKind.String);
        cGlobalSettings.cRegDetails.smethod_2(false);
        cGlobalSettings.cRegDetails.smethod_6(false);
    }

    // The "FreeTrial" value as smethod_116(true) stores it on Windows ("True"); Mono's registry refuses a bool
    // written as RegistryValueKind.String, so the program's own write of it fails there (method_14 catches that).
    private static void FreeTrialInstall()
    {
        cGlobalSettings.smethod_61("FreeTrial", "True", RegistryValueKind.String);
    }

    // The trial is counted from the first-use date the key validator keeps; one in the future gives no extra days.
    [Fact]
    public void A_stored_key_is_refused_and_the_trial_days_are_counted()
    {
        string firstUse = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "KeyValidator", "firstuse.txt");
        string saved = File.Exists(firstUse) ? File.ReadAllText(firstUse) : null;
        Directory.CreateDirectory(Path.GetDirectoryName(firstUse));
        cGlobalSettings.smethod_61("key", "PB-ABCD-EFGH-IJKL-MNOP", RegistryValueKind.String);
        try
        {
            File.WriteAllText(firstUse, DateTime.UtcNow.AddDays(-10).Ticks.ToString());
            cGlobalSettings.smethod_172();

            Assert.Equal("PB-ABCD-EFGH-IJKL-MNOP", cGlobalSettings.cRegDetails.Key);
            Assert.False(cGlobalSettings.cRegDetails.smethod_1());
            Assert.False(cGlobalSettings.cRegDetails.smethod_5());
            Assert.Equal(20, cGlobalSettings.cRegDetails.smethod_3());

            File.WriteAllText(firstUse, DateTime.UtcNow.AddDays(40).Ticks.ToString());
            cGlobalSettings.smethod_172();
            Assert.Equal(30, cGlobalSettings.cRegDetails.smethod_3());
        }
        finally
        {
            if (saved == null) File.Delete(firstUse);
            else File.WriteAllText(firstUse, saved);
        }
    }

    [Fact]
    public void The_licence_status_follows_registration_expiry_and_free_trial()
    {
        FreeTrialInstall();

        clsFeatureControl.smethod_0().method_14();
        Assert.Equal(cClientEnum.eLicenceStatus.FreeTrial, clsFeatureControl.smethod_0().method_0());
        Assert.Equal(cGlobalSettings.cRegDetails.smethod_3(), cGlobalSettings.GetNtdr());

        cGlobalSettings.cRegDetails.smethod_6(true);
        cGlobalSettings.cRegDetails.smethod_2(true);
        clsFeatureControl.smethod_0().method_14();
        Assert.Equal(cClientEnum.eLicenceStatus.Expired, clsFeatureControl.smethod_0().method_0());

        cGlobalSettings.cRegDetails.smethod_2(false);
        clsFeatureControl.smethod_0().method_14();
        Assert.Equal(cClientEnum.eLicenceStatus.FreeTrialExpired, clsFeatureControl.smethod_0().method_0());
    }
}
