/*
 * Static helpers for the WPF visual tree that keep no shared state. One walks upward to the
 * nearest ancestor of a given type. One searches downward, depth-first, for the first TabPanel.
 * The third copies an element by writing it out as XAML text and reading that text back in.
 */
using System.CodeDom.Compiler;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using System.Windows.Controls.Primitives;

namespace MultiTabView.Controls
{
        class Helper
        {
            public static T FindAncestor<T>(DependencyObject element) where T : DependencyObject
            {
                System.Windows.DependencyObject parent;
                // The walk starts at the element's parent, so the element itself is never
                // returned, even if it is a T.
                for (parent = VisualTreeHelper.GetParent(element); parent != null; parent = VisualTreeHelper.GetParent(parent))
                {
                    if (parent is T)
                    {
                        return parent as T;
                    }
                }
                return null;
            }
            /// <summary>
            /// The search is pre-order: each child is tested, then its whole subtree is searched
            /// before the next sibling, so the first match in that order wins. A null element gives
            /// null.
            /// </summary>
            public static TabPanel FindTabPanel(DependencyObject element)
            {
                if (element != null)
                {
                    for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(element); i++)
                    {
                        System.Windows.Media.Visual visual = System.Windows.Media.VisualTreeHelper.GetChild(element, i) as System.Windows.Media.Visual;
                        if (visual != null)
                        {
                            if (visual is TabPanel)
                            {
                                return (TabPanel)visual;
                            }
                            TabPanel result = Helper.FindTabPanel(visual);
                            if (result != null)
                            {
                                return result;
                            }
                        }
                    }
                    return null;
                }
                return null;
            }
            public static object CloneElement(object source)
            {
                // The copy is a new object tree rebuilt from the serialized XAML, so only what
                // XamlWriter writes out carries over.
                string xaml = XamlWriter.Save(source);
                StringReader stream = new StringReader(xaml);
                XmlReader xmlReader = new XmlTextReader((TextReader)stream);
                return System.Windows.Markup.XamlReader.Load((XmlReader)xmlReader);
            }
        }
}
