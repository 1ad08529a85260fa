namespace AdvancedPDFEditor
{
    // One row of the CSV the batch protect/unprotect windows export (columns in this order).
    public class cExportPdfRecord
    {
        public string FileName { get; set; }

        public string FolderPath { get; set; }

        public bool IsProtected { get; set; }

        public int PageCount { get; set; }

        public string FileSize { get; set; }

        public long SizeOnDisk { get; set; }

        public eBatchDataProcessStatus ProcessStatus { get; set; }
    }
}
