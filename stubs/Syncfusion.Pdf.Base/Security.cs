// Stand-in for Syncfusion.Pdf.Security (Syncfusion.Pdf.Base). PdfSecurity: passwords, permissions, key size and
// algorithm applied through PDFsharp 6.2.4's standard security handler when the document is saved.
// Signing: PDFsharp's DigitalSignatureHandler writes the signature field when the document is saved; the CMS
// signature comes from the ComputeHash handlers when the caller has any (external signing), otherwise from
// System.Security's SignedCms with the certificate. The appearance is the recorded drawing of Appearance.Normal.
// Certification level (DocumentPermissions) and LTV are kept as values only. Reading a signed field and checking its
// CMS signature over /ByteRange use SignedCms.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Threading.Tasks;
using PdfSharp.Drawing;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.Signatures;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using PS = PdfSharp.Pdf;

namespace Syncfusion.Pdf.Security
{
    [Flags]
    public enum PdfPermissionsFlags
    {
        Default = 0,
        Print = 4,
        EditContent = 8,
        CopyContent = 16,
        EditAnnotations = 32,
        FillFields = 256,
        AccessibilityCopyContent = 512,
        AssembleDocument = 1024,
        FullQualityPrint = 2048
    }

    public enum PdfEncryptionAlgorithm { RC4, AES }
    public enum PdfEncryptionKeySize { Key40Bit, Key128Bit, Key256Bit, Key256BitRevision6 }
    public enum PdfEncryptionOptions { EncryptAllContents, EncryptAllContentsExceptMetadata, EncryptOnlyAttachments }

    public class PdfSecurity
    {
        readonly PdfDocumentBase doc;
        string user = "", owner = "";
        PdfPermissionsFlags permissions;
        bool changed;

        internal PdfSecurity(PdfDocumentBase doc) { this.doc = doc; }

        public string UserPassword { get => user; set { user = value ?? ""; changed = true; } }
        public string OwnerPassword { get => owner; set { owner = value ?? ""; changed = true; } }
        public PdfPermissionsFlags Permissions { get => permissions; set { permissions = value; changed = true; } }
        public PdfEncryptionAlgorithm Algorithm { get; set; } = PdfEncryptionAlgorithm.RC4;
        public PdfEncryptionKeySize KeySize { get; set; } = PdfEncryptionKeySize.Key128Bit;
        public PdfEncryptionOptions EncryptionOptions { get; set; }

        /// <summary>Removes the passwords: the document is saved unencrypted.</summary>
        public void ClearPassword() { user = ""; owner = ""; permissions = PdfPermissionsFlags.Default; changed = true; }

        /// <summary>Password to reopen the saved bytes with.</summary>
        internal string ReopenPassword => !string.IsNullOrEmpty(owner) ? owner : !string.IsNullOrEmpty(user) ? user : null;

        /// <summary>A loaded encrypted document stays encrypted on save: PDFsharp would write it in clear, so the
        /// password it was opened with becomes both passwords, with the file's algorithm and permissions. Opened with
        /// the user password only (userOnly), that stays the user password and the owner password is a new one of its
        /// own, so the permissions still bind whoever opens the saved file with the user password.</summary>
        internal void KeepEncryption(string password, PS.PdfDocument loadedDoc, bool userOnly = false)
        {
            user = password;
            owner = userOnly ? Guid.NewGuid().ToString("N") : password;
            var loaded = loadedDoc.SecurityHandler;
            SetFrom(loadedDoc.SecuritySettings);
            {
                int v = loaded.Elements.GetInteger("/V");
                int length = loaded.Elements.GetInteger("/Length");
                string cfm = loaded.Elements.GetDictionary("/CF")?.Elements.GetDictionary("/StdCF")?.Elements.GetName("/CFM");
                KeySize = v == 5 ? PdfEncryptionKeySize.Key256Bit : v == 1 || (length > 0 && length <= 40) ? PdfEncryptionKeySize.Key40Bit : PdfEncryptionKeySize.Key128Bit;
                Algorithm = v == 5 || cfm == "/AESV2" ? PdfEncryptionAlgorithm.AES : PdfEncryptionAlgorithm.RC4;
            }
            changed = true;
        }

        internal void SetFrom(PdfSharp.Pdf.Security.PdfSecuritySettings s)
        {
            PdfPermissionsFlags p = 0;
            if (s.PermitPrint) p |= PdfPermissionsFlags.Print;
            if (s.PermitModifyDocument) p |= PdfPermissionsFlags.EditContent;
            if (s.PermitExtractContent) p |= PdfPermissionsFlags.CopyContent | PdfPermissionsFlags.AccessibilityCopyContent;
            if (s.PermitAnnotations) p |= PdfPermissionsFlags.EditAnnotations;
            if (s.PermitFormsFill) p |= PdfPermissionsFlags.FillFields;
            if (s.PermitAssembleDocument) p |= PdfPermissionsFlags.AssembleDocument;
            if (s.PermitFullQualityPrint) p |= PdfPermissionsFlags.FullQualityPrint;
            permissions = p;
        }

