// The maker's update library (namespace ccUpdate.AppClasses), written from what cUpdator reads:
// one downloadable update as the update INI describes it.
namespace ccUpdate.AppClasses
{
    public class cUpdateDetails
    {
        private string fileName;
        private string url;
        private string filePath;
        private int size;
        private int downloadedSize;
        private int updateCategory;
        private int updateType;
        private int openBrowser;
        private string hash;
        private int version;
        private int isMandatory;

        /// <summary>File name of the download.</summary>
        public string method_0() { return fileName; }
        public void method_1(string value) { fileName = value; }

        /// <summary>Download url (program_url / url).</summary>
        public string method_2() { return url; }
        public void method_3(string value) { url = value; }

        /// <summary>Local path of the download.</summary>
        public string method_4() { return filePath; }
        public void SetFilePath(string value) { filePath = value; }

        /// <summary>Size in bytes (program_size / size).</summary>
        public int method_5() { return size; }
        public void method_6(int value) { size = value; }

        /// <summary>Bytes downloaded.</summary>
        public int method_7() { return downloadedSize; }
        public void method_8(int value) { downloadedSize = value; }

        /// <summary>Update category.</summary>
        public void method_10(int value) { updateCategory = value; }

        /// <summary>Update type (2 application, 3 data).</summary>
        public int method_11() { return updateType; }
        public void method_12(int value) { updateType = value; }

        /// <summary>1: open the url in the browser instead of downloading (open_browser).</summary>
        public int method_13() { return openBrowser; }
        public void method_14(int value) { openBrowser = value; }

        /// <summary>Hash of the file (hash).</summary>
        public string method_15() { return hash; }
        public void method_16(string value) { hash = value; }

        /// <summary>Version number (version).</summary>
        public void method_18(int value) { version = value; }

        /// <summary>1: the update is mandatory (is_mandatory).</summary>
        public int method_19() { return isMandatory; }
        public void method_20(int value) { isMandatory = value; }
    }
}
