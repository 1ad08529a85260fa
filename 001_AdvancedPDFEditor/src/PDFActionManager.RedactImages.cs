/*
 * Saves the images found on chosen pages of the current thumbnail view's PDF as PNG files, and
 * copies chosen pages into a new PDF. ExtractRedactImages opens the view's file, makes a folder
 * beside it named after the file and shows a progress window. It then walks the pages on a worker
 * thread, passing progress to the UI through the dispatcher. At the end it closes the window and
 * either passes the folder to method_51 or deletes the folder it made and reports that no images
 * were found. cGlobalSettings.bCancelExtractImage is the shared cancel flag: it is reset at the
 * start and checked before each chosen page. method_36 imports pages into a new document, saves it
 * under the temp folder and opens it in a tab.
 */
using AdvancedPDFEditor.Views;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class PDFActionManager
    {
        
        public delegate void ProgressChangeEvent(string strMessage, int percentage);

        private ProgressChangeEvent progressChangeEvent_0;

        /// <summary>
        /// Handlers are combined into and removed from progressChangeEvent_0.
        /// </summary>
        public event ProgressChangeEvent ProgressChanged
        {
            add { progressChangeEvent_0 += value; }
            remove { progressChangeEvent_0 -= value; }
        }

        /// <summary>
        /// tmp holds 1-based page numbers. Because the method is async void, the caller cannot
        /// observe failures, so the outer try logs them and closes the progress window.
        /// </summary>
        internal async void ExtractRedactImages(List<int> tmp)
        {


            try
            {
                // Reset first so that a cancel left over from an earlier run does not stop this
                // one at once.
                cGlobalSettings.bCancelExtractImage = false;
                Views.ucSingleThumbNailView view = cGlobalSettings.smethod_126();
                // Without a current view the method returns before any document is opened or
                // folder is made.
                if (view == null)
                    return;
                Syncfusion.Pdf.Parsing.PdfLoadedDocument loadedDocument = null;
                // bool_0 decides whether the file is opened with string_1 as a second constructor
                // argument.
                if (!view.bool_0)
                    loadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(view.method_2());
                else
                    loadedDocument = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(view.method_2(), view.string_1);
                bool isImageFound = false;
                string directoryName = Path.GetDirectoryName(view.method_2());
                string fileNameWithoutExtension = System.IO.Path.GetFileNameWithoutExtension(view.method_2());
                // Example: C:\Docs\report.pdf gives the folder C:\Docs\report. A folder that
                // already exists is reused, and only one made here is deleted again.
                string imageExtractionpath = Path.Combine(directoryName, fileNameWithoutExtension);
                bool folderMade = !Directory.Exists(imageExtractionpath);
                if (folderMade)
                    Directory.CreateDirectory(imageExtractionpath);

                // Paths over 248 characters end the run with a message; the loaded document is
                // closed before returning.
                if (imageExtractionpath.Length > 248 || fileNameWithoutExtension.Length > 248)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                   {
                       ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NAMELENGTHEXCEEDED"), (Window)App.object_0, false);
                   });
                    loadedDocument.Close(true);
                    return;
                }
                ((MainWindow)App.object_0).frmExtractImages_0 = null;

                ((MainWindow)App.object_0).frmExtractImages_0 = new Views.frmExtractImages();
                ((MainWindow)App.object_0).frmExtractImages_0.outPath = imageExtractionpath;
                ((MainWindow)App.object_0).frmExtractImages_0.fileName = Path.GetFileName(view.method_2());
                ((MainWindow)App.object_0).frmExtractImages_0.Show();

                // Heavy work runs on a worker thread. loadedDocument and isImageFound are captured
                // by the lambda, so the value of isImageFound set there is read after the await.
                await Task.Run(() =>
                {
                    // Starts at 1 so the first chosen page already reports its share. With 4
                    // chosen pages the reported percentages are 25, 50, 75 and 100.
                    int processedCount = 1;
                    try
                    {
                        // Walks the document in page order and tests membership, so output follows
                        // page order, not the order of tmp. Numbers outside 1..Count are never
                        // reached, and a number listed twice is processed once but counted twice
                        // in tmp.Count.
                        for (int c = 1; c <= loadedDocument.Pages.Count; c++)
                        {
                            if (tmp.Contains(c))
                            {
                                int percentage = processedCount * 100 / tmp.Count;
                                // Checked before each chosen page; images already saved stay on
                                // disk.
                                if (cGlobalSettings.bCancelExtractImage)
                                    break;
                                Syncfusion.Pdf.PdfLoadedPage page = (Syncfusion.Pdf.PdfLoadedPage)loadedDocument.Pages[c - 1];

                                //Extracts the original bitmap images of the Bitmap images in the page.
                                System.Drawing.Image[] image = page.ExtractImages();
                                if (image != null && image.Length > 0)
                                {
                                    isImageFound = true;
                                    for (int i = 0; i < image.Length; i++)
                                    {
                                        string guid = Guid.NewGuid().ToString();
                                        // Example: page 3 of report.pdf with two images gives
                                        // report_page3_image1.png and report_page3_image2.png.
                                        string fileName = string.Format("{0}_page{1}_image{2}.png", fileNameWithoutExtension, c, i + 1);
                                        // Progress is sent once per image, and Invoke blocks the
                                        // worker until the UI has handled it. A failure in
                                        // UpdateProgress is logged and does not stop the save.
                                        Application.Current.Dispatcher.Invoke(() =>
                                        {
                                            try
                                            {
                                                ((MainWindow)App.object_0).frmExtractImages_0.UpdateProgress(percentage, c);
                                            }
                                            catch (Exception ex)
                                            {
                                                cGlobalSettings.cLogger_0.method_16("ExtractPDfImages:", ex, true);
                                            }

                                        });
                                        //Saving to the image format.
                                        image[i].Save(Path.Combine(imageExtractionpath, fileName), System.Drawing.Imaging.ImageFormat.Png);
                                    }
                                }
                                processedCount++;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure while reading or saving ends the loop with a damaged-file
                        // message. Images saved before it remain, and isImageFound may already be
                        // true.
                        cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ExtractImages:", ex, true);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_DAMAGEDPDFFILE"), (Window)App.object_0, false);

                        });

                    }
                    finally
                    {
                        // Runs on both the normal and the failing path, so the document is always
                        // closed before the worker ends.
                        loadedDocument.Close(true);
                        loadedDocument = null;
                    }
                });
                if (((MainWindow)App.object_0).frmExtractImages_0 != null)
                    ((MainWindow)App.object_0).frmExtractImages_0.Close();
                // Found images lead to the folder being handed to method_51; otherwise the folder
                // is removed only if this run created it.
                if (isImageFound)
                    ((MainWindow)App.object_0).method_51(imageExtractionpath, true);
                else
                {
                    try
                    {
                        // A folder that was there before this run is left as it was.
                        if (folderMade && Directory.Exists(imageExtractionpath))
                            Directory.Delete(imageExtractionpath, true);
                        ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NOIMAGES"), (Window)App.object_0, false);
                    }
                    catch (Exception ex)
                    {
                        // A failed delete is only logged, and the no-images message is skipped if
                        // the delete threw first.
                        cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ExtractImages:Unable to delete folder", ex, true);
                    }
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ExtractImages: ", ex, true);
                if (((MainWindow)App.object_0).frmExtractImages_0 != null)
                    ((MainWindow)App.object_0).frmExtractImages_0.Close();
            }
        }

        /// <summary>
        /// Extract pages: the 1-based page numbers in pages are copied from the current document
        /// into a new PDF beside the temp files, which opens in a tab of its own.
        /// </summary>
        internal void method_36(List<int> pages)
        {
            try
            {
                // The view is not checked for null here; any failure in this method ends in the
                // catch below and is only logged.
                ucSingleThumbNailView view = cGlobalSettings.smethod_126();
                Syncfusion.Pdf.Parsing.PdfLoadedDocument source = (Syncfusion.Pdf.Parsing.PdfLoadedDocument)view.singleThumbDocViewer.LoadedDocument;
                Syncfusion.Pdf.PdfDocument extracted = new Syncfusion.Pdf.PdfDocument();
                // Pages are imported in list order and converted to 0-based indexes, so [3, 1]
                // gives a document whose first page is source page 3. Duplicates are imported
                // again.
                foreach (int page in pages)
                    extracted.ImportPage(source, page - 1);
                // Example: report.pdf leads to the path <temp>\report_Extract being passed to
                // GetFileNameWhenfilealreadyexist, whose return value is the file saved below.
                string temp = ((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(view.method_2()) + "_Extract"));
                extracted.Save(temp);
                extracted.Close(true);
                // The saved temp file is opened by method_19, and the main window is then reset to
                // the home view.
                App.AppViewModel.TabsViewModel.method_19(temp);
                ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: ExtractPages: ", ex, true);
            }
        }


    }
}
