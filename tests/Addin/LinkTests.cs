// Buy Now and About: the URL the add-in opens names the host and carries the stored parameters. Under Mono a URL
// cannot be opened through the shell, so the add-in falls back to IExplore.exe, which the test stands in for.
using SPEOffice_Addin;
using Xunit;

namespace Tests.Addin
{
    [Collection("Addin")]
    public class LinkTests
    {
        [Theory]
        [InlineData("word", "buy", "&src=ribbon", "https://www.telvevio.example/price/?utm_content=drarotecPDFWord_addin&src=ribbon")]
        [InlineData("excel", "about", null, "https://www.telvevio.example/?utm_content=drarotecPDFExcel_addin")]
        [InlineData("powerpoint", "buy", null, "https://www.telvevio.example/price/?utm_content=drarotecPDFPPT_addin")]
        [InlineData("outlook", "about", "&x=1", "https://www.telvevio.example/?utm_content=drarotecPDFOutlook_addin&x=1")]
        public void BuyNowAndAbout_OpenTheSiteWithTheHostsKeyAndStoredParams(string hostApp, string button, string finalparams, string url)
        {
            using (var host = new AddinHost())
            {
                object app = hostApp == "word" ? new Microsoft.Office.Interop.Word.ApplicationClass()
                    : hostApp == "excel" ? new Microsoft.Office.Interop.Excel.ApplicationClass()
                    : hostApp == "powerpoint" ? (object)new Microsoft.Office.Interop.PowerPoint.ApplicationClass()
                    : new Microsoft.Office.Interop.Outlook.ApplicationClass();
                if (finalparams != null)
                    host.FinalParams(finalparams);
                Connect connect = AddinHost.Load(app);

                host.Click(button == "buy" ? (System.Action<Microsoft.Office.Core.IRibbonControl>)connect.OnBuyNowButtonClick : connect.OnAboutButtonClick);

                Assert.Equal(new[] { url }, host.Log("IExplore.exe"));
            }
        }
    }
}
