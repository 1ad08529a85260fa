// What the add-in refuses before writing anything: protected, read-only or encrypted documents, no document.
// The protection is in the files the tests make (an encrypted package is an OLE2 compound file; editing
// restrictions are in the settings part), where the stand-in Office reads it as Office would.
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using Microsoft.Office.Interop.Word;
using SPEOffice_Addin;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;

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
                if (situation.EndsWith("password") || situation.EndsWith("encrypted")) File.WriteAllBytes(doc, new byte[] { 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1 });
                else if (ext == ".docx") Samples.Docx(doc, "Secret");
                else if (ext == ".xlsx") Samples.Xlsx(doc, ("Sheet1", "Secret"));
                else Samples.Pptx(doc, "Secret");
                if (situation.EndsWith("restricted"))
                    using (var word = WordprocessingDocument.Open(doc, true))
                        word.MainDocumentPart.AddNewPart<DocumentSettingsPart>().Settings = new W.Settings(new W.DocumentProtection { Edit = W.DocumentProtectionValues.ReadOnly, Enforcement = true });
                if (situation.EndsWith("read-only file"))
                    File.SetAttributes(doc, FileAttributes.ReadOnly);

                object app;
                if (ext == ".docx")
                {
                    var word = situation.EndsWith("no document") ? new ApplicationClass() : host.Word(doc);
                    if (situation.EndsWith("protected view")) word.ProtectedViewCount = 1;
                    app = word;
                }
                else if (ext == ".xlsx")
                    app = host.Excel(doc);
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
