#region NameSpaces

using System.Collections.Generic;

#endregion

namespace AdvancedPDFEditor.HelperClasses
{
    /// <summary>
    ///     TreeViewItem bind class
    /// </summary>
    public class TreeViewItemBind
    {
        /// <summary>
        ///     Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        ///     List of Supported Dataset
        /// </summary>
        public List<string> SupportedDataset { get; set; }
    } //end TreeViewItemBind
}
