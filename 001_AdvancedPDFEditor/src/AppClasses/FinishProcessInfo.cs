namespace AdvancedPDFEditor.AppClasses
{
    class FinishProcessInfo
    {
        public string OutPutFile { get; set; }
        public string InputPath { get; set; }
        public string OutputFolder { get; set; }
    }
}
