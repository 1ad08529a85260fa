/*
 * Stores a group name and a group code in private fields, reachable only through private
 * properties.
 */
namespace AdvancedPDFEditor
{
    class FileExtensionsGroup
    {
        private string _groupName;
        private string _groupCode;
        private string GroupName { get => _groupName; set => _groupName = value; }
        private string GroupCode { get => _groupCode; set => _groupCode = value; }
    }
}
