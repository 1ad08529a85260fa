/*
 * Removes, reorders and turns pages of the PDF held by the thumbnail view that
 * cGlobalSettings.smethod_126 returns, and a null view makes both removal methods and the rotation
 * methods return at once. The work runs inside Task.Run, but calls that touch the PdfDocumentView
 * or the bound pdfPages collection are sent back through the main window's dispatcher. After a
 * removal or rotation, the view's LoadedDocument is written back into cGlobalSettings.dictionary_0
 * under the view's method_0 key, so that map follows the current document object. Removal relies
 * on each cPDFLoadDoc Id being the page's zero-based position, and renumbers the remaining entries
 * to keep that true.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Views;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Threading.Tasks;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class PDFActionManager
    {
        /// <summary>
        /// Removes the ticked thumbnail pages after the user confirms, and refuses when nothing is
        /// ticked or when every page is ticked, so at least one page stays.
        /// </summary>
        public async void RemovePage()
        {
            ucSingleThumbNailView ucSingleThumbNailView = null;
            List<int> listRemovePageNumber = null;
            List<cPDFLoadDoc> elements = null;
            List<cPDFLoadDoc> itemNotSelected = null;
            PdfDocumentView pdfDocumentView = null;
            try
            {
                ucSingleThumbNailView = cGlobalSettings.smethod_126();

                if (ucSingleThumbNailView == null)
                    return;

                listRemovePageNumber = new List<int>();
                pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;
                elements = ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.ToList();
                // Unticked pages are counted first. If there are none, either every page is ticked
                // or the list is empty, and the removal is refused with the at-least-one-page
                // message.
                itemNotSelected = elements.Where(x => !(x.IsSelectedOption)).ToList();

                if (itemNotSelected.Count < 1)
                {
                    (App.object_0 as MainWindow).method_34(cResourceManager.GetString("IDS_ATLEAST_ONEPAGE_REMOVE"), App.object_0, false);
                    return;
                }

                var models = elements.Where(x => x.IsSelectedOption).ToList();

                // With at least one unticked page present, an empty selection here means no page
                // is ticked.
                if (models == null || models.Count <= 0)
                {
                    (App.object_0 as MainWindow).method_34(cResourceManager.GetString("IDS_SELECTPAGES_REMOVE"), App.object_0, false);
                    return;
                }

                (App.object_0 as MainWindow).frmAlertBox_0 = null;
                (App.object_0 as MainWindow).frmAlertBox_0 = new frmAlertBox(cResourceManager.GetString("IDS_REMOVEMSG"), System.Windows.MessageBoxButton.YesNo);
                (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmAlertBox_0, App.object_0, true);

                // The Yes/No alert has been shown by this point. Any nonzero int_0 on the main
                // window ends the method before any page or document is touched.
                if ((App.object_0 as MainWindow).int_0 != 0)
                    return;

                (App.object_0 as MainWindow).frmWait_0 = null;
                (App.object_0 as MainWindow).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"));
                (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmWait_0, App.object_0, false);
                (App.object_0 as MainWindow).IsEnabled = true;
                // Entries are taken out of the bound collection on the UI thread, and their Ids,
                // which are zero-based document positions, are kept for the document-side removal.
                // For example, ticking thumbnails 2 and 4 of five collects Ids 1 and 3.
                foreach (var item in models)
                {
                    (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.Remove(item);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("Remove PDf:", ex, true);
                        }
                    });
                    listRemovePageNumber.Add(item.Id);
                }

                int[] returnPage = listRemovePageNumber.ToArray();

                // The document removal uses the Ids gathered before renumbering, so it has to run
                // after the loop above and before the renumbering loop below.
                await Task.Run(() =>
                {
                    try
                    {
                        (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                        {
                            try
                            {
                                pdfDocumentView.PageOrganizer.RemovePages(returnPage);
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("Remove PDf:", ex, true);
                            }
                        });

                        // Written back so the entry under method_0 points to the document as it is
                        // after the removal.
                        cGlobalSettings.dictionary_0[ucSingleThumbNailView.method_0()] = ((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).LoadedDocument;
                        // Renumbers the remaining entries in list order. With Ids 0 to 4 and Ids 1
                        // and 3 removed, the old 0, 2 and 4 become Ids 0, 1 and 2 with nPageNumber
                        // 1, 2 and 3, so a later removal maps to the right document pages.
                        for (int j = 0; j < ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.Count; j++)
                        {
                            ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages[j].nPageNumber = j + 1;
                            ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages[j].PageVisibleIndex = j;
                            ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages[j].Id = j;
                        }

                        (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                        {
                            try
                            {
                                // Runs only after the renumbering, so it sees the new Ids and page
                                // numbers.
                                ucSingleThumbNailView.method_27();
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("Remove PDf:", ex, true);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Exception in Remove pages:", ex, true);
                    }
                });

                // Reached once the awaited background work has finished, and only then is the wait
                // box opened above closed.
                cGlobalSettings.smethod_127();
                (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmWait_0, null);
                (App.object_0 as MainWindow).IsEnabled = true;
            }
            catch (Exception ex)
            {
                // On failure the wait box is closed and the window re-enabled through the
                // dispatcher, so the UI is not left blocked.
                cGlobalSettings.cLogger_0.method_16("Exception in Remove pages:", ex, true);
                (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                {
                    (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmWait_0, null);
                    (App.object_0 as MainWindow).IsEnabled = true;
                });
            }
            finally
            {
                ucSingleThumbNailView = null;
                listRemovePageNumber = null;
                elements = null;
                itemNotSelected = null;
                pdfDocumentView = null;
            }
        }

        /// <summary>
        /// Removes pages given by one-based number after the user confirms. Each number n is
        /// matched to the entry whose Id is n minus 1, so [2, 5] selects Ids 1 and 4.
        /// </summary>
        public async void RemovePage(List<int> pages)
        {
            ucSingleThumbNailView ucSingleThumbNailView = null;
            List<int> listRemovePageNumber = null;
            List<cPDFLoadDoc> models = null;
            PdfDocumentView pdfDocumentView = null;
            cPDFLoadDoc model = null;
            try
            {
                ucSingleThumbNailView = cGlobalSettings.smethod_126();
                if (ucSingleThumbNailView == null)
                    return;
                listRemovePageNumber = new List<int>();
                pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;

                models = new List<cPDFLoadDoc>();
                // One entry is added per requested number. The lookup runs on the UI thread
                // because pdfPages is the collection bound to the thumbnails.
                for (int i = 0; i < pages.Count; i++)
                {
                    int page = pages[i];
                    (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                    {
                        try
                        {
                            // SingleOrDefault throws when two entries share the Id. The
                            // renumbering after each removal keeps Ids distinct.
                            model = ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.Where(x => (x.Id == (page - 1))).SingleOrDefault();
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("Remove PDf:", ex, true);
                        }
                    });
                    models.Add(model);
                }

                // models holds one entry per requested number, so it is empty only when pages is
                // empty, which falls to the select-pages message in the else branch.
                if (!(models == null || models.Count <= 0))
                {
                    (App.object_0 as MainWindow).frmAlertBox_0 = null;
                    (App.object_0 as MainWindow).frmAlertBox_0 = new frmAlertBox(cResourceManager.GetString("IDS_REMOVEMSG"), System.Windows.MessageBoxButton.YesNo);
                    (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmAlertBox_0, App.object_0, true);

                    // Same confirmation rule as the selection-based overload: a nonzero int_0
                    // stops before anything changes.
                    if ((App.object_0 as MainWindow).int_0 != 0)
                        return;
                    (App.object_0 as MainWindow).frmWait_0 = null;
                    (App.object_0 as MainWindow).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"));
                    (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).frmWait_0, App.object_0, false);
                    (App.object_0 as MainWindow).IsEnabled = true;
                    // Ids are read before any renumbering, so they are still the document
                    // positions that RemovePages expects.
                    foreach (var item in models)
                    {
                        (App.object_0 as MainWindow).Dispatcher.Invoke(() => ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.Remove(item));
                        listRemovePageNumber.Add(item.Id);
                    }

                    int[] returnPage = listRemovePageNumber.ToArray();

                    await Task.Run(() =>
                    {
                        try
                        {
                            (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                            {
                                try
                                {
                                    pdfDocumentView.PageOrganizer.RemovePages(returnPage);
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("Remove PDf:", ex, true);
                                }
                            });

                            // The map entry is refreshed, then the same zero-based renumbering as
                            // the other overload keeps each Id equal to its list position.
                            cGlobalSettings.dictionary_0[ucSingleThumbNailView.method_0()] = pdfDocumentView.LoadedDocument;
                            for (int j = 0; j < ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.Count; j++)
                            {
                                ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages[j].nPageNumber = j + 1;
                                ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages[j].PageVisibleIndex = j;
                                ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages[j].Id = j;
                            }

                            (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                            {
                                try
                                {
                                    ucSingleThumbNailView.method_27();
                                }
                                catch (Exception ex)
                                {
                                    cGlobalSettings.cLogger_0.method_16("Remove PDf:", ex, true);
                                }
                            });
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("Exception in Remove pages:", ex, true);
                        }
                    });

                    cGlobalSettings.smethod_127();
                    (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmWait_0, null);
                    (App.object_0 as MainWindow).IsEnabled = true;
                }
                else
                {
                    (App.object_0 as MainWindow).method_34(cResourceManager.GetString("IDS_SELECTPAGES_REMOVE"), App.object_0, false);
                }
            }
            catch (Exception)
            {
                (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                {
                    (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmWait_0, null);
                    (App.object_0 as MainWindow).IsEnabled = true;
                });
            }
            finally
            {
                ucSingleThumbNailView = null;
                listRemovePageNumber = null;
                models = null;
                pdfDocumentView = null;
            }
        }

        /// <summary>
        /// Passes the new page order to PageOrganizer.ReArrange off the UI thread, then calls the
        /// header's undo click handler once the background work has completed.
        /// </summary>
        public static async void Rearrange(List<int> pages)
        {
            PdfDocumentView pdfDocumentView = null;
            try
            {
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

                pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;

                int[] pageOrder = pages.ToArray();
                await Task.Run(() =>
                {
                    try
                    {
                        pdfDocumentView.PageOrganizer.ReArrange(pageOrder);
                        // The counter on the view is raised only when ReArrange returned without
                        // throwing.
                        ucSingleThumbNailView.int_2++;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Exception in Rearrange pages:", ex, true);
                    }
                });

                if (ucSingleThumbNailView != null) ((MainWindow)App.object_0).oHeader.btnUndo_Click(null, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Exception in Rearrange pages:", ex, true);
            }
        }

        public static async void RotateClockWisePage(List<int> pages)
        {
            ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

            if (ucSingleThumbNailView == null)
                return;
        }

        // A thumbnail's turn button: clockwise, or with counterClockWise set anticlockwise as the ribbon's anticlockwise turns.
        public async void RotateClockWisePage(int[] pages, bool counterClockWise = false)
        {
            try
            {
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

                if (ucSingleThumbNailView == null)
                    return;

                PdfDocumentView pdfDocumentView = (PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer;

                await Task.Run(() =>
                {
                    try
                    {
                        (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                        {
                            try
                            {
                                // Anticlockwise turns are set page by page from each page's
                                // current Rotation through RotateCounterClockWiseLayoutOptions,
                                // while clockwise turns pass the whole array to PageOrganizer. The
                                // values in pages serve as zero-based indexes into
                                // LoadedDocument.Pages.
                                if (counterClockWise)
                                    foreach (int page in pages)
                                        pdfDocumentView.LoadedDocument.Pages[page].Rotation = RotateCounterClockWiseLayoutOptions(pdfDocumentView.LoadedDocument.Pages[page].Rotation);
                                else
                                    pdfDocumentView.PageOrganizer.RotateClockWise(pages);
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("Exception in Rotate pages clockwise:", ex, true);
                            }
                        });

                        (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                        {
                            try
                            {
                                // Saves the turned document to memory and reloads the viewer from
                                // those bytes, so the view shows the document rebuilt from the
                                // saved state.
                                MemoryStream memoryStream = new MemoryStream();
                                // The version is read before the save and set again after the
                                // reload, so the reloaded document keeps the version it had.
                                var version = pdfDocumentView.LoadedDocument.FileStructure.Version;
                                pdfDocumentView.LoadedDocument.Save(memoryStream);
                                // Unload is skipped when nothing is loaded, and the short sleep
                                // comes between unloading and loading again.
                                if (pdfDocumentView.IsLoaded)
                                    pdfDocumentView.Unload();
                                System.Threading.Thread.Sleep(10);
                                // When bool_0 is set, the reload passes string_1 along with the
                                // stream; otherwise only the stream is given.
                                if (!ucSingleThumbNailView.bool_0)
                                    pdfDocumentView.Load(memoryStream);
                                else
                                    pdfDocumentView.Load(memoryStream, ucSingleThumbNailView.string_1);
                                // IncrementalUpdate is turned off on the reloaded document, so a
                                // later save writes the file whole rather than appending an update
                                // section.
                                pdfDocumentView.LoadedDocument.FileStructure.IncrementalUpdate = false;
                                pdfDocumentView.LoadedDocument.FileStructure.Version = version;
                                // Load replaced LoadedDocument, so the map entry has to be pointed
                                // at the new object.
                                cGlobalSettings.dictionary_0[ucSingleThumbNailView.method_0()] = pdfDocumentView.LoadedDocument;
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("RotateClockWise PDf:", ex, true);
                            }
                        });
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Exception in Rotate pages clockwise:", ex, true);
                    }
                });
                // As the ribbon's turns: the thumbnails drawn again and the tab marked changed.
                (App.object_0 as MainWindow).Dispatcher.Invoke(() =>
                {
                    // Uses the same zero-based indexes as the rotation, and runs after the reload
                    // so the thumbnails come from the reloaded document.
                    foreach (int page in pages)
                        UpdatePageThumbnail(page);
                    cGlobalSettings.smethod_127();
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Exception in Rotate pages:", ex, true);
            }
        }
        public static void deletePage()
        {

        }
    }
}