        /// <summary>Hands the settings to PDFsharp before a save (only when the caller changed them).</summary>
        internal void Apply()
        {
            if (!changed) return;
            var s = doc.Inner.SecuritySettings;
            var handler = doc.Inner.SecurityHandler;
            if (string.IsNullOrEmpty(user) && string.IsNullOrEmpty(owner))
            {
                if (s.IsEncrypted || handler != null) handler.SetEncryptionToNoneAndResetPasswords();
                return;
            }
            if (KeySize == PdfEncryptionKeySize.Key40Bit) handler.SetEncryptionToV1();
            else if (KeySize == PdfEncryptionKeySize.Key256Bit || KeySize == PdfEncryptionKeySize.Key256BitRevision6) handler.SetEncryptionToV5(EncryptionOptions != PdfEncryptionOptions.EncryptAllContentsExceptMetadata);
            else if (Algorithm == PdfEncryptionAlgorithm.AES) handler.SetEncryptionToV4UsingAES(EncryptionOptions != PdfEncryptionOptions.EncryptAllContentsExceptMetadata);
            else handler.SetEncryptionToV2With128Bits();
            // EncryptOnlyAttachments: PDFsharp 6.2.4 has its embedded-files-only encryption shut off (it throws), so
            // the whole document is encrypted.
            s.UserPassword = user;
            s.OwnerPassword = string.IsNullOrEmpty(owner) ? user : owner;
            s.PermitPrint = (permissions & PdfPermissionsFlags.Print) != 0;
            s.PermitModifyDocument = (permissions & PdfPermissionsFlags.EditContent) != 0;
            s.PermitExtractContent = (permissions & PdfPermissionsFlags.CopyContent) != 0;
            s.PermitAnnotations = (permissions & PdfPermissionsFlags.EditAnnotations) != 0;
            s.PermitFormsFill = (permissions & PdfPermissionsFlags.FillFields) != 0;
            s.PermitAssembleDocument = (permissions & PdfPermissionsFlags.AssembleDocument) != 0;
            s.PermitFullQualityPrint = (permissions & PdfPermissionsFlags.FullQualityPrint) != 0;
        }
    }

    public class PdfCertificate
    {
        public PdfCertificate(X509Certificate2 certificate) { X509 = certificate; }
        internal X509Certificate2 X509 { get; }
        public string IssuerName => X509?.GetNameInfo(X509NameType.SimpleName, true) ?? "";
        public string SubjectName => X509?.GetNameInfo(X509NameType.SimpleName, false) ?? "";
        public DateTime ValidTo => X509?.NotAfter ?? DateTime.MinValue;
        public DateTime ValidFrom => X509?.NotBefore ?? DateTime.MinValue;
        public int Version => X509?.Version ?? 0;
        public byte[] SerialNumber => X509?.GetSerialNumber();
    }

    [Flags]
    public enum PdfCertificationFlags { ForbidChanges = 1, AllowFormFill = 2, AllowComments = 3, NoChanges = 1, ForbidEdit = 1, NoChangesAllowed = 1 }
    public enum DigestAlgorithm { SHA1, SHA256, SHA384, SHA512, RIPEMD160 }
    public enum CryptographicStandard { CMS, CADES }
    public enum SignatureStatus { None, Valid, Invalid, Unknown }

    public class PdfSignatureSettings
    {
        public DigestAlgorithm DigestAlgorithm { get; set; } = DigestAlgorithm.SHA256;
        public CryptographicStandard CryptographicStandard { get; set; }
    }

    public class PdfSignatureEventArgs : EventArgs
    {
        public PdfSignatureEventArgs(byte[] data) { Data = data; }
        public byte[] Data { get; }
        public byte[] SignedData { get; set; }
    }

    public delegate void PdfSignatureEventHandler(object sender, PdfSignatureEventArgs ars);

    /// <summary>A signature field with its visible appearance, written when the document is saved (PDFsharp); its CMS
    /// signature comes from the ComputeHash handlers, or else is made with SignedCms from the certificate.</summary>
    public class PdfSignature
    {
        readonly PdfAppearance appearance;
        RectangleF bounds;

        internal PdfSignature() { appearance = new PdfAppearance(new SizeF(1, 1)); }

        public PdfSignature(PdfDocumentBase document, PdfPageBase page, PdfCertificate certificate, string signatureName)
        {
            Certificate = certificate;
            SignedName = signatureName;
            appearance = null;
            Page = page;
            Document = document;
            document?.beforeSave.Add(WriteField);
        }

