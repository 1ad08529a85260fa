// COM registration (regasm): the add-in enters itself for Excel, Word and PowerPoint, never Outlook, and removes
// itself again.
using System;
using Microsoft.Win32;
using SPEOffice_Addin;
using Xunit;

namespace Tests.Addin
{
    [Collection("Addin")]
    public class RegistrationTests
    {
        [Fact]
        public void RegisterFunction_AddsTheAddinToExcelWordAndPowerPoint_UnregisterRemovesIt()
        {
            string Key(string app) => @"Software\Microsoft\Office\" + app + @"\Addins\SPEOffice_Addin.Connect";
            try
            {
                Connect.RegisterFunction(typeof(Connect));

                foreach (string app in new[] { "Excel", "Word", "PowerPoint" })
                    using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Key(app)))
                    {
                        Assert.Equal(3, key.GetValue("LoadBehavior"));
                        Assert.Equal("Drarotec PDF Editor COM Add-in", key.GetValue("FriendlyName"));
                        Assert.Equal(new Uri(typeof(Connect).Assembly.CodeBase).AbsoluteUri, key.GetValue("CodeBase"));
                    }
                Assert.Null(Registry.CurrentUser.OpenSubKey(Key("Outlook")));

                Connect.UnregisterFunction(typeof(Connect));

                foreach (string app in new[] { "Excel", "Word", "PowerPoint" })
                    Assert.Null(Registry.CurrentUser.OpenSubKey(Key(app)));
            }
            finally
            {
                Connect.UnregisterFunction(typeof(Connect));
            }
        }
    }
}
