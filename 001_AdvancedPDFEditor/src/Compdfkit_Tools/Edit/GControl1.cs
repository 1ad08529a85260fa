// The content editor's edit tool control (ucSingleThumbNailView.editToolControl), own code of the program: its
// callers only create it, so it is an empty control. The namespaces below are named by ucSingleThumbNailView's
// using directives only.
using System.Windows.Controls;

namespace Compdfkit_Tools.Edit
{
    public class GControl1 : UserControl
    {
    }
}

namespace Compdfkit_Tools.ContentEditor { }

namespace Compdfkit_Tools.EditOperationHelper { }
