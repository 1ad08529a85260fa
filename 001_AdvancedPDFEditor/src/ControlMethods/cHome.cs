/*
 * Keeps the home screen's recent-files and recent-folders lists, opens PDFs into tabs and renders
 * cover thumbnails. Both lists are stored as XML files, and each list property reads or writes
 * those files on every access. The Load methods copy the stored list into a public observable
 * collection. The Add, Remove and Clean methods first refresh or replace that collection, change
 * it, and then write it back through the list property. The open methods bring the main view in
 * front of the home view and hand each path to the tabs view model.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Syncfusion.Pdf.Parsing;
using Syncfusion.PdfViewer.Base;
using AdvancedPDFEditor.AppClasses;
using Syncfusion.Windows.PdfViewer;
using System.Drawing;
using System.IO;
using Syncfusion.DocToPDFConverter;
using Microsoft.Win32;
using TelveVio;

namespace AdvancedPDFEditor.ControlMethods
{
    public class cHome
    {
        /// <summary>
        /// Working copy of the recent files; it starts null, is created by LoadRecentFiles and is
        /// replaced wholesale by RemoveItem.
        /// </summary>
        public ObservableCollection<cRecentFiles> observableRecentFiles = null;
        /// <summary>
        /// Rebuilds the working copy from storage, so it holds at most the 10 most recently opened
        /// entries. It is left empty when no file is stored.
        /// </summary>
        internal void LoadRecentFiles()
        {
            try
            {
                if (observableRecentFiles == null)
                    observableRecentFiles = new ObservableCollection<AppClasses.cRecentFiles>();
                observableRecentFiles.Clear();

                if (RecentFilesList != null && RecentFilesList.Count > 0)
                {
                    foreach (cRecentFiles recentFile in RecentFilesList)
                        observableRecentFiles.Add(recentFile);

                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cHome:: LoadRecentFiles: ", ex, true);
            }
        }

        /// <summary>
        /// Working copy of the recent folders; it starts null and is filled by LoadRecentFolders or
        /// replaced by RemoveFolderItem.
        /// </summary>
        public ObservableCollection<cRecentFolders> observableRecentFolders = null;
        internal void LoadRecentFolders()
        {
            try
            {
                if (observableRecentFolders == null)
                    observableRecentFolders = new ObservableCollection<AppClasses.cRecentFolders>();
                observableRecentFolders.Clear();

                if (RecentFoldersList != null && RecentFoldersList.Count > 0)
                {
                    foreach (cRecentFolders recentFolder in RecentFoldersList)
                        observableRecentFolders.Add(recentFolder);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cHome:: LoadRecentFolders: ", ex, true);
            }
        }

        /// <summary>
        /// Clears the active flag on every loaded file entry and saves the collection. Entries not
        /// present in the working copy are dropped from storage.
        /// </summary>
        internal void CleanList()
        {
            try
            {
                if (observableRecentFiles != null)
                {
                    foreach (var recentFile in observableRecentFiles)
                        recentFile.IsActiveFile = false;
                }

                RecentFilesList = observableRecentFiles;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("CleanList:", ex, true);
            }
        }
        /// <summary>
        /// Same as CleanList for folders: clears bIsActive on each loaded entry and then saves the
        /// working copy.
        /// </summary>
        internal void CleanFoldersList()
        {
            try
            {
                if (observableRecentFolders != null)
                {
                    foreach (var recentFolder in observableRecentFolders)
                        recentFolder.bIsActive = false;
                }

                RecentFoldersList = observableRecentFolders;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("CleanFoldersList:", ex, true);
            }
        }

        /// <summary>
        /// Marks the entry with the given Id inactive but keeps it in the list, then saves. An
        /// unknown Id returns without saving.
        /// </summary>
        internal void RemoveItem(int id)
        {
            try
            {

                // Reloads from storage; when no file exists this is null, and the Where below
                // throws ArgumentNullException, which is caught and logged.
                observableRecentFiles = RecentFilesList;
                var itemToRemove = observableRecentFiles.Where(p => p.Id == id).FirstOrDefault();
                if (itemToRemove == null)
                    return;

                itemToRemove.IsActiveFile = false;
                RecentFilesList = observableRecentFiles;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cHome:: RemoveItem: ", ex, true);
            }

        }
        /// <summary>
        /// Folder version of RemoveItem: reloads from storage, clears bIsActive on the matching Id
        /// and saves.
        /// </summary>
        internal void RemoveFolderItem(int id)
        {
            try
            {
                observableRecentFolders = RecentFoldersList;
                var itemToRemove = observableRecentFolders.Where(p => p.Id == id).FirstOrDefault();
                if (itemToRemove == null)
                    return;

                itemToRemove.bIsActive = false;
                RecentFoldersList = observableRecentFolders;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cHome:: RemoveFolderItem: ", ex, true);
            }

        }

        /// <summary>
        /// Adds a file to the recent list or refreshes its timestamp, saves the list and then
        /// notifies the main view. Because the list is reloaded through the 10-item getter, the
        /// saved file keeps at most 11 entries after this call.
        /// </summary>
        internal void AddNewRecord(cRecentFiles recentFile)
        {
            try
            {
                LoadRecentFiles();
                recentFile.FileName = Path.GetFileName(recentFile.FilePath);
                // The first entry in an empty list gets Id 1.
                if (!(observableRecentFiles.Count > 0))
                {
                    recentFile.Id = 1;
                    observableRecentFiles.Add(recentFile);
                }
                else
                {
                    // Path matching uses exact, case-sensitive string equality, so the same file
                    // reached by a differently cased path becomes a second entry.
                    var oRecord = observableRecentFiles.Where(p => p.FilePath == recentFile.FilePath);
                    if (oRecord == null || oRecord.FirstOrDefault() == null)
                    {
                        // The new Id is one more than the largest existing Id; with Ids 2, 5 and 9
                        // the new entry gets 10. Ids are therefore unique but may have gaps.
                        int iMaxId = observableRecentFiles.Select(x => x.Id).Max();
                        recentFile.Id = iMaxId + 1;
                        observableRecentFiles.Add(recentFile);
                    }
                    else
                    {
                        var oRecentFilesItem = oRecord.First();
                        // An existing entry only gets its LastOpened ticks updated, so it moves to
                        // the top of the descending sort. The caller's object is discarded.
                        oRecentFilesItem.LastOpened = DateTime.Now.Ticks;
                    }
                }

                RecentFilesList = observableRecentFiles;

                ((MainWindow)App.object_0).oMain.method_4();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cHome:: AddNewRecord: ", ex, true);
            }
        }

        /// <summary>
        /// Returns 1, 2, 3, … on successive calls; the count is per instance and starts again for
        /// each new cHome.
        /// </summary>
        private int GetNextId()
        {
            idCounter++;
            return idCounter;
        }
        private int idCounter = 0;
        /// <summary>
        /// Adds a folder to the recent list unless it is already present, then saves.
        /// </summary>
        internal void AddNewFolderRecord(cRecentFolders recentFolder)
        {
            try
            {
                LoadRecentFolders();
                if (!(observableRecentFolders.Count > 0))
                {
                    recentFolder.Id = 1;
                    observableRecentFolders.Add(recentFolder);
                }
                else
                {
                    // Folders are compared after trimming and lower-casing, so " C:\Docs" and
                    // "c:\docs" count as the same folder. A match leaves the stored entry
                    // unchanged.
                    var oRecord = observableRecentFolders.Any(x => x.folderpath.Trim().ToLower() == recentFolder.folderpath.Trim().ToLower());
                    if (oRecord == false)
                    {
                        int iMaxId = observableRecentFolders.Select(x => x.Id).Max();
                        recentFolder.Id = iMaxId + 1;
                        observableRecentFolders.Add(recentFolder);
                    }
                }

                RecentFoldersList = observableRecentFolders;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("cHome:: AddNewRecord: ", ex, true);
            }
        }

        /// <summary>
        /// Lets the user pick one or more PDFs and opens each in a tab. Returns the dialog's
        /// result, or false if an exception occurs before the dialog returns.
        /// </summary>
        internal bool? ShowPDFFileDialog()
        {
            bool? result = false;
            var oOpenFileDialog = new OpenFileDialog() { CheckFileExists = true, CheckPathExists = true, ValidateNames = false };
            try
            {

                oOpenFileDialog.DefaultExt = ".pdf";
                oOpenFileDialog.Filter = "PDF documents (.pdf)|*.pdf";
                oOpenFileDialog.Multiselect = true;
                result = oOpenFileDialog.ShowDialog();
                // The main view gets z-index 101 and home gets 100, so the main view is drawn on
                // top.
                if (result == true)
                {
                    ((MainWindow)App.object_0).oMain.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 101);
                    ((MainWindow)App.object_0).oHome.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);

                    ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = System.Windows.Visibility.Visible;
                    ((MainWindow)App.object_0).oMain.stkPageViewer.Visibility = System.Windows.Visibility.Visible;
                    ((MainWindow)App.object_0).oMain.grdBottom.Visibility = System.Windows.Visibility.Visible;
                    ((MainWindow)App.object_0).oMain.grdDropImage.Visibility = System.Windows.Visibility.Collapsed;

                    string[] fileNames = oOpenFileDialog.FileNames;
                    foreach (var file in fileNames)
                    {
                        // The tab view is created only once, on the first file; later files reuse
                        // it.
                        App.AppViewModel.TabsViewModel.method_19(file);

                        if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                        {
                            ((MainWindow)App.object_0).ucMultiTabView_0 = new Views.ucMultiTabView();
                            ((MainWindow)App.object_0).oMain.grdTab.Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
                        }

                        // SingleOrDefault throws if more than one tab is selected; that exception
                        // is caught and logged. TabItemID is treated as 1-based: TabItemID 3
                        // selects index 2.
                        var selectedTab = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSelected).SingleOrDefault();
                        if (selectedTab != null)
                            ((MainWindow)App.object_0).ucMultiTabView_0.tabControl.SelectedIndex = selectedTab.TabItemID - 1;
                    }

                    // An open signature list window is closed after a successful open.
                    if (((MainWindow)App.object_0).frmSignatureList_0 != null)
                        ((MainWindow)App.object_0).frmSignatureList_0.Close();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ShowPDFFileDialog:", ex, true);
            }
            finally
            {
                oOpenFileDialog = null;
            }
            return result;
        }

        /// <summary>
        /// Opens a single path the same way as the dialog path. It does not show grdBottom, hide
        /// grdDropImage or change tab selection, and it finishes by resetting the window to the
        /// Views/Home state.
        /// </summary>
        internal void OpenPDFFile(string filePath)
        {
            try
            {

                ((MainWindow)App.object_0).oMain.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 101);
                ((MainWindow)App.object_0).oHome.SetValue(System.Windows.Controls.Panel.ZIndexProperty, 100);

                ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = System.Windows.Visibility.Visible;
                ((MainWindow)App.object_0).oMain.stkPageViewer.Visibility = System.Windows.Visibility.Visible;

                App.AppViewModel.TabsViewModel.method_19(filePath);

                if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
                {
                    ((MainWindow)App.object_0).ucMultiTabView_0 = new Views.ucMultiTabView();
                    ((MainWindow)App.object_0).oMain.grdTab.Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
                }

                ((MainWindow)App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenPDfFile:", ex, true);
            }
        }

        /// <summary>
        /// Renders page 0 of the document registered under the viewer number as a quarter-size PNG
        /// in the cache folder. It returns the bare file name, even when rendering fails.
        /// </summary>
        public string SaveImage(int Pdfviewernumber, string sfilename)
        {
            PdfLoadedDocument lDoc = null;
            System.Drawing.Bitmap oObj = null;
            string str;
            str = System.IO.Path.Combine(cGlobalSettings.string_3, sfilename);
            
            try
            {

                // An unregistered viewer number throws KeyNotFoundException; the exception is
                // logged and no image is written.
                lDoc = cGlobalSettings.dictionary_0[Pdfviewernumber];
                int count = lDoc.Pages.Count;
                float height, width;
                var oSize = (lDoc.Pages[0]).Size;
                // The size is quartered on each side: a 612×792 page becomes 153×198.
                height = oSize.Height / 4;
                oSize = (lDoc.Pages[0]).Size;
                width = oSize.Width / 4;
                var oNewSize = new System.Drawing.SizeF(width, height);
                // The exported image is copied into a new Bitmap so the exported one can be
                // disposed at the end of the using block.
                using (var oExported = (System.Drawing.Image)lDoc.ExportAsImage(0, oNewSize, true))
                    oObj = new System.Drawing.Bitmap(oExported);

                /* We will use the PNG instead of JPEG format because 
                 * JPEG images will get lost the quality once after rendering and 
                 * saving the compression JPEG image.
                 */
                oObj.Save(str, System.Drawing.Imaging.ImageFormat.Png);
            }
            catch (Exception ex)
            {

                cGlobalSettings.cLogger_0.method_16("GetCoverPageImage:", ex, true);
            }
            finally {
                lDoc = null;
                // The finally block disposes the bitmap on both success and failure.
                if (oObj != null)
                    oObj.Dispose();
                oObj = null;
            }
            return sfilename;
        }
        #region "Common Methods"

        /// <summary>
        /// Getter: returns the stored files sorted by LastOpened, newest first, capped at 10; it
        /// returns null when no file exists or the stored list is empty. Setter: writes the given
        /// collection to storage.
        /// </summary>
        public ObservableCollection<cRecentFiles> RecentFilesList
        {
            get
            {
                ObservableCollection<cRecentFiles> lItems = null;
                try
                {
                    // The stored file is deserialized twice, once for the check and once for the
                    // loop.
                    if (GetRecentFilesData() != null)
                    {
                        foreach (var oObj in GetRecentFilesData().OrderByDescending(p => p.LastOpened).Take(10))
                        {
                            if (lItems == null)
                                lItems = new ObservableCollection<cRecentFiles>();
                            lItems.Add(oObj);
                        }
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("", ex, true);
                }
                return lItems;
            }
            set { SetRecentFilesData(value); }
        }

        /// <summary>
        /// Getter: returns the last 10 stored folders in their stored order. Reversing, taking 10
        /// and reversing again turns 12 stored items A…L into C…L. It returns null when nothing is
        /// stored.
        /// </summary>
        public ObservableCollection<cRecentFolders> RecentFoldersList
        {
            get
            {
                ObservableCollection<cRecentFolders> lItems = null;
                try
                {
                    if (GetRecentFoldersData() != null)
                    {
                        foreach (var oObj in GetRecentFoldersData().Reverse().Take(10).Reverse())
                        {
                            if (lItems == null)
                                lItems = new ObservableCollection<cRecentFolders>();
                            lItems.Add(oObj);
                        }
                    }
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("", ex, true);
                }
                return lItems;
            }
            set { SetRecentFoldersData(value); }
        }
        #region Recent files related opeartions

        /// <summary>
        /// Deserializes the recent-files XML when it exists, otherwise returns null. A
        /// deserialization failure propagates to the caller.
        /// </summary>
        public ObservableCollection<cRecentFiles> GetRecentFilesData()
        {
            if (File.Exists(cGlobalSettings.string_15))
                return cSerializer.DeSerializeObject<ObservableCollection<cRecentFiles>>(cGlobalSettings.string_15);
            else
                return null;
        }

        /// <summary>
        /// Serialization errors are swallowed without logging, so a failed save leaves the previous
        /// file as it was.
        /// </summary>
        public void SetRecentFilesData(ObservableCollection<cRecentFiles> oScanPathData)
        {
            try
            {
                cSerializer.SerializeToXML<ObservableCollection<cRecentFiles>>(oScanPathData, cGlobalSettings.string_15);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads print preferences from their own XML file with the same null-when-absent rule.
        /// </summary>
        public ObservableCollection<PrintPrefrences> GetPreferenceData()
        {
            if (File.Exists(cGlobalSettings.string_21))
                return cSerializer.DeSerializeObject<ObservableCollection<PrintPrefrences>>(cGlobalSettings.string_21);
            else
                return null;
        }

        /// <summary>
        /// Saves print preferences; failures are silently ignored.
        /// </summary>
        public void SetPreferenceData(ObservableCollection<PrintPrefrences> oScanPathData)
        {
            try
            {
                cSerializer.SerializeToXML<ObservableCollection<PrintPrefrences>>(oScanPathData, cGlobalSettings.string_21);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reads the recent-folders XML, or returns null when the file does not exist.
        /// </summary>
        public ObservableCollection<cRecentFolders> GetRecentFoldersData()
        {
            if (File.Exists(cGlobalSettings.string_16))
                return cSerializer.DeSerializeObject<ObservableCollection<cRecentFolders>>(cGlobalSettings.string_16);
            else
                return null;
        }

        /// <summary>
        /// Saves the recent-folders list; errors are swallowed like the other setters.
        /// </summary>
        public void SetRecentFoldersData(ObservableCollection<cRecentFolders> oScanPathData)
        {
            try
            {
                cSerializer.SerializeToXML<ObservableCollection<cRecentFolders>>(oScanPathData, cGlobalSettings.string_16);
            }
            catch (Exception) { }
        }

        #endregion

        #endregion
    }
}
