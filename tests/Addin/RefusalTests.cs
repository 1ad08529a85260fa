// What the add-in refuses before writing anything: protected, read-only or encrypted documents, no document.
using System.IO;
using Microsoft.Office.Interop.Word;
using SPEOffice_Addin;
using Xunit;

namespace Tests.Addin
{
    [Collection("Addin")]
    public class RefusalTests
    {
        [Theory]
        [InlineData("word password", "document is protected")]
        [InlineData("word editing restricted", "document is protected")]
        [InlineData("word read-only file", "document is protected")]
        [InlineData("word protected view", "document is protected")]
        [InlineData("word no document", "no document is open")]
        [InlineData("excel password", "document is protected")]
        [InlineData("excel read-only file", "document is protected")]
        [InlineData("powerpoint encrypted", "document is protected")]
        [InlineData("powerpoint read-only file", "no document is protected")]
        public void CreatePdf_RefusesWithAMessage_AndWritesNothing(string situation, string message)
        {
            using (var host = new AddinHost())
            {
                string ext = situation.StartsWith("word") ? ".docx" : situation.StartsWith("excel") ? ".xlsx" : ".pptx";
                string doc = host.PathOf("locked" + ext);
                if (ext == ".docx") Samples.Docx(doc, "Secret");
                else if (ext == ".xlsx") Samples.Xlsx(doc, ("Sheet1", "Secret"));
                else if (situation.EndsWith("encrypted")) File.WriteAllBytes(doc, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
                else Samples.Pptx(doc, "Secret");
                if (situation.EndsWith("read-only file"))
                    File.SetAttributes(doc, FileAttributes.ReadOnly);

                object app;
                if (ext == ".docx")
                {
                    var word = situation.EndsWith("no document") ? new ApplicationClass() : host.Word(doc);
                    if (situation.EndsWith("password")) ((DocumentClass)word.ActiveDocument).HasPassword = true;
                    if (situation.EndsWith("restricted")) ((DocumentClass)word.ActiveDocument).ProtectionType = WdProtectionType.wdAllowOnlyReading;
                    if (situation.EndsWith("protected view")) word.ProtectedViewCount = 1;
                    app = word;
                }
                else if (ext == ".xlsx")
                {
                    var excel = host.Excel(doc);
                    if (situation.EndsWith("password")) ((Microsoft.Office.Interop.Excel.WorkbookClass)excel.ActiveWorkbook).HasPassword = true;
                    app = excel;
                }
                else
                    app = host.PowerPoint(doc);
                Connect connect = AddinHost.Load(app);
                string pdf = host.PdfFor(doc);

                host.Click(connect.OnCreatePDFButtonClick);

                Assert.Equal(new[] { "This command is not available because " + message + "." }, host.Dialogs);
                Assert.False(File.Exists(pdf));
                Assert.Empty(host.Log("TelveVio.exe", wait: false));
            }
        }

        [Fact]
        public void UnsavedDocument_AsksToSaveFirst_AndDecliningWritesNothing()
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("draft.docx");
                Samples.Docx(doc, "Draft");
                var word = host.Word(doc);
                word.ActiveDocument.Saved = false;
                Connect connect = AddinHost.Load(word);
                string pdf = host.PdfFor(doc);

                host.Click(connect.OnCreatePDFButtonClick);

                Assert.Equal(new[] { "Drarotec PDF Editor needs to save this document before continuing. Do you want to save this document and continue?" }, host.Dialogs);
                Assert.False(word.ActiveDocument.Saved);
                Assert.False(File.Exists(pdf));
            }
        }
    }
}
