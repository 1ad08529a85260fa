/*
 * Per-page buttons on the thumbnail view remove a page or rotate it either way, and all three
 * handlers follow the same gate. Unless the main window's method_47 returns true, each consults
 * the control returned by smethod_126, may call App.smethod_2 and stop early, then reads the
 * page's cPDFLoadDoc from the button Tag and hands its Id to PDFActionManager.smethod_1(). A
 * tracking event naming the button is then sent through App.cTracking_0, and any exception is
 * logged rather than rethrown. The file also rebuilds the bookmark tree in the background and
 * offers a recursive visual-tree search for children of a given type.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for ucSingleThumbNailView.xaml
    /// </summary>
    public partial class ucSingleThumbNailView : UserControl
    {
        private async void btnPageRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // When method_47 returns true, the page action is skipped entirely and only the
                // tracking event below is sent.
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView cUCControl = cGlobalSettings.smethod_126();
                    // Both conditions must hold, bool_6 set and string_2 null or empty, before
                    // smethod_2 runs synchronously on the window's dispatcher with TabItemID and
                    // 1.
                    if (cUCControl.bool_6 && string.IsNullOrEmpty(cUCControl.string_2))
                    {
                        ((MainWindow)App.object_0).Dispatcher.Invoke(delegate
                        {
                            App.smethod_2((Window)App.object_0, TabItemID, 1);
                        });
                        // When int_0 equals 3, the handler closes the wait form if one is open and
                        // returns, so neither the page action nor tracking happens.
                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                            {
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
                            }
                            return;
                        }
                    }
                    // ForceCursor is reset on the object from smethod_124 before any page work
                    // starts.
                    cGlobalSettings.smethod_124().ForceCursor = false;
                    // If sender is not a Button, button is null, the Tag access below throws, and
                    // the catch block logs it.
                    Button button = sender as Button;
                    // A null Tag returns before tracking. A Tag of another type skips the action
                    // but still falls through to tracking.
                    if (button.Tag != null)
                    {
                        cPDFLoadDoc cPDFLoadDoc = button.Tag as cPDFLoadDoc;
                        if (cPDFLoadDoc != null)
                        {
                            // Task.Run only hosts the call. RemovePage is marshalled back onto the
                            // UI dispatcher, so it executes on the UI thread while this handler
                            // awaits. The Id is shifted by one, so Id 0 is passed as 1, whereas
                            // the rotate handlers pass Id unchanged.
                            await Task.Run(delegate
                            {
                                ((MainWindow)App.object_0).Dispatcher.Invoke(() => PDFActionManager.smethod_1().RemovePage(new List<int> { cPDFLoadDoc.Id + 1 }));
                            });
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                cTracking aPP_0 = App.cTracking_0;
                cTrackingParameters.eUTM_BTN_TYPE eUTM_BTN_TYPE = cTrackingParameters.eUTM_BTN_TYPE.RemoveIndividualPageBtn;
                // Reached after the page action or directly when method_47 is true. The event is
                // named by the enum member's string, here "RemoveIndividualPageBtn".
                aPP_0.method_0(eUTM_BTN_TYPE.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception value)
            {
                // Catching here keeps an exception from escaping the async void handler onto the
                // dispatcher, where it would be unhandled.
                cGlobalSettings.cLogger_0.method_16("btnPageRemove_Click: ", value, true);
            }
        }

        private async void btnPageClockwise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView cUCControl = cGlobalSettings.smethod_126();
                    if (cUCControl.bool_6 && string.IsNullOrEmpty(cUCControl.string_2))
                    {
                        ((MainWindow)App.object_0).Dispatcher.Invoke(delegate
                        {
                            App.smethod_2((Window)App.object_0, TabItemID, 1);
                        });
                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                            {
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
                            }
                            return;
                        }
                    }
                    cGlobalSettings.smethod_124().ForceCursor = false;
                    Button button = sender as Button;
                    if (button.Tag != null)
                    {
                        cPDFLoadDoc cPDFLoadDoc = button.Tag as cPDFLoadDoc;
                        if (cPDFLoadDoc != null)
                        {
                            await Task.Run(delegate
                            {
                                // Unlike removal, the rotation call is made on the thread-pool
                                // thread without dispatcher marshalling, and it receives Id as is.
                                PDFActionManager.smethod_1().RotateClockWisePage(new int[] { cPDFLoadDoc.Id });
                            });
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                cTracking aPP_0 = App.cTracking_0;
                cTrackingParameters.eUTM_BTN_TYPE eUTM_BTN_TYPE = cTrackingParameters.eUTM_BTN_TYPE.RotateClockwiseIndividualBtn;
                // Tracking uses the same arguments as the other handlers; only the button enum
                // member differs.
                aPP_0.method_0(eUTM_BTN_TYPE.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception value)
            {
                cGlobalSettings.cLogger_0.method_16("btnPageClockwise_Click: ", value, true);
            }
        }

        private async void btnPageAnticlockwise_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).method_47())
                {
                    ucSingleThumbNailView cUCControl = cGlobalSettings.smethod_126();
                    if (cUCControl.bool_6 && string.IsNullOrEmpty(cUCControl.string_2))
                    {
                        ((MainWindow)App.object_0).Dispatcher.Invoke(delegate
                        {
                            App.smethod_2((Window)App.object_0, TabItemID, 1);
                        });
                        if (((MainWindow)App.object_0).int_0 == 3)
                        {
                            if (((MainWindow)App.object_0).frmWait_0 != null)
                            {
                                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
                            }
                            return;
                        }
                    }
                    cGlobalSettings.smethod_124().ForceCursor = false;
                    Button button = sender as Button;
                    if (button.Tag != null)
                    {
                        cPDFLoadDoc cPDFLoadDoc = button.Tag as cPDFLoadDoc;
                        if (cPDFLoadDoc != null)
                        {
                            await Task.Run(delegate
                            {
                                // This is the same call as the clockwise handler, with an extra
                                // true argument. The tracking below labels it as the anticlockwise
                                // button.
                                PDFActionManager.smethod_1().RotateClockWisePage(new int[] { cPDFLoadDoc.Id }, true);
                            });
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                cTracking aPP_0 = App.cTracking_0;
                cTrackingParameters.eUTM_BTN_TYPE eUTM_BTN_TYPE = cTrackingParameters.eUTM_BTN_TYPE.RotateAntiClockwiseIndividualBtn;
                aPP_0.method_0(eUTM_BTN_TYPE.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception value)
            {
                cGlobalSettings.cLogger_0.method_16("btnPageAnticlockwise_Click: ", value, true);
            }
        }

        public async void RebindBoomarks()
        {
            try
            {
                // The tree items are cleared on the calling thread before method_41 runs on a
                // worker thread, so the old entries are gone even if method_41 then fails.
                tvBookmarks.Items.Clear();
                await Task.Run(delegate
                {
                    ((MainWindow)App.object_0).oMain.method_41();
                });
            }
            catch (Exception value)
            {
                // Failures from clearing or from method_41 are logged and not rethrown, which
                // matters because this method is async void.
                cGlobalSettings.cLogger_0.method_16("RebindBoomarks:", value, true);
            }
        }

        /// <summary>
        /// The walk is depth-first and pre-order. Each matching child is yielded before its own
        /// descendants, and recursion enters every child whether or not it matches. depObj itself
        /// is never yielded, and a null depObj yields nothing. For a Grid holding a Border that
        /// holds a Button, FindVisualChildren&lt;Button&gt;(grid) yields only the Button, reached
        /// through the Border.
        /// </summary>
        static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                int childrenCount = VisualTreeHelper.GetChildrenCount(depObj);
                for (int i = 0; i < childrenCount; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T t)
                    {
                        yield return t;
                    }
                    // Each level of depth adds a nested iterator, so results from deep descendants
                    // pass up through every enclosing enumerator.
                    foreach (T item in FindVisualChildren<T>(child))
                    {
                        yield return item;
                    }
                }
            }
        }
    }
}
