/*
 * Represents one PDF row in a WPF list, mainly for batch conversion. It holds the file's identity
 * and paths, sizes, password, page range, visibility, protection and repair flags, error text,
 * batch status and progress. Each setter stores its value and then raises PropertyChanged with the
 * exact property name, including lower-case names such as fileName, size and pagecount, so binding
 * paths must match that case. No member checks or derives another, so the code that fills a row
 * keeps the values consistent.
 */
using System.ComponentModel;
using System.Windows;

namespace AdvancedPDFEditor.AppClasses
{
    public class cPdfDetails : INotifyPropertyChanged
    {
        /// <summary>
        /// Id is a plain number, and nothing here checks it for uniqueness.
        /// </summary>
        private int _Id;
        public int Id
        {
            get { return _Id; }
            set { _Id = value; NotifyPropertyChanged("Id"); }
        }

        private string _fileName;
        public string fileName
        {
            get { return _fileName; }
            set { _fileName = value; NotifyPropertyChanged("fileName"); }
        }

        /// <summary>
        /// filePath and folderPath are set separately, and folderPath is not derived from filePath.
        /// </summary>
        private string _filePath;
        public string filePath
        {
            get { return _filePath; }
            set { _filePath = value; NotifyPropertyChanged("filePath"); }
        }

        private string _folderPath;
        public string folderPath
        {
            get { return _folderPath; }
            set { _folderPath = value; NotifyPropertyChanged("folderPath"); }
        }

        // Output file save path
        private string _Outpath;
        public string outPath
        {
            get { return _Outpath; }
            set { _Outpath = value; NotifyPropertyChanged("outPath"); }
        }

        // get the File size
        private long _fileSizeOnDisk;
        /// <summary>
        /// SizeOnDisk is numeric, while size holds display text, and setting one does not update
        /// the other.
        /// </summary>
        public long SizeOnDisk
        {
            get { return _fileSizeOnDisk; }
            set { _fileSizeOnDisk = value; NotifyPropertyChanged("SizeOnDisk"); }
        }

        private string _fileSize;
        public string size
        {
            get { return _fileSize; }
            set { _fileSize = value; NotifyPropertyChanged("size"); }
        }

        /// <summary>
        /// The password is kept as a plain string. The raised event carries only the name
        /// "password", not the value.
        /// </summary>
        private string _Password;
        public string password
        {
            get { return _Password; }
            set { _Password = value; NotifyPropertyChanged("password"); }
        }

        private int _Pagecount;
        public int pagecount
        {
            get { return _Pagecount; }
            set { _Pagecount = value; NotifyPropertyChanged("pagecount"); }
        }

        /// <summary>
        /// startPage and endPage are strings, not checked against pagecount or each other. For
        /// example, start "5" and end "3" on a 2-page file are stored unchanged, and readers must
        /// parse and validate them.
        /// </summary>
        private string _StartPage;
        public string startPage
        {
            get { return _StartPage; }
            set { _StartPage = value; NotifyPropertyChanged("startPage"); }
        }

        private string _EndPage;
        public string endPage
        {
            get { return _EndPage; }
            set { _EndPage = value; NotifyPropertyChanged("endPage"); }
        }

        /// <summary>
        /// Both Visibility members start Visible, the enum's zero value, until set.
        /// </summary>
        private Visibility _bVisible;
        public Visibility bVisible
        {
            get { return _bVisible; }
            set { _bVisible = value; NotifyPropertyChanged("bVisible"); }
        }

        private Visibility _Protect;
        public Visibility bProtect
        {
            get { return _Protect; }
            set { _Protect = value; NotifyPropertyChanged("bProtect"); }
        }

        /// <summary>
        /// bEditable, IsProtected, IsCorrupted and IsRepaired are independent and start false.
        /// Setting IsRepaired does not clear IsCorrupted.
        /// </summary>
        private bool _Editable;
        public bool bEditable
        {
            get { return _Editable; }
            set { _Editable = value; NotifyPropertyChanged("bEditable"); }
        }

        // To indicate whether the file is Protected or not
        private bool _bProtected;
        public bool IsProtected
        {
            get { return _bProtected; }
            set { _bProtected = value; NotifyPropertyChanged("IsProtected"); }
        }

        // To indicate whether the file is Corrupted or not
        private bool _bCorrupted;
        public bool IsCorrupted
        {
            get { return _bCorrupted; }
            set { _bCorrupted = value; NotifyPropertyChanged("IsCorrupted"); }
        }

        // To indicate whether the file is Repaired or not
        private bool _bRepaired;
        public bool IsRepaired
        {
            get { return _bRepaired; }
            set { _bRepaired = value; NotifyPropertyChanged("IsRepaired"); }
        }

        // To indicate Error Message if any in batch conversion
        private string _ErrorMsg;
        public string ErrorMsg
        {
            get { return _ErrorMsg; }
            set { _ErrorMsg = value; NotifyPropertyChanged("ErrorMsg"); }
        }

        // To Hide processed rows in batch conversion screen
        private bool _bHide;
        public bool bHideRow
        {
            get { return _bHide; }
            set { _bHide = value; NotifyPropertyChanged("bHideRow"); }
        }

        /// <summary>
        /// ProcessStatus and CurrentProcess start at their enum members with value zero until
        /// assigned.
        /// </summary>
        private eBatchDataProcessStatus _ProcessStatus;
        public eBatchDataProcessStatus ProcessStatus
        {
            get { return _ProcessStatus; }
            set { _ProcessStatus = value; NotifyPropertyChanged("ProcessStatus"); }
        }

        private eBatchProcess _CurrentProcess;
        public eBatchProcess CurrentProcess
        {
            get { return _CurrentProcess; }
            set { _CurrentProcess = value; NotifyPropertyChanged("CurrentProcess"); }
        }

        /// <summary>
        /// ProgressValue is not clamped, so any int is stored and raised.
        /// </summary>
        private int _ProgressValue;
        public int ProgressValue
        {
            get { return _ProgressValue; }
            set { _ProgressValue = value; NotifyPropertyChanged("ProgressValue"); }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. Equal values still raise it.
        /// </summary>
        void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(info));
        }
    }
}
