/*
 * Keeps the set of open PDF tabs for the main window. ApplicationViewModel creates a single
 * MultiTabViewModel on demand. Its MultiTabItems collection holds one TabItemModel per open file,
 * and each tab shows a ucSingleThumbNailView as its content. method_19 either reselects an open
 * tab whose path matches ignoring case, or builds a new view and tab with the next ID, then
 * selects that tab alone and marks the matching recent file and folder active. The close methods
 * drop the tab's entry from dictionary_0, dispose and unload the viewer's document and remove the
 * tab, and all window state is reached through the MainWindow cast from App.object_0.
 */
using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
using System.Linq;
using System.Windows;
using Tweak.MvvmToolkit.Light;
using Tweak.MvvmToolkit.Light.Command;
using System;
using System.IO;
using System.Collections.ObjectModel;
using AdvancedPDFEditor.AppClasses;
using System.Windows.Controls;
using AdvancedPDFEditor.Views;
using AdvancedPDFEditor.UserControls;
using System.Windows.Threading;
using Syncfusion.Pdf.Parsing;
using SaveOptions = Syncfusion.Pdf.Parsing.SaveOptions;
using Syncfusion.Windows.PdfViewer;
using System.Linq.Expressions;
using AdvancedPDFEditor.ControlMethods;
using static AdvancedPDFEditor.UserControls.ucHome;
using Microsoft.Win32;
using System.Collections.Generic;
using AdvancedPDFEditor.CustomControls;
using System.Windows.Controls.Primitives;
using static AdvancedPDFEditor.cGlobalSettings;
using static AdvancedPDFEditor.UserControls.ucMain;
using System.Windows.Automation;
using Tweak.ComPDFKit.Converter.Word;
using TelveVio;

namespace AdvancedPDFEditor.ViewModel{
	public class ApplicationViewModel
	{
		
		        
		/// <summary>
		/// Null until InitMultiTabViewModel runs, so callers must call that method before using it.
		/// </summary>
		public MultiTabViewModel TabsViewModel = null;
		/// <summary>
		/// Creates the tab view model on the first call only; later calls keep the existing
		/// instance and its open tabs.
		/// </summary>
		public void InitMultiTabViewModel()
		{
			if (TabsViewModel == null)
				TabsViewModel = new MultiTabViewModel();


		}

    }
    #region SubClasses
    /// <summary>
    /// One open PDF tab. Each setter raises PropertyChanged with the property's name even when the
    /// value is unchanged, so bound views refresh on every assignment.
    /// </summary>
    public class TabItemModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        #region Backing_Fields
        /// <summary>
        /// Set by method_19 to one more than the highest ID among open tabs. IDs are unique among
        /// open tabs, but closing the highest one lets its ID be handed out again.
        /// </summary>
        private int _tabItemID;
        /// <summary>
        /// method_19 compares this ignoring case to decide whether a file is already open in a tab.
        /// </summary>
        private string _pdfFullPath;  
        private string _pdfName;      
        private bool _isSelected;
        private bool _isSaveOptionEnabled;

        /// <summary>
        /// The close methods set this to null after releasing the document, so isProtectedPDF and
        /// PageCount must cope with a missing view.
        /// </summary>
        private UserControl _tabContentControl;

        #endregion

        #region NotifyProperties

        /// <summary>
        /// TabItemID
        /// </summary>
        public int TabItemID
        {
            get { return _tabItemID; }
            set
            {
                _tabItemID = value;
                RaisePropertyChanged("TabItemID");
            }
        }

        /// <summary>
        /// PdfFullPath
        /// </summary>
        public string PdfFullPath
        {
            get { return _pdfFullPath; }
            set
            {
                _pdfFullPath = value;
                RaisePropertyChanged("PdfFullPath");
            }
        }

        /// <summary>
        /// PdfName
        /// </summary>
        public string PdfName
        {
            get { return _pdfName; }
            set
            {
                _pdfName = value;
                RaisePropertyChanged("PdfName");
            }
        }

