/*
 * Holds the display and status data for one digital signature in a WPF view. This covers which
 * labels the signature appearance shows, the signer, issuer and date text, the validation results,
 * the X509 certificate, and the Syncfusion algorithm and standard settings. Each setter stores its
 * value and then raises PropertyChanged with the property's own name. No member computes anything
 * from another, so the code that fills the object must keep related values consistent, such as
 * SignValid with bValid and bInvalid, or Permission with PermissionFlags.
 */
using System;
using System.Windows;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using Syncfusion.Pdf.Security;

namespace AdvancedPDFEditor.AppClasses
{
    public class cDigitalSign : INotifyPropertyChanged
    {
        /// <summary>
        /// The seven bShow flags that begin here are independent toggles. Each starts false until a
        /// caller sets it.
        /// </summary>
        private bool _bShowLabels;
        public bool bShowLabels
        {
            get { return _bShowLabels; }
            set { _bShowLabels = value; NotifyPropertyChanged("bShowLabels"); }
        }

        private bool _bShowName;
        public bool bShowName
        {
            get { return _bShowName; }
            set { _bShowName = value; NotifyPropertyChanged("bShowName"); }
        }

        private bool _bShowIssuer;
        public bool bShowIssuer
        {
            get { return _bShowIssuer; }
            set { _bShowIssuer = value; NotifyPropertyChanged("bShowIssuer"); }
        }

        private bool _bShowLogo;
        public bool bShowLogo
        {
            get { return _bShowLogo; }
            set { _bShowLogo = value; NotifyPropertyChanged("bShowLogo"); }
        }

        private bool _bShowLocation;
        public bool bShowLocation
        {
            get { return _bShowLocation; }
            set { _bShowLocation = value; NotifyPropertyChanged("bShowLocation"); }
        }

        private bool _bShowReason;
        public bool bShowReason
        {
            get { return _bShowReason; }
            set { _bShowReason = value; NotifyPropertyChanged("bShowReason"); }
        }

        private bool _bShowSignedDate;
        public bool bShowSignedDate
        {
            get { return _bShowSignedDate; }
            set { _bShowSignedDate = value; NotifyPropertyChanged("bShowSignedDate"); }
        }

        private string _SignName;
        public string SignName
        {
            get { return _SignName; }
            set { _SignName = value; NotifyPropertyChanged("SignName"); }
        }

        private string _IssuerName;
        public string IssuerName
        {
            get { return _IssuerName; }
            set { _IssuerName = value; NotifyPropertyChanged("IssuerName"); }
        }

        /// <summary>
        /// SignedDate, ValidFrom and ValidTo are stored as already formatted text. Nothing here
        /// parses or compares them, and Expired is not derived from ValidTo.
        /// </summary>
        private string _SignedDate;
        public string SignedDate
        {
            get { return _SignedDate; }
            set { _SignedDate = value; NotifyPropertyChanged("SignedDate"); }
        }

        /// <summary>
        /// SignError holds the message text, and setting it does not change SignValid or any
        /// visibility.
        /// </summary>
        private string _SignError;
        public string SignError
        {
            get { return _SignError; }
            set { _SignError = value; NotifyPropertyChanged("SignError"); }
        }

        private string _Location;
        public string Location
        {
            get { return _Location; }
            set { _Location = value; NotifyPropertyChanged("Location"); }
        }

        private string _Reason;
        public string Reason
        {
            get { return _Reason; }
            set { _Reason = value; NotifyPropertyChanged("Reason"); }
        }

        private string _Page;
        public string Page
        {
            get { return _Page; }
            set { _Page = value; NotifyPropertyChanged("Page"); }
        }

        /// <summary>
        /// Permission is text and PermissionFlags is Syncfusion's PdfCertificationFlags enum.
        /// Setting one does not update the other.
        /// </summary>
        private string _Permission;
        public string Permission
        {
            get { return _Permission; }
            set { _Permission = value; NotifyPropertyChanged("Permission"); }
        }

        private PdfCertificationFlags _PermissionFlags;
        public PdfCertificationFlags PermissionFlags
        {
            get { return _PermissionFlags; }
            set { _PermissionFlags = value; NotifyPropertyChanged("PermissionFlags"); }
        }

        /// <summary>
        /// PageIndex is numeric and Page is text, and the two are set separately.
        /// </summary>
        private int _PageIndex;
        public int PageIndex
        {
            get { return _PageIndex; }
            set { _PageIndex = value; NotifyPropertyChanged("PageIndex"); }
        }

        private string _ValidFrom;
        public string ValidFrom
        {
            get { return _ValidFrom; }
            set { _ValidFrom = value; NotifyPropertyChanged("ValidFrom"); }
        }

