/*
 * Carries plain string values for a finished operation: output file, input path, output folder,
 * message, repaired PDF path and source path.
 */
namespace AdvancedPDFEditor.AppClasses
{
    class FinishProcessInfo
    {
        public string OutPutFile { get; set; }
        public string InputPath { get; set; }
        public string OutputFolder { get; set; }
        public string Message { get; set; }
        public string RepairedPdfFilePath { get; set; }
        public string SourceFilePath { get; set; }
    }
}
