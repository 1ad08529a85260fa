/*
 * Declares download modes, bookmark actions and reasons, and page-range processes; both bookmark
 * enums number Add 0 and Edit 1 implicitly.
 */
namespace AdvancedPDFEditor
{
    public enum eDownloadType
    {
        Download = 0,
        DownloadNInstall = 1
    }
   
    public enum eBookmarkAction
    {
        Add,
        Edit,
        Close
    }

    public enum eBookmarkReason
    {
        Add,
        Edit
    }

    public enum eCustomPageRangeProcess
    {
        Split = 0,Extract = 1,Remove = 2, Duplicate = 3, RemoveWatermark = 4, Crop = 5, ExportImages = 6
    }
}