        private string _ValidTo;
        public string ValidTo
        {
            get { return _ValidTo; }
            set { _ValidTo = value; NotifyPropertyChanged("ValidTo"); }
        }

        /// <summary>
        /// The explicit false matches the default for bool. Expired, LTvEnabled, TimestampEnabled
        /// and BorderEnabled all start false.
        /// </summary>
        private Boolean _Expired = false;
        public Boolean Expired
        {
            get { return _Expired; }
            set { _Expired = value; NotifyPropertyChanged("Expired"); }
        }

        private Boolean _LTvEnabled = false;
        public Boolean LTvEnabled
        {
            get { return _LTvEnabled; }
            set { _LTvEnabled = value; NotifyPropertyChanged("LTvEnabled"); }
        }

        private Boolean _TimestampEnabled = false;
        public Boolean TimestampEnabled
        {
            get { return _TimestampEnabled; }
            set { _TimestampEnabled = value; NotifyPropertyChanged("TimestampEnabled"); }
        }

        private Boolean _BorderEnabled = false;
        public Boolean BorderEnabled
        {
            get { return _BorderEnabled; }
            set { _BorderEnabled = value; NotifyPropertyChanged("BorderEnabled"); }
        }

        /// <summary>
        /// Visibility.Visible is the enum's zero value, so bInvalid and bValid both start Visible
        /// until a caller sets them. Neither is derived from SignValid.
        /// </summary>
        private Visibility _bInvalid;
        public Visibility bInvalid
        {
            get { return _bInvalid; }
            set { _bInvalid = value; NotifyPropertyChanged("bInvalid"); }
        }

        private Visibility _bValid;
        public Visibility bValid
        {
            get { return _bValid; }
            set { _bValid = value; NotifyPropertyChanged("bValid"); }
        }

        /// <summary>
        /// SignValid and DocumentEdited are separate flags that start false. DocumentEdited does
        /// not reset SignValid.
        /// </summary>
        private Boolean _SignValid = false;
        public Boolean SignValid
        {
            get { return _SignValid; }
            set { _SignValid = value; NotifyPropertyChanged("SignValid"); }
        }

        private Boolean _DocumentEdited = false;
        public Boolean DocumentEdited
        {
            get { return _DocumentEdited; }
            set { _DocumentEdited = value; NotifyPropertyChanged("DocumentEdited"); }
        }

        /// <summary>
        /// CertVerificationStatus is kept apart from SignValid, so one can change without the
        /// other.
        /// </summary>
        private SignatureStatus _CertVerificationStatus;
        public SignatureStatus CertVerificationStatus
        {
            get { return _CertVerificationStatus; }
            set { _CertVerificationStatus = value; NotifyPropertyChanged("CertVerificationStatus"); }
        }

        private Visibility _headerVisibilty;
        public Visibility EnablePageHeader
        {
            get { return _headerVisibilty; }
            set { _headerVisibilty = value; NotifyPropertyChanged("EnablePageHeader"); }
        }

        /// <summary>
        /// Stores the certificate reference it is given. This class does not dispose it or read
        /// anything from it.
        /// </summary>
        private X509Certificate2 _Certificate;
        public X509Certificate2 Certificate
        {
            get { return _Certificate; }
            set { _Certificate = value; NotifyPropertyChanged("Certificate"); }
        }

        /// <summary>
        /// SignatureAlgorithm is free text, while DigestAlgorithm and CryptographicStandard use
        /// Syncfusion enums. Those two start at their zero members until set.
        /// </summary>
        private string _SignatureAlgorithm;
        public string SignatureAlgorithm
        {
            get { return _SignatureAlgorithm; }
            set { _SignatureAlgorithm = value; NotifyPropertyChanged("SignatureAlgorithm"); }
        }

        private DigestAlgorithm _DigestAlgorithm;
        public DigestAlgorithm DigestAlgorithm
        {
            get { return _DigestAlgorithm; }
            set { _DigestAlgorithm = value; NotifyPropertyChanged("DigestAlgorithm"); }
        }

        private CryptographicStandard _CryptographicStandard;
        public CryptographicStandard CryptographicStandard
        {
            get { return _CryptographicStandard; }
            set { _CryptographicStandard = value; NotifyPropertyChanged("CryptographicStandard"); }
        }
        /// <summary>
        /// Version is text, and nothing here checks or parses it.
        /// </summary>
        private string _Version;
        public string Version
        {
            get { return _Version; }
            set { _Version = value; NotifyPropertyChanged("Version"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when at least one handler is attached. Assigning an unchanged
        /// value still raises it.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
