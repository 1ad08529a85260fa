using System;
using System.IO;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using PdfSharp.Pdf.IO;
using StandIn.Documents;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using Xunit;

// Security jobs. Protect with a permission password only (PDFActionManager.method_19 hands the view's
// restrictions to SetSecurity): the file opens without a password, as the tab's loader and the jobs that reopen the
// file (compress here) expect, and keeps its restrictions. Remove password (frmSetPasswordWithRestriction: both
// passwords empty through the same SetSecurity) leaves the permissions at Default, which RemovePassword checks to
// count the tab unprotected. Signing, search and redact and the trial gates run in WPF windows only.
public class SecurityJobsTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-securityjobs-" + Guid.NewGuid().ToString("N"));

    public SecurityJobsTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    private string Protected(string name, string userPassword, string ownerPassword)
    {
        string path = Path.Combine(folder, name);
        DocumentText.WritePdf(path, new[] { "Secret page" });
        var doc = new PdfLoadedDocument(path);
        // No editing, no copying; the rest allowed.
        PDFActionManager.smethod_1().SetSecurity(doc.Security, userPassword, ownerPassword, eSecurityLevel.AES_128, eEncryptLevel.All,
            false, true, false, false, true, false, false, false);
        doc.Save(path);
        return path;
    }

    [Fact]
    public void A_file_with_a_permission_password_only_opens_without_a_password_and_keeps_its_restrictions()
    {
        string path = Protected("restricted.pdf", "", "perm");

        var doc = new PdfLoadedDocument(path);
        Assert.True(doc.IsEncrypted);
        Assert.False(doc.Security.Permissions.HasFlag(PdfPermissionsFlags.EditContent));
        Assert.True(doc.Security.Permissions.HasFlag(PdfPermissionsFlags.Print));

        string output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
        var details = new cPdfDetails { filePath = path, fileName = "restricted.pdf" };
        Assert.True(PdfCompress.Instance.CompressPDF(details, false, eCompressLevel.Low, ref output));
        var read = PdfReader.Open(output, PdfDocumentOpenMode.Import).SecuritySettings;
        Assert.False(read.PermitModifyDocument);
        Assert.False(read.PermitExtractContent);
        Assert.True(read.PermitPrint);
    }

    [Fact]
    public void Removing_both_passwords_leaves_default_permissions_and_an_unencrypted_file()
    {
        string path = Protected("remove.pdf", "open", "perm");
        var doc = new PdfLoadedDocument(path, "perm");

        PDFActionManager.smethod_1().SetSecurity(doc.Security, "", "", eSecurityLevel.AES_128, eEncryptLevel.All,
            false, false, false, false, false, false, false, false);
        Assert.Equal(PdfPermissionsFlags.Default, doc.Security.Permissions);
        doc.Save(path);

        Assert.False(new PdfLoadedDocument(path).IsEncrypted);
    }

    [Fact]
    public void Only_a_file_that_opens_with_a_password_is_listed_as_protected()
    {
        // The batch windows, OCR and combine list a file as protected, to be unlocked, by PDFActionManager.method_18;
        // a damaged file goes on to their Corrupt status instead.
        string damaged = Path.Combine(folder, "damaged.pdf");
        File.WriteAllText(damaged, "%PDF-1.4 not a document");
        Assert.True(NeedsPassword(Protected("open.pdf", "open", "perm")));
        Assert.False(NeedsPassword(Protected("restricted.pdf", "", "perm")));
        Assert.False(NeedsPassword(damaged));
    }

    private static bool NeedsPassword(string path) =>
        (bool)typeof(PDFActionManager).GetMethod("method_18", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(PDFActionManager.smethod_1(), new object[] { path });
}
