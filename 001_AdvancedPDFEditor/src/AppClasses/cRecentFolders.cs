/*
 * Holds one recent-folder entry: an id, the folder path and an active flag.
 */
namespace AdvancedPDFEditor.AppClasses
{
    public class cRecentFolders
    {
        public int Id { get; set; }
        public string folderpath { get; set; }
        public bool bIsActive { get; set; }
    }
}
