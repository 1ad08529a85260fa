using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using AdvancedPDFEditor;
using AdvancedPDFEditor.AppClasses;
using PdfSharp.Pdf.IO;
using StandIn.Documents;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using Xunit;

// Security jobs. Protect: frmSetPasswordWithRestriction stores the chosen level, scope and restrictions on
// its view and PDFActionManager.method_19 hands them with the passwords to SetSecurity before the document is saved.
// A file opened with its user password and saved again (batch compress here) must keep its restrictions. The edition
// check decides which Pro entries the ribbons show. Signing and its check run as ucMain.method_91 and ucMain.PagesAndSignatures call
// them (both WPF): the signature's certificate must have been valid when it signed.
public class SecurityTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-security-" + Guid.NewGuid().ToString("N"));

    public SecurityTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    private string OnePage(string name)
    {
        string path = Path.Combine(folder, name);
        DocumentText.WritePdf(path, new[] { "Secret page" });
        return path;
    }

    [Fact]
    public void A_protected_file_has_the_chosen_level_scope_and_restrictions()
    {
        string path = OnePage("protect.pdf");
        var doc = new PdfLoadedDocument(path);
        // Print at low resolution only, no copying, no editing, no form filling; assembling and comments allowed.
        PDFActionManager.smethod_1().SetSecurity(doc.Security, "open", "perm", eSecurityLevel.AES_256, eEncryptLevel.Except_Metadata,
            false, true, false, true, true, false, false, true);
        doc.Save(path);

        Assert.Throws<PdfReaderException>(() => PdfReader.Open(path, "open", PdfDocumentOpenMode.Modify));
        var read = PdfReader.Open(path, "perm", PdfDocumentOpenMode.Modify);
        Assert.Equal(5, read.SecurityHandler.Elements.GetInteger("/V"));
        Assert.False(read.SecurityHandler.Elements.GetBoolean("/EncryptMetadata"));
        var back = new PdfLoadedDocument(path, "perm").Security;
        Assert.Equal(PdfPermissionsFlags.Print | PdfPermissionsFlags.AssembleDocument | PdfPermissionsFlags.EditAnnotations, back.Permissions);
        Assert.Equal(new[] { "Secret page" }, DocumentText.ReadPdfPages(path, "open"));

        // No restrictions chosen (no permission password); attachments only is written as whole-document encryption.
        foreach (var level in new[] { eSecurityLevel.RC4_128, eSecurityLevel.AES_128 })
        {
            path = OnePage("level.pdf");
            doc = new PdfLoadedDocument(path);
            PDFActionManager.smethod_1().SetSecurity(doc.Security, "open", "", level,
                level == eSecurityLevel.AES_128 ? eEncryptLevel.OnlyAttachments : eEncryptLevel.All,
                false, false, false, false, false, false, false, false);
            doc.Save(path);
            back = new PdfLoadedDocument(path, "open").Security;
            Assert.Equal(level == eSecurityLevel.RC4_128 ? PdfEncryptionAlgorithm.RC4 : PdfEncryptionAlgorithm.AES, back.Algorithm);
            Assert.Equal(PdfEncryptionKeySize.Key128Bit, back.KeySize);
            Assert.True(back.Permissions.HasFlag(PdfPermissionsFlags.FullQualityPrint | PdfPermissionsFlags.CopyContent | PdfPermissionsFlags.FillFields));
        }
    }

    [Fact]
    public void A_file_opened_with_its_user_password_keeps_its_restrictions_when_saved()
    {
        string path = OnePage("restricted.pdf");
        using (var doc = PdfReader.Open(path, PdfDocumentOpenMode.Modify))
        {
            doc.SecuritySettings.UserPassword = "user1";
            doc.SecuritySettings.OwnerPassword = "owner1";
            doc.SecuritySettings.PermitModifyDocument = false;
            doc.SecuritySettings.PermitExtractContent = false;
            doc.Save(path);
        }
        string output = Directory.CreateDirectory(Path.Combine(folder, "out")).FullName;
        var details = new cPdfDetails { filePath = path, fileName = "restricted.pdf", IsProtected = true, password = "user1" };

        Assert.True(PdfCompress.Instance.CompressPDF(details, false, eCompressLevel.Low, ref output));

        Assert.Throws<PdfReaderException>(() => PdfReader.Open(output, "user1", PdfDocumentOpenMode.Modify));
        var read = PdfReader.Open(output, "user1", PdfDocumentOpenMode.Import).SecuritySettings;
        Assert.True(read.PermitPrint);
        Assert.False(read.PermitModifyDocument);
        Assert.False(read.PermitExtractContent);
    }

    [Fact]
    public void Only_a_lower_edition_locks_the_pro_features_and_a_trial_sees_them()
    {
        try
        {
            cGlobalSettings.cRegDetails.smethod_2(false);
            Assert.True(FeaturesAccessControl.HasFeatureAccess(FeaturesAccessControl.eFeaturesInApp.Secure_DigitalSign));
            Assert.False(FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_Repair));

            cGlobalSettings.cRegDetails.smethod_0(eSubscriptionType.Standard);
            Assert.False(FeaturesAccessControl.HasFeatureAccess(FeaturesAccessControl.eFeaturesInApp.Secure_MarkRedaction_ChooseColor));
            cGlobalSettings.cRegDetails.smethod_2(true);
            Assert.True(FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Secure_BatchProcess));
        }
        finally
        {
            cGlobalSettings.cRegDetails.smethod_0(eSubscriptionType.Pro);
            cGlobalSettings.cRegDetails.smethod_2(false);
        }
    }

    // Self-signed test certificates (password "test"): one valid from 2000 to 2049, one valid only in 2000.
    private const string CurrentSigner = "MIID8QIBAzCCA7cGCSqGSIb3DQEHAaCCA6gEggOkMIIDoDCCAb8GCSqGSIb3DQEHBqCCAbAwggGsAgEAMIIBpQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQI3AFK25naH/4CAggAgIIBeN+bYGPZO0vzWKNK14G2cUwKHohHKgLcSjL1QkJYiLM7QazgOWbRhekHSQ/rSKUPYE1Sx6f0QlujmWSnLaIzN6VHiFsKj2SboAxqDhVDgYrWsv7vMXB7HBG26Ge+8opzEbTgFt5XtQK8evluH2DEYcwXb1kl2yZUJlxH9sPRpyK0uIfhH5BWUutbDVrJuGDdCPludV7MGY16skV3dOSzbkXRfPy77QVkO5cx7vzTWsc8FWC3r+29AO2dBIRlHOlWvE39eSBropbMLNIN5pi8p80wnEn7sx29TTenCtfX0reE3WeE8OUDooAmWqtYVfxJ5uBfuSuHn9DB33gG86Xpt6uV4akY9JpninJ9Um4DGcW0Fg0JDilu4UH8+lOsw6Br95Nx00pObbD82ELbZ+dvHUftTU69TIcTyy6nfVi+YDjNU3SMUZ1VjY3FR8ldWbh+oD+gJ2V6+VIzxBcXGF/ibOLRDRu4kEYwwB0bH5lHSu3NFZO/aJYPTDowggHZBgkqhkiG9w0BBwGgggHKBIIBxjCCAcIwggG+BgsqhkiG9w0BDAoBAqCCAYYwggGCMBwGCiqGSIb3DQEMAQMwDgQIbcNHyscuBE4CAggABIIBYCtILNdyLVWVkgmQJf0feXcctR9kLK59n0sMhygi7e/Y4L2oJ+4jowTDQ5C33REQ2CJ7DC2Q/R9GRxUQ5J3X/zv7eHu84Q5UHVi0Sli+ix1czsuMrw9cg+Sc3fY5awEBuqCpkfmU7n/58R5KR+dUdmKfrHriSYvlVhJKePxIm10fZwtOMRi6GThxUQZcdbmDkDhXXMe5Chp2ejZ/oGLBvnTgUy4xmfD/QmgL7ZndgD0tm+h2upbY/MN4dsXz57kHDG0EhJIbiftmRMUnj92COaAtVO5ZPC1DF9BMCGor9jrlpPwhIhQuAOCCRWqaDKLUY75KYqn+XfSFJkwC2roZlKrqiUoWgrLTAMCkPbdBFrzgQL05KyW95yu+EiJA3mJrfSXYf3CgwwplROKUiieZenPktXiTIswTUk6NeeEdP/pFv6/opMkdtP2c0ocVG6re7Y2AiTFOR6S2rSudT/EBEn4xJTAjBgkqhkiG9w0BCRUxFgQUOWJZ3rBih61U3TPW4SzcO+VQDqIwMTAhMAkGBSsOAwIaBQAEFJQrel7tw14a7zSfEhBwHaJNuZWVBAgfx8szTdm8ZwICCAA=";
    private const string ExpiredSigner = "MIID8QIBAzCCA7cGCSqGSIb3DQEHAaCCA6gEggOkMIIDoDCCAb8GCSqGSIb3DQEHBqCCAbAwggGsAgEAMIIBpQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIrHawgKudRhACAggAgIIBeBR5dpA4M1MudzgTcvZ0s01PP8GBC7ckhL5IOSbMlKxLzR/dMMv65jTjCldIIXhe8mM5ORRY6pAB9Edm6OKw1XgytcYLwcWUfGqH8gC7d5QpCRPD26ah7qLtQIQ0xQ0N9/vXQXd8IbTViHFfiduagEIrJQ7WEY36W2fqLOg2DPaYf3PkluUxbmnRscab+09aUkEgbtt6tclG+Ja3UFP9TzMGGXl6M84+R/HTyHuUgjyt+KXvYovQzCERncDBsbt2MGLST+MSZzGeu9yVaLGu5tmQdKNc6eKGW6sn9tqcFnflatsWS8eBw9I+w21I2Ae/AZ89npnRxPgZXE5PCeYQGeJongd3aPbpUN/PCqnglgeCvFAP5rARbXkDGNCJuoo+rhrhsUhWDoWXZvFAygQjgE5+k88+j6IHIeQ7uk66O7b8CNZeofdMPgv0nFeswwNNqC1//wCBBWYnfj/aliRKISaGO1Wl8Jl8Mtt+iKYxUXArsGupNOcqt3AwggHZBgkqhkiG9w0BBwGgggHKBIIBxjCCAcIwggG+BgsqhkiG9w0BDAoBAqCCAYYwggGCMBwGCiqGSIb3DQEMAQMwDgQIgGSy4vai9FsCAggABIIBYDolNFnX5n1umdLoeoeC+uAKrAmK1h2Udj7oI8DzXSiNRLCqSqN0cd8TGVOB5RsazgaFDJYO+ZH+SXx0yHxX6gXHYovSiUhxNoSbhvHJo3lfYJDsNB8Wi3/1GzUCD+v3op7RqGLSH9iCtskO3T21Gm5VimWd520pOE3YMLJU8ryTFvgEJQ8siPLEgggtE42MfE4LCRk4O76wS+3csIFdVDwhlapDqcysrHl9sjbtCHrnAgNL0rBXx1ot9I3RLDFdkARgQnqxrIl86NurAESfWI/Q8fveSiHPPBKhCqTytQsidyW9LewrjkEUnJPZIpwmcvqDJtpRR/u0Qw4ZiCsYofQl0RGW+b4tjXbVGFnOoZej3X1cvUcSvKFh/0cQyo2viXDyvjCxdd1FznUzRC/Xo3VX/uTOPGxosxpQB32FltpWbVUSRnRjCL1RmPFuimfqEn9fZZSvM09txhykd/SzRxwxJTAjBgkqhkiG9w0BCRUxFgQUFlUMEevWSch0wImx5grC4R/wUnwwMTAhMAkGBSsOAwIaBQAEFLlGH6LM5NoYziF+8n7o2ZJ28/jeBAihyXgbzN/MwgICCAA=";

    [Fact]
    public void A_signature_is_valid_at_its_signing_time_only_within_its_certificate()
    {
        foreach (string pfx in new[] { CurrentSigner, ExpiredSigner })
        {
            string path = OnePage("sign.pdf");
            var doc = new PdfLoadedDocument(path);
            var certificate = new PdfCertificate(new X509Certificate2(Convert.FromBase64String(pfx), "test"));
            var signature = new PdfSignature(doc, doc.Pages[0], certificate, "Signature");
            signature.Bounds = new System.Drawing.RectangleF(10, 10, 120, 40);
            doc.Save(path);

            var field = new PdfLoadedDocument(path).Form.Fields.OfType<PdfLoadedSignatureField>().Single();
            PdfSignatureValidationResult result = field.ValidateSignature();
            Assert.True(result.IsSignatureValid);
            Assert.Equal(pfx == CurrentSigner, result.IsValidAtSignedTime);
        }
    }

    [Fact]
    public void A_signature_drawn_before_its_box_is_placed_is_fitted_to_the_box()
    {
        // ucMain.method_91 sizes the field for its label and picture, draws them, then sets the box the user dragged.
        string path = OnePage("look.pdf");
        var doc = new PdfLoadedDocument(path);
        var signature = new PdfSignature(doc, doc.Pages[0], new PdfCertificate(new X509Certificate2(Convert.FromBase64String(CurrentSigner), "test")), "Signature");
        signature.Bounds = new System.Drawing.RectangleF(10, 10, 200, 100);
        signature.Appearance.Normal.Graphics.DrawRectangle(Syncfusion.Pdf.Graphics.PdfBrushes.Black, new System.Drawing.RectangleF(0, 0, 200, 100));
        signature.Bounds = new System.Drawing.RectangleF(10, 10, 100, 50);
        doc.Save(path);

        var widget = PdfReader.Open(path, PdfDocumentOpenMode.Import).Pages[0].Annotations[0];
        var look = widget.Elements.GetDictionary("/AP").Elements.GetDictionary("/N");
        string content = System.Text.Encoding.ASCII.GetString(look.Stream.UnfilteredValue);
        Assert.Contains("0.5 0 0 0.5 0 0 cm", content);
    }
}
