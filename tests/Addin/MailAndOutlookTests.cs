// Create PDF and Email, and the add-in in an Outlook host (the mails selected there become the PDF).
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using SPEOffice_Addin;
using StandIn.Documents;
using Xunit;

namespace Tests.Addin
{
    [Collection("Addin")]
    public class MailAndOutlookTests
    {
        const string MailSubject = "Generated PDF from Drarotec PDF Editor Add-in";

        [Fact]
        public void CreatePdfAndEmail_ShowsAMailWithThePdfAttached()
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("offer.docx");
                Samples.Docx(doc, "Our offer");
                Connect connect = AddinHost.Load(host.Word(doc));
                string pdf = host.PdfFor(doc);
                host.OutlookProfile();

                host.Click(connect.OnSendPDFEmailButtonClick);

                MailItemClass mail = Assert.Single(ApplicationClass.Displayed);
                Assert.Equal(MailSubject, mail.Subject);
                Assert.Equal("Shared using Drarotec PDF Editor", mail.Body);
                Assert.Equal(pdf, ((AttachmentClass)Assert.Single(mail.Attachments)).Source);
                Assert.Contains("Our offer", AddinHost.PdfText(pdf));
                Assert.Equal(new[] { pdf }, host.Log("TelveVio.exe"));
            }
        }

        [Fact]
        public void CreatePdfAndEmail_WithoutAnOutlookProfile_RefusesAndWritesNothing()
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("offer.docx");
                Samples.Docx(doc, "Our offer");
                Connect connect = AddinHost.Load(host.Word(doc));
                string pdf = host.PdfFor(doc);
                Assert.False(Connect.OutlookProfileExists(), "This user's registry has an Outlook profile (HKCU\\Software\\Microsoft\\Office\\16.0\\Outlook\\Profiles).");

                host.Click(connect.OnSendPDFEmailButtonClick);

                Assert.Equal(new[] { "An Outlook profile is not configured on your PC. Please set up an Outlook profile and try again." }, host.Dialogs);
                Assert.Empty(ApplicationClass.Displayed);
                Assert.False(File.Exists(pdf));
            }
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void OutlookHost_SelectedMailsBecomeAPdfNamedAfterTheSubject(bool email)
        {
            using (var host = new AddinHost())
            {
                ApplicationClass.Explorer.Selection.Add(new MailItemClass { Subject = "Budget", Body = "First draft" });
                ApplicationClass.Explorer.Selection.Add(new MailItemClass { Subject = "Budget/2026", Body = "Please review the budget" });
                Connect connect = AddinHost.Load(new ApplicationClass());
                // The last mail names the PDF; '/' cannot be in a file name and becomes '_'.
                string pdf = host.PdfFor("Budget_2026.msg");
                if (email)
                    host.OutlookProfile();

                host.Click(email ? (System.Action<Microsoft.Office.Core.IRibbonControl>)connect.OnSendPDFEmailButtonClick : connect.OnCreatePDFButtonClick);

                string text = AddinHost.PdfText(pdf);
                Assert.Contains("First draft", text);
                Assert.Contains("Please review the budget", text);
                if (email)
                {
                    // With a mail the editor is not opened.
                    Assert.Equal(pdf, ((AttachmentClass)Assert.Single(Assert.Single(ApplicationClass.Displayed).Attachments)).Source);
                    Assert.Empty(host.Log("TelveVio.exe", wait: false));
                }
                else
                {
                    Assert.Empty(ApplicationClass.Displayed);
                    Assert.Equal(new[] { pdf }, host.Log("TelveVio.exe"));
                }
            }
        }

        [Theory]
        [InlineData("message")]
        [InlineData("folder")]
        public void OpenPdfAttachments_HandsEachPdfAttachmentToTheEditor(string from)
        {
            using (var host = new AddinHost())
            {
                string pdf = host.PathOf("invoice.pdf"), txt = host.PathOf("notes.txt");
                DocumentText.WritePdf(pdf, new[] { "Invoice" });
                File.WriteAllText(txt, "notes");
                var mail = new MailItemClass { Subject = "Invoice" };
                mail.Attachments.Add(pdf, null, null, null);
                mail.Attachments.Add(txt, null, null, null);
                if (from == "message")
                    ApplicationClass.Explorer.Selection.Add(mail);
                else
                {
                    ApplicationClass.Explorer.CurrentFolder = new FolderClass();
                    ApplicationClass.Explorer.CurrentFolder.Items.Add(mail);
                }
                Connect connect = AddinHost.Load(new ApplicationClass());
                string saved = host.PdfFor("invoice.pdf");

                host.Click(from == "message" ? (System.Action<Microsoft.Office.Core.IRibbonControl>)connect.OnOpenPDFFromMessageButtonClick : connect.OnOpenPDFFromFolderButtonClick);

                Assert.Equal(new[] { saved }, host.Log("TelveVio.exe"));
                Assert.Equal(File.ReadAllBytes(pdf), File.ReadAllBytes(saved));
                Assert.Empty(host.Dialogs);
            }
        }

        [Fact]
        public void OutlookHost_NoMailSelected_SaysSoAndWritesNothing()
        {
            using (var host = new AddinHost())
            {
                Connect connect = AddinHost.Load(new ApplicationClass());

                host.Click(connect.OnCreatePDFButtonClick);

                Assert.Equal(new[] { "No documents were detected that could be opened or created to PDF within the selected messages and folders." }, host.Dialogs);
                Assert.Empty(Directory.GetFiles(connect.TempFolderPath, "*.pdf").Where(f => File.GetLastWriteTime(f) > System.DateTime.Now.AddSeconds(-30)));
            }
        }
    }
}