        internal PdfDocumentBase Document { get; }
        internal PdfPageBase Page { get; }
        PdfAppearance app;

        public PdfAppearance Appearance => appearance ?? app ?? (app = new PdfAppearance(bounds.Size.IsEmpty ? new SizeF(200, 50) : bounds.Size));
        public RectangleF Bounds { get => bounds; set { bounds = value; if (app == null) app = new PdfAppearance(value.Size); } }
        public PdfCertificate Certificate { get; internal set; }
        public string Reason { get; set; }
        public string LocationInfo { get; set; }
        public string ContactInfo { get; set; }
        public string SignedName { get; set; }
        public DateTime SignedDate { get; internal set; } = DateTime.Now;
        public PdfCertificationFlags DocumentPermissions { get; set; }
        public bool Certificated { get; set; }
        public bool EnableLtv { get; set; }
        public bool EnableValidationAppearance { get; set; }
        public PdfSignatureSettings Settings { get; } = new PdfSignatureSettings();
        public event PdfSignatureEventHandler ComputeHash;

        /// <summary>Registers PDFsharp's signature handler on the document, just before it is saved.</summary>
        void WriteField()
        {
            if (Document == null || Page == null) return;
            float h = Page.Size.Height;
            var options = new DigitalSignatureOptions
            {
                Reason = Reason ?? "",
                Location = LocationInfo ?? "",
                ContactInfo = ContactInfo ?? "",
                PageIndex = Page.Index,
                Rectangle = new XRect(bounds.X, h - bounds.Bottom, bounds.Width, bounds.Height),
                AppearanceHandler = new Look(this),
            };
            DigitalSignatureHandler.ForDocument(Document.Inner, new Signer(this), options);
        }

        class Look : IAnnotationAppearanceHandler
        {
            readonly PdfSignature sig;
            public Look(PdfSignature sig) { this.sig = sig; }
            /// <summary>As a viewer fits an appearance to its annotation: the drawing, made at the appearance's size,
            /// is scaled to the field's rectangle (Bounds may be set again after it was drawn).</summary>
            public void DrawAppearance(XGraphics gfx, XRect rect)
            {
                SizeF size = sig.Appearance.Normal.Size;
                if (size.Width > 0 && size.Height > 0)
                    gfx.ScaleTransform(rect.Width / size.Width, rect.Height / size.Height);
                sig.Appearance.Normal.Graphics.Replay(gfx);
            }
        }

        class Signer : IDigitalSigner
        {
            readonly PdfSignature sig;
            public Signer(PdfSignature sig) { this.sig = sig; }
            public string CertificateName => sig.Certificate?.SubjectName ?? sig.SignedName ?? "";
            public Task<int> GetSignatureSizeAsync() => Task.FromResult(16384);

            public Task<byte[]> GetSignatureAsync(Stream stream)
            {
                var ms = new MemoryStream();
                var buf = new byte[81920];
                int n;
                stream.Position = 0;
                while ((n = stream.Read(buf, 0, buf.Length)) > 0) ms.Write(buf, 0, n);
                byte[] data = ms.ToArray();
                if (sig.ComputeHash != null)
                {
                    var e = new PdfSignatureEventArgs(data);
                    sig.ComputeHash(sig, e);
                    return Task.FromResult(e.SignedData ?? new byte[0]);
                }
                if (sig.Certificate?.X509 == null) return Task.FromResult(new byte[0]);
                var cms = new SignedCms(new ContentInfo(data), true);
                var signer = new CmsSigner(sig.Certificate.X509);
                signer.DigestAlgorithm = new System.Security.Cryptography.Oid(sig.Settings.DigestAlgorithm == DigestAlgorithm.SHA1 ? "1.3.14.3.2.26" : sig.Settings.DigestAlgorithm == DigestAlgorithm.SHA512 ? "2.16.840.1.101.3.4.2.3" : sig.Settings.DigestAlgorithm == DigestAlgorithm.SHA384 ? "2.16.840.1.101.3.4.2.2" : "2.16.840.1.101.3.4.2.1");
                cms.ComputeSignature(signer);
                return Task.FromResult(cms.Encode());
            }
        }