        /// <summary>
        /// IsSelected
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// IsSaveOptionEnabled
        /// </summary>
        public bool IsSaveOptionEnabled
        {
            get { return _isSaveOptionEnabled; }
            set
            {
                _isSaveOptionEnabled = value;
                RaisePropertyChanged("IsSaveOptionEnabled");
            }
        }

        /// <summary>
        /// TabContentControl
        /// </summary>
        public UserControl TabContentControl
        {
            get { return _tabContentControl; }
            set
			{
				_tabContentControl = value;
				RaisePropertyChanged("TabContentControl");
			}
        }

        // The tab's document, read from its view: password-protected (set when loaded) and its page count.
        public bool isProtectedPDF
        {
            get { ucSingleThumbNailView view = TabContentControl as ucSingleThumbNailView; return view != null && view.bool_0; }
        }

        /// <summary>
        /// Returns 0 when the content is not a ucSingleThumbNailView, or when a close has already
        /// cleared its viewer.
        /// </summary>
        public int PageCount
        {
            get { ucSingleThumbNailView view = TabContentControl as ucSingleThumbNailView; return view == null || view.singleThumbDocViewer == null ? 0 : view.singleThumbDocViewer.PageCount; }
        }
        #endregion
    }

    #endregion

    #region MultiTabViewModel

    public class MultiTabViewModel : ViewModelBase
    {
        #region BackingFields

        /// <summary>
        /// Created by method_19 when the first tab is added. The close methods use it without a
        /// null check, so they need a tab to have been added first.
        /// </summary>
        private ObservableCollection<TabItemModel> _MultiTabItems;

        

        #endregion

        #region NotifyProperties

        /// <summary>
        /// MultiTabItems
        /// </summary>
        public ObservableCollection<TabItemModel> MultiTabItems
        {
            get { return _MultiTabItems; }
            set
            {
                _MultiTabItems = value;
                RaisePropertyChanged("MultiTabItems");
            }
        }
        #endregion


        #region Interface
        private RelayCommand<int> _CloseCommandByContextMenu;
		private RelayCommand _CloseCommand;
        #endregion

        #region Commands

        /// <summary>
        /// Gets the relay command.
        /// </summary>
        /// <value>The relay command.</value>
        public RelayCommand<int> CloseCommandByContextMenu
        {
            get
            {
                return _CloseCommandByContextMenu;
            }
            private set
            {
                _CloseCommandByContextMenu = value;
            }
        }

		/// <summary>
		/// Gets the relay command.
		/// </summary>
		/// <value>The relay command.</value>
		public RelayCommand CloseCommand
		{
			get
			{
				return _CloseCommand;
			}
			private set
			{
				_CloseCommand = value;
			}
		}

		#endregion

		#region Constructor
		/// <summary>
		/// Leaves MultiTabItems null; method_19 creates the collection on the first add.
		/// </summary>
		public MultiTabViewModel()
        {

        }
        #endregion

        #region Command_Methods
        /// <summary>
        /// CloseTabItemsCurrenttab
        /// </summary>
        public async void CloseCurrentTab(bool bCurrentTab = false)
        {
            // With bCurrentTab true, only the selected tab is torn down here. Otherwise every tab
            // is passed, one at a time, to the header's CloseTabAsync. The method is async void,
            // so callers cannot await it, and its exceptions are logged rather than thrown to the
            // caller.
            try
            {
                if (bCurrentTab)
                {
                    var oItem = MultiTabItems.FirstOrDefault(x => x.IsSelected == true);
                    if (oItem != null)
                    {
                        try
                        {
                            // The text, callout, add-note and form text/check tool flags are
                            // cleared before the document goes away. This happens only when both
                            // cActionEdit_0 and cActionForm_0 exist.
                            if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
                            {
                                ((MainWindow)App.object_0).cActionEdit_0.bText = false;
                                ((MainWindow)App.object_0).cActionEdit_0.bTextCallout = false;
                                ((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = false;
                                ((MainWindow)App.object_0).cActionForm_0.bText = false;
                                ((MainWindow)App.object_0).cActionForm_0.bCheck = false;
                            }
                            // Drops this tab's entry, keyed by TabItemID. Dictionary.Remove
                            // returns false without error if no entry exists.
                            dictionary_0.Remove(oItem.TabItemID);

                            // The direct cast throws if the content is a different control type,
                            // and the outer handler catches it. The tab then stays in
                            // MultiTabItems.
                            ucSingleThumbNailView control = (ucSingleThumbNailView)oItem.TabContentControl;
                            //Close loaded Document and release its resources.
                            try
                            {
                                // Skips the release when the viewer or its document is already
                                // gone, so repeating it on the same view does nothing here.
                                if (control.singleThumbDocViewer != null && control.singleThumbDocViewer.LoadedDocument != null)
                                {
                                    control.singleThumbDocViewer.LoadedDocument.Dispose();
                                    control.singleThumbDocViewer.LoadedDocument.Close(true);
                                    // Unload runs only while the viewer still reports being
                                    // loaded. Afterwards both references are cleared, so the view
                                    // no longer points at the document.
                                    if (control.singleThumbDocViewer.IsLoaded)
                                        control.singleThumbDocViewer.Unload();
                                    control.singleThumbDocViewer.LoadedDocument = null;
                                    control.singleThumbDocViewer = null;
                                }
                            }
                            catch (Exception ex)
                            {
                                // The failure is logged and teardown continues, so the tab can
                                // still be removed below.
                                cGlobalSettings.cLogger_0.method_16("Unable to close loaded document:", ex, true);
                            }
                            // Clears the page list and the content reference before removal, so
                            // neither the view model nor the tab keeps pointing at the view's
                            // pages.
                            control.singleThumbNailViewModel_0.pdfPages = null;
                            oItem.TabContentControl = null;
                            MultiTabItems.Remove(oItem);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("MainTabViewModel:: CloseTabItemsCurrenttab: ", ex, true);
                        }
                    }
                }
                else
                {
                    // The loop ends only once MultiTabItems is empty, so each CloseTabAsync call
                    // has to remove a tab from it. Each pass picks whichever tab is selected at
                    // that moment.
                    while (MultiTabItems.Count > 0)
                    {
                        var oItem = MultiTabItems.FirstOrDefault(x => x.IsSelected == true);
                        try
                        {
                            await ((MainWindow)App.object_0).oHeader.CloseTabAsync(oItem, true);
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("MainTabViewModel:: CloseTabItemsAlltab: ", ex, true);
                        }

                    }
                }
                

                // Runs after either branch. Once no tabs remain, it calls App.smethod_0 and the
                // window's method_32, and any failure from them is only logged.
                if (MultiTabItems == null | MultiTabItems?.Count <= 0)
                {
                    try
                    {
                        App.smethod_0();
                        ((MainWindow)App.object_0).method_32();
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("MainTabViewModel:: ForcefullyExit: ", ex, true);
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MainTabViewModel:: CloseTabItemsCurrenttab: ", ex, true);
            }

        }

        /// <summary>
        /// CloseCurrentTabByContextMenu
        /// </summary>
        public void CloseCurrentTabByContextMenu()
        {
            // Same teardown as the single-tab branch of CloseCurrentTab. The difference is that
            // when the last tab goes, this method resets the window to its home state itself.
            var tabItemModel = MultiTabItems.FirstOrDefault(x => x.IsSelected == true);
            if (tabItemModel != null)
            {
                try
                {
					if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
					{
						((MainWindow)App.object_0).cActionEdit_0.bText = false;
						((MainWindow)App.object_0).cActionEdit_0.bTextCallout = false;
						((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = false;
						((MainWindow)App.object_0).cActionForm_0.bText = false;
						((MainWindow)App.object_0).cActionForm_0.bCheck = false;
					}
					// Drops this tab's entry, keyed by TabItemID.
					dictionary_0.Remove(tabItemModel.TabItemID);

                    ucSingleThumbNailView control = (ucSingleThumbNailView)tabItemModel.TabContentControl;
                    //Close loaded Document and release its resources.
                    try
                    {
                        if (control.singleThumbDocViewer != null && control.singleThumbDocViewer.LoadedDocument != null)
                        {
                            control.singleThumbDocViewer.LoadedDocument.Dispose();
                            control.singleThumbDocViewer.LoadedDocument.Close(true);
                            if (control.singleThumbDocViewer.IsLoaded)
                                control.singleThumbDocViewer.Unload();
                            control.singleThumbDocViewer.LoadedDocument = null;
                            control.singleThumbDocViewer = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to close loaded document:", ex, true);
                    }
                    // Clears the page list and content reference before the tab is removed from
                    // the collection.
                    control.singleThumbNailViewModel_0.pdfPages = null;
                    tabItemModel.TabContentControl = null;
                    MultiTabItems.Remove(tabItemModel);

                    // After the last tab is removed, the shared dictionary_0 is cleared. The home
                    // panel is then raised above the main panel by giving it the higher Z-index,
                    // 101 over 100.
                    if (MultiTabItems == null | MultiTabItems.Count <= 0)
                    {
                        cGlobalSettings.dictionary_0.Clear();   
						// Then the home button is shown and SelectionType is set to 14. The page
						// viewer and header panel collapse, the home control's zControl_Loaded
						// runs again with null arguments, and UpdateSaveSaveAsOtherOptions(true)
						// is called.
						System.Windows.Controls.Panel.SetZIndex(((MainWindow)App.object_0).oMain, 100);
						System.Windows.Controls.Panel.SetZIndex(((MainWindow)App.object_0).oHome, 101);
						((MainWindow)App.object_0).btnHome.Visibility = Visibility.Visible;
                        ((MainWindow)App.object_0).SelectionType = 14;
                        ((MainWindow)App.object_0).oMain.stkPageViewer.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.object_0).oHome.zControl_Loaded(null, null);
                        ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Collapsed;
                        ((MainWindow)App.object_0).UpdateSaveSaveAsOtherOptions(true);
                    }

                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("MainTabViewModel:: CloseCurrentTabByContextMenu: ", ex, true);
                }
            }
        }

        /// <summary>
        /// ClosetabbyItem
        /// </summary>
        /// <param name="tabItemModel"></param>
        public void CloseTab(TabItemModel tabItemModel)
        {
            // A null argument is ignored. Unlike the other close methods, this one leaves the tool
            // flags alone and does nothing extra when the last tab is removed.
            if (tabItemModel != null)
            {
                try
                {



                    // If a step before Remove fails, the error is logged and the tab stays in
                    // MultiTabItems.
                    dictionary_0.Remove(tabItemModel.TabItemID);

                    ucSingleThumbNailView control = (ucSingleThumbNailView)tabItemModel.TabContentControl;
                    //Close loaded Document and release its resources.
                    try
                    {
                        if (control.singleThumbDocViewer != null && control.singleThumbDocViewer.LoadedDocument != null)
                        {
                            control.singleThumbDocViewer.LoadedDocument.Dispose();
                            control.singleThumbDocViewer.LoadedDocument.Close(true);
                            if (control.singleThumbDocViewer.IsLoaded)
                                control.singleThumbDocViewer.Unload();
                            control.singleThumbDocViewer.LoadedDocument = null;
                            control.singleThumbDocViewer = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to close loaded document:", ex, true);
                    }
                    // Clears the page list and content reference so neither stays attached after
                    // removal.
                    control.singleThumbNailViewModel_0.pdfPages = null;
                    tabItemModel.TabContentControl = null;
                    MultiTabItems.Remove(tabItemModel);

                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("MainTabViewModel:: ClosetabbyItem: ", ex, true);
                }
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adding BindTabControl
        /// </summary>
        public void method_19(string _pdfFullPath)
        {
            // Example: with tabs 1 and 3 open, a new file gets ID 4. Reopening the file shown in
            // tab 3 creates nothing and just selects tab 3.
            try
            {
                if (MultiTabItems == null)
                    MultiTabItems = new ObservableCollection<TabItemModel>();

                // Starts at 0, so the first tab ever added gets ID 1.
                int iMaxTabItemID = 0;

                if (MultiTabItems.Count > 0)
                    iMaxTabItemID = MultiTabItems.Max(x => x.TabItemID);

                iMaxTabItemID = iMaxTabItemID + 1;
                int SelectedID = -1;
                // string.Compare with ignoreCase true treats paths that differ only in letter case
                // as the same file. No other normalization is done, so a relative path and an
                // absolute path to the same file open as separate tabs.
                var SelectedItems = MultiTabItems.Where(x => string.Compare(x.PdfFullPath, _pdfFullPath, true) == 0);
                if (SelectedItems != null && SelectedItems.Count() > 0)
                    SelectedID = SelectedItems.Select(x => x.TabItemID).First();
                
                // SelectedID stays -1 when nothing matches. IDs start at 1, so any match is at
                // least 1 and takes this branch.
                if (SelectedID >= 0)
                {
                    iMaxTabItemID = SelectedID;
                    SetActiveRecentItems(_pdfFullPath);
                }
                else
                {
                    SetActiveRecentItems(_pdfFullPath);
                    
                    string _pdfName = Path.GetFileName(_pdfFullPath);

                    // The new view gets the path through method_3 and the ID through method_1, and
                    // the ID is also stored on its TabItemID. The tab is added unselected and is
                    // selected by the loop below.
                    ucSingleThumbNailView ucControl = new ucSingleThumbNailView();
                    ucControl.AllowDrop = true;
                    ucControl.method_3(_pdfFullPath);

                    ucControl.method_1(iMaxTabItemID);
                    ucControl.TabItemID = iMaxTabItemID;


                    MultiTabItems.Add(new TabItemModel()
                    {
                        TabItemID = iMaxTabItemID,
                        PdfName = _pdfName,
                        PdfFullPath = _pdfFullPath,
                        IsSelected = false,
                        IsSaveOptionEnabled = false,
                        TabContentControl = ucControl
                    });


                }
                ((MainWindow)App.object_0).oMain.grdBottom.Visibility = Visibility.Visible;
                ((MainWindow)App.object_0).oMain.grdDropImage.Visibility = Visibility.Collapsed;
                // All is used only for its side effect. The lambda always returns true, so every
                // tab is visited and only the tab whose ID equals iMaxTabItemID ends up selected.
                MultiTabItems.All(p =>
                {
                    if (p.TabItemID != iMaxTabItemID)
                        p.IsSelected = false;
                    else
                        p.IsSelected = true;

                    return true;
                });
              
               
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("MultiTabViewModel.cs::BindTabControl()", ex, true);
            }
        }

        /// <summary>
        /// update Is Active flag for recent files and folders
        /// </summary>
        private void SetActiveRecentItems(string _pdfFullPath)
        {
            // Creates the window's cHome_0 if it is absent. It then marks the recent file with
            // this exact path, and the recent folder for its directory, as active.
            if (((MainWindow)App.object_0).cHome_0 == null)
                ((MainWindow)App.object_0).cHome_0 = new cHome();

            string folderPath = Path.GetDirectoryName(_pdfFullPath);
            var oHome = ((MainWindow)App.object_0).cHome_0;

            if (oHome.observableRecentFiles != null && oHome.observableRecentFiles.Count > 0)
            {
                // This match is case-sensitive, unlike the one in method_19. Flags are only ever
                // set to true here; other entries are not reset.
                cRecentFiles oFile = oHome.observableRecentFiles.Where(x => x.FilePath == _pdfFullPath).FirstOrDefault();
                if (oFile != null)
                    oFile.IsActiveFile = true;
                // The collection is reassigned to RecentFilesList even when no entry matched.
                oHome.RecentFilesList = oHome.observableRecentFiles;
            }

            if (oHome.observableRecentFolders != null && oHome.observableRecentFolders.Count > 0)
            {
                // Matches on the directory from Path.GetDirectoryName, compared case-sensitively.
                cRecentFolders oFolder = oHome.observableRecentFolders.Where(x => x.folderpath == folderPath).FirstOrDefault();
                if (oFolder != null)
                    oFolder.bIsActive = true;
                oHome.RecentFoldersList = oHome.observableRecentFolders;
            }
        }
 
        #endregion
    }
    #endregion
}
