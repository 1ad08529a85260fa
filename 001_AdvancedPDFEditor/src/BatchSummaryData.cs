/*
 * BatchSummaryData carries the results of one batch run: per-outcome file counts, the output
 * location, whether the run was cancelled, and the conversion action used. It is a plain holder
 * with no logic. No setter checks its value, so nothing keeps the counts consistent with one
 * another or with TotalFiles. The code that fills it must keep them in step.
 */
namespace AdvancedPDFEditor
{
    public class BatchSummaryData
    {
        private int totalFiles;

        private int successfulFiles;

        private int failedFiles;

        private int skippedFiles;

        private int protectedFiles;

        private string outputPath;

        /// <summary>
        /// Stored separately from the counters, so setting it leaves whatever counts were recorded
        /// before the run stopped.
        /// </summary>
        private bool isCancelled;

        private eActionConvert actionConvert;

        public int TotalFiles
        {
            get { return this.totalFiles; }
            set { this.totalFiles = value; }
        }

        public int SuccessfulFiles
        {
            get { return this.successfulFiles; }
            set { this.successfulFiles = value; }
        }

        public int FailedFiles
        {
            get { return this.failedFiles; }
            set { this.failedFiles = value; }
        }

        public int SkippedFiles
        {
            get { return this.skippedFiles; }
            set { this.skippedFiles = value; }
        }

        public int ProtectedFiles
        {
            get { return this.protectedFiles; }
            set { this.protectedFiles = value; }
        }

        public string OutputPath
        {
            get { return this.outputPath; }
            set { this.outputPath = value; }
        }

        public bool IsCancelled
        {
            get { return this.isCancelled; }
            set { this.isCancelled = value; }
        }

        public eActionConvert ActionConvert
        {
            get { return this.actionConvert; }
            set { this.actionConvert = value; }
        }

        // The results were written beside the source files (no output folder chosen).
        public bool OutputSourceFolder { get; set; }
    }
}