        internal static PdfSignature FromLoaded(PS.PdfDictionary v, PdfLoadedDocument doc)
        {
            var s = new PdfSignature
            {
                Reason = v.Elements.GetString("/Reason"),
                LocationInfo = v.Elements.GetString("/Location"),
                ContactInfo = v.Elements.GetString("/ContactInfo"),
                SignedName = v.Elements.GetString("/Name"),
            };
            string m = v.Elements.GetString("/M");
            if (!string.IsNullOrEmpty(m))
            {
                m = m.StartsWith("D:") ? m.Substring(2) : m;
                if (m.Length >= 14 && DateTime.TryParseExact(m.Substring(0, 14), "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt)) s.SignedDate = dt;
            }
            try
            {
                var cms = new SignedCms();
                cms.Decode(SignatureBytes(v));
                var cert = cms.SignerInfos.Count > 0 ? cms.SignerInfos[0].Certificate : cms.Certificates.Cast<X509Certificate2>().FirstOrDefault();
                if (cert != null) s.Certificate = new PdfCertificate(cert);
            }
            catch (Exception) { }
            return s;
        }

        internal static byte[] SignatureBytes(PS.PdfDictionary v)
        {
            var item = v.Elements["/Contents"];
            if (item is PdfSharp.Pdf.Advanced.PdfReference r) item = r.Value;
            var str = item as PS.PdfString;
            byte[] raw = str == null ? new byte[0] : System.Text.Encoding.GetEncoding(28591).GetBytes(str.Value);
            // /Contents is the DER blob padded with zeros to its reserved size: keep the outer SEQUENCE's own length
            // (the blob itself may end in a zero byte).
            int end = raw.Length;
            if (raw.Length > 1 && raw[0] == 0x30)
            {
                int head = 2, len = raw[1];
                if (len >= 0x80)
                {
                    int n = len & 0x7f;
                    len = 0;
                    while (n-- > 0 && head < raw.Length) len = (len << 8) | raw[head++];
                }
                end = Math.Min(raw.Length, head + len);
            }
            return raw.Take(end).ToArray();
        }
    }

    /// <summary>Checks the CMS signature over the signed byte ranges of the current document (SignedCms).</summary>
    public class PdfSignatureValidationResult
    {
        public bool IsSignatureValid { get; internal set; }
        public bool IsValidAtSignedTime { get; internal set; }
        public bool IsValidAtCurrentTime { get; internal set; }
        public bool IsDocumentModified { get; internal set; }
        public SignatureStatus SignatureStatus { get; internal set; }
        public string SignatureAlgorithm { get; internal set; } = "";
        public DigestAlgorithm DigestAlgorithm { get; internal set; }
        public CryptographicStandard CryptographicStandard { get; internal set; }
        public X509Certificate2Collection Certificates { get; } = new X509Certificate2Collection();
        public LtvVerificationInfo LtvVerificationInfo { get; } = new LtvVerificationInfo();
        public List<PdfSignatureValidationException> SignatureValidationErrors { get; } = new List<PdfSignatureValidationException>();

        internal static PdfSignatureValidationResult Validate(PS.PdfDictionary v, PdfLoadedDocument doc)
        {
            var r = new PdfSignatureValidationResult();
            try
            {
                byte[] file = doc.CurrentBytes();
                var range = v.Elements.GetArray("/ByteRange");
                var signed = new List<byte>();
                long covered = 0;
                for (int i = 0; i + 1 < range.Elements.Count; i += 2)
                {
                    int start = range.Elements.GetInteger(i), len = range.Elements.GetInteger(i + 1);
                    signed.AddRange(file.Skip(start).Take(len));
                    covered = Math.Max(covered, start + len);
                }
                var cms = new SignedCms(new ContentInfo(signed.ToArray()), true);
                cms.Decode(PdfSignature.SignatureBytes(v));
                foreach (var c in cms.Certificates) r.Certificates.Add(c);
                var info = cms.SignerInfos[0];
                r.SignatureAlgorithm = info.SignatureAlgorithm?.FriendlyName ?? "RSA";
                string dig = info.DigestAlgorithm.FriendlyName ?? "";
                r.DigestAlgorithm = dig.Contains("512") ? DigestAlgorithm.SHA512 : dig.Contains("384") ? DigestAlgorithm.SHA384 : dig.Contains("256") ? DigestAlgorithm.SHA256 : DigestAlgorithm.SHA1;
                r.IsDocumentModified = covered < file.Length;
                cms.CheckSignature(true);
                r.IsSignatureValid = true;
                var cert = info.Certificate;
                r.IsValidAtCurrentTime = cert != null && DateTime.Now >= cert.NotBefore && DateTime.Now <= cert.NotAfter;
                DateTime signedAt = PdfSignature.FromLoaded(v, doc).SignedDate;
                r.IsValidAtSignedTime = cert != null && signedAt >= cert.NotBefore && signedAt <= cert.NotAfter;
                r.SignatureStatus = r.IsSignatureValid && !r.IsDocumentModified ? SignatureStatus.Valid : SignatureStatus.Invalid;
            }
            catch (Exception ex)
            {
                r.SignatureStatus = SignatureStatus.Invalid;
                r.SignatureValidationErrors.Add(new PdfSignatureValidationException(ex.Message));
            }
            return r;
        }
    }

    public class LtvVerificationInfo
    {
        public bool IsLtvEnabled { get; internal set; }
    }

    public class PdfSignatureValidationException : PdfException
    {
        public PdfSignatureValidationException(string message) : base(message) { }
    }
}
