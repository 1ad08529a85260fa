/*
 * Runs a WPF home dashboard: on load it fills localized captions, shows a license panel based on
 * the main window's product status, and binds recent files, starred files or recent folders into a
 * grid or a thumbnail list. Two dependency properties hold the shared state: LeftMenuItemType
 * chooses the list and ViewItemType chooses the layout. Handlers set them, then call method_3 or
 * BindFoldersList to rebuild. Nearly all work goes through App.object_0 cast to MainWindow and its
 * cHome_0 helper, which Loaded creates when absent. Most tool buttons open a file dialog first and
 * switch the main panel only when it returns true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Diagnostics;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.Views;
using System.Windows.Media.Imaging;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucHome.xaml
    /// </summary>
    public partial class ucHome : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by method_0 for the plain CLR properties OpenFolder and Open; the two dependency
        /// properties below do not go through it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;        
        /// <summary>
        /// Chooses which left-menu list is shown and defaults to -1 before load. Values set in this
        /// class: 0 from btnCreatePDF_Click, 1 from the recent-files button and Loaded, 2 from
        /// starred, 3 from recent folders, 4 from settings and 5 from about. method_3 builds a list
        /// only for 1 and 2; BindFoldersList does not read it.
        /// </summary>
        internal static readonly DependencyProperty LeftMenuItemTypeProperty = DependencyProperty.Register("LeftMenuItemType", typeof(Int32), typeof(ucHome), new PropertyMetadata(-1));
        /// <summary>
        /// Chooses the layout for the file lists. In method_3, 0 binds the DataGrid, and any other
        /// value binds the thumbnail ListView: 1 from the thumbnail button, or -1 left after an
        /// empty list or a clear. It also chooses the lock icon size: 55 for 0 and 120 otherwise.
        /// </summary>
        internal static readonly DependencyProperty ViewItemTypeProperty = DependencyProperty.Register("ViewItemType", typeof(Int32), typeof(ucHome), new PropertyMetadata(-1));

        /// <summary>
        /// Typed wrapper over LeftMenuItemTypeProperty; the cast in the getter relies on the Int32
        /// type given at registration.
        /// </summary>
        public Int32 LeftMenuItemType
        {
            get { return (Int32)GetValue(LeftMenuItemTypeProperty); }
            set { SetValue(LeftMenuItemTypeProperty, value); }
        }

        /// <summary>
        /// Wrapper over ViewItemTypeProperty. Assigning it does not rebind anything by itself, so
        /// callers follow it with method_3 or BindFoldersList.
        /// </summary>
        public Int32 ViewItemType
        {
            get { return (Int32)GetValue(ViewItemTypeProperty); }
            set { SetValue(ViewItemTypeProperty, value); }
        }

        private String openFolder;
        /// <summary>
        /// Caption text filled from IDS_BATCHCONVERT_OPENFOLDER in SetLanguageContent. The setter
        /// raises PropertyChanged, so anything bound to it picks up the localized value after load.
        /// </summary>
        public string OpenFolder
        {
            get
            {
                return this.openFolder;
            }
            set
            {
                this.openFolder = value;
                this.method_0(nameof(OpenFolder));
            }
        }
        private String open;
        /// <summary>
        /// Same pattern as OpenFolder, filled from IDS_BTN_OPEN.
        /// </summary>
        public string Open
        {
            get
            {
                return this.open;
            }
            set
            {
                this.open = value;
                this.method_0(nameof(Open));
            }
        }
        /// <summary>
        /// Raises PropertyChanged for the given property name. The handler is copied into a local
        /// first, so an unsubscription between the null check and the call cannot leave it null.
        /// With no subscribers, nothing happens.
        /// </summary>
        public void method_0(String propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Constructor
        /// <summary>
        /// Hosting window, captured in zControl_Loaded because Window.GetWindow walks the visual
        /// tree, which is only complete once the control is loaded.
        /// </summary>
        Window parentWindow = null;
        /// <summary>
        /// Builds only the XAML tree; all data binding waits for zControl_Loaded, which needs the
        /// main window's cHome_0.
        /// </summary>
        public ucHome()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Applies language-specific styles from the code returned by
        /// cGlobalSettings.cScanSettings_0.method_16().method_0(). For "fr", only btnUpgrade gets
        /// btn_upgradeNow_ML_styl and the method returns. For "ru", one styleHomeButons_ML instance
        /// goes to all eight tool buttons. Any other code leaves the XAML styles unchanged.
        /// FindResource throws when a key is missing, and the Loaded handler catches that.
        /// </summary>
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                ((FrameworkElement)this.btnUpgrade).Style = this.FindResource((object)"btn_upgradeNow_ML_styl") as Style;
                return;
            }
            // Reached only when the code is not "fr"; every code other than "ru" exits here.
            if (!(cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru"))
                return;
            // One Style object is shared by all eight buttons, which WPF allows because a Style
            // can be applied to many elements.
            Style style = this.FindResource((object)"styleHomeButons_ML") as Style;
            ((FrameworkElement)this.btnProtextPDF).Style = style;
            ((FrameworkElement)this.btnSignPdf).Style = style;
            ((FrameworkElement)this.btnCompressPdf).Style = style;
            ((FrameworkElement)this.btnAddNotes).Style = style;
            ((FrameworkElement)this.btnCombine).Style = style;
            ((FrameworkElement)this.btnConvert).Style = style;
            ((FrameworkElement)this.btnEditPdf).Style = style;
            ((FrameworkElement)this.btnOpenPdf).Style = style;
        }

        /// <summary>
        /// Fills captions, descriptions and tooltips from cResourceManager string keys. It runs
        /// from zControl_Loaded before ContentMultilingual, so the styles are applied to buttons
        /// that already hold their text.
        /// </summary>
        private void SetLanguageContent()
        {
            this.txtRecommendedTools.Text = cResourceManager.GetString("IDS_RECOMMENDED_TOOLS");
            this.btnRecentFIles.Content = (object) cResourceManager.GetString("IDS_RECENT_Files");
            this.btnCreatePDF.Content = (object) cResourceManager.GetString("IDS_ACTIVATION_MERGEHEADER");
            this.btnStarFiles.Content = (object) cResourceManager.GetString("IDS_STARRED_Files");
            this.btnRecentFolders.Content = (object) cResourceManager.GetString("IDS_RECENT_FOLDERS");
            this.btnHomeSettingS.Content = (object) cResourceManager.GetString("IDS_SETTINGS");
            this.btnHomeAbout.Content = (object) cResourceManager.GetString("IDS_ABOUT_US");
            // Fetched once and shared by the two open buttons, so both show the same text.
            string openPdfText = cResourceManager.GetString("IDS_OPEN_PDF_FILE");
            this.btnOpenFiles.Content = (object) openPdfText;
            this.btnOpenPdfFile.Content = (object) openPdfText;
            ((System.Windows.Controls.ContentControl) this.btnBrowse).Content =
                (object) cResourceManager.GetString("IDS_BROWSE");
            this.txtRegVer.Text = cResourceManager.GetString("IDS_REGISTEREDVERSION");
            this.txtNoMsg1.Text = cResourceManager.GetString("IDS_NOR_RECENTFILES");
            this.txtNoMsg2.Text = cResourceManager.GetString("IDS_ANYPDFFILE");
            // The initial header matches the recent-files list that Loaded selects; method_3 and
            // BindFoldersList overwrite it when the menu changes.
            this.txtMenuText.Text = cResourceManager.GetString("IDS_RECENT_Files");
            this.btnOpenPdf.Content = (object) cResourceManager.GetString("IDS_OPEN_PDF_FILE");
            this.btnOpenPdf.Description = cResourceManager.GetString("");
            // Each tool tile takes its caption in Content and a second line of text in
            // Description.
            this.btnEditPdf.Content = (object) cResourceManager.GetString("IDS_HOME_EDITPDF");
            this.btnEditPdf.Description = cResourceManager.GetString("IDS_HOME_EDITPDF_DES");
            this.btnConvert.Content = (object) cResourceManager.GetString("");
            this.btnConvert.Description = cResourceManager.GetString("");
            this.btnCombine.Content = (object) cResourceManager.GetString("IDS_HOME_COMBINEPDF");
            this.btnCombine.Description = cResourceManager.GetString("IDS_HOME_COMBINEPDF_DES");
            this.btnAddNotes.Content = (object) cResourceManager.GetString("IDS_HOME_NOTESPDF");
            this.btnAddNotes.Description = cResourceManager.GetString("IDS_HOME_NOTESPDF_DES");
            this.btnPDFtoWord.Content = (object) cResourceManager.GetString("IDS_HOME_PDFTOWORD");
            this.btnPDFtoWord.Description = cResourceManager.GetString("IDS_HOME_PDFTOWORD_DES");
            this.btnPDFtoexcel.Content = (object) cResourceManager.GetString("IDS_HOME_PDFTOEXCEL");
            this.btnPDFtoexcel.Description = cResourceManager.GetString("IDS_HOME_PDFTOEXCEL_DES");
            this.btnProtextPDF.Content = (object) cResourceManager.GetString("");
            this.btnProtextPDF.Description = cResourceManager.GetString("");
            this.btnSignPdf.Content = (object) cResourceManager.GetString("");
            this.btnSignPdf.Description = cResourceManager.GetString("");
            this.btnCompressPdf.Content = (object) cResourceManager.GetString("");
            this.btnCompressPdf.Description = cResourceManager.GetString("");
            // Texts for the upgrade panel, which method_2 shows only for the Trial, TrialExpired
            // and Expired statuses.
            this.lblHeader.Text = cResourceManager.GetString("IDS_HOME_TRAIL_HEADER");
            this.lblFeature1.Text = cResourceManager.GetString("IDS_HOME_TRAIL_FEATURE1");
            this.lblFeature2.Text = cResourceManager.GetString("IDS_HOME_TRAIL_FEATURE2");
            this.lblFeature3.Text = cResourceManager.GetString("IDS_HOME_TRAIL_FEATURE3");
            this.lblFeature4.Text = cResourceManager.GetString("IDS_HOME_TRAIL_FEATURE4");
            this.lblFeature5.Text = cResourceManager.GetString("IDS_HOME_TRAIL_FEATURE5");
            ((System.Windows.Controls.ContentControl) this.btnUpgrade).Content =
                (object) cResourceManager.GetString("IDS_PURCHASENOW");
            ((System.Windows.Controls.ContentControl) this.btnAlreadyPurchase).Content =
                (object) cResourceManager.GetString("IDS_HOME_ALREADYPURCHASE");
            ((System.Windows.FrameworkElement) this.btnListview).ToolTip =
                (object) cResourceManager.GetString("IDS_TOOLTIP_LIST");
            ((System.Windows.FrameworkElement) this.btnThumbview).ToolTip =
                (object) cResourceManager.GetString("IDS_TOOLTIP_THUMB");
            ((System.Windows.FrameworkElement) this.btnCLearList).ToolTip =
                (object) cResourceManager.GetString("IDS_CLEARLIST");
            ((System.Windows.FrameworkElement) this.btnMoreOptions).ToolTip =
                (object) cResourceManager.GetString("IDS_MOREOPTIONS");
            ((System.Windows.Controls.HeaderedItemsControl) this.menuCreatePdf).Header =
                (object) cResourceManager.GetString("IDS_BLANK_PDF");
            ((System.Windows.Controls.HeaderedItemsControl) this.menuSearchRedactPdf).Header =
                (object) cResourceManager.GetString("IDS_SEC_SEARCHREDACT");
            // Assigned through the properties rather than the fields, so PropertyChanged is raised
            // for each.
            this.OpenFolder = cResourceManager.GetString("IDS_BATCHCONVERT_OPENFOLDER");
            this.Open = cResourceManager.GetString("IDS_BTN_OPEN");
        }

        /// <summary>
        /// Loaded handler that prepares the whole view, and the order of steps matters. Captions
        /// and styles come first. Then cHome_0 is created if the main window has none, because
        /// every later step reads it. The menu is set to recent files, the license panel is
        /// refreshed and recent files are loaded into cHome_0. Only then does method_3 bind. Any
        /// exception along the way is logged and leaves the view partly filled.
        /// </summary>
        internal void zControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.parentWindow = Window.GetWindow((DependencyObject) this);
                this.SetLanguageContent();
                this.ContentMultilingual();
                // Creates the shared helper lazily; once created it stays on the main window and
                // is reused when the control loads again.
                if (((MainWindow) App.object_0).cHome_0 == null)
                    ((MainWindow) App.object_0).cHome_0 = new cHome();
                // Starts on the recent-files list. stkNorecentItems is hidden so the empty message
                // appears only if method_3 finds nothing.
                this.LeftMenuItemType = 1;
                ((System.Windows.UIElement) this.stkNorecentItems).Visibility = Visibility.Collapsed;
                this.method_2();
                ((MainWindow) App.object_0).cHome_0.LoadRecentFiles();
                // ViewItemType becomes 0 (grid) only when observableRecentFiles has entries;
                // otherwise it keeps its current value, which is -1 on the first load.
                if (((MainWindow) App.object_0).cHome_0.observableRecentFiles != null)
                {
                    if (((MainWindow) App.object_0).cHome_0.observableRecentFiles.Count > 0)
                        this.ViewItemType = 0;
                }

                this.method_3();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: UserControl_Loaded: ", ex, true);
            }
        }

        /// <summary>
        /// Shows one license panel according to GetProductStatus. Both panels are collapsed first,
        /// so a status change between calls never leaves both visible. Trial, TrialExpired and
        /// Expired show the upgrade panel, Registered shows stkRegistered, and any other status
        /// leaves both hidden.
        /// </summary>
        public void method_2()
        {
            try
            {
                ((UIElement) this.bdLeftUpgradePanel).Visibility = Visibility.Collapsed;
                ((UIElement) this.stkRegistered).Visibility = Visibility.Collapsed;
                switch (((MainWindow) App.object_0).GetProductStatus())
                {
                    case cClientEnum.enProductStatus.Trial:
                        ((UIElement) this.bdLeftUpgradePanel).Visibility = Visibility.Visible;
                        break;
                    case cClientEnum.enProductStatus.TrialExpired:
                        ((UIElement) this.bdLeftUpgradePanel).Visibility = Visibility.Visible;
                        break;
                    case cClientEnum.enProductStatus.Registered:
                        ((UIElement) this.stkRegistered).Visibility = Visibility.Visible;
                        break;
                    case cClientEnum.enProductStatus.Expired:
                        ((UIElement) this.bdLeftUpgradePanel).Visibility = Visibility.Visible;
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: UpdateUIData: ", ex, true);
            }
        }

        /// <summary>
        /// Rebuilds the recent or starred file view from cHome_0.RecentFilesList according to
        /// LeftMenuItemType and ViewItemType. It resets every panel, filters and sorts the source,
        /// and fills each entry with a status text, a parsed date, a formatted size and a cover
        /// image. It then binds either the grid (ViewItemType 0) or the thumbnail list. With no
        /// entries, or with a menu other than 1 or 2, it shows the empty-state panel and sets
        /// ViewItemType to -1.
        /// </summary>
        public void method_3()
        {
            // The cover-image folder is listed before the try, so a missing or unreadable
            // cGlobalSettings.string_3 throws to the caller instead of being logged here. The
            // listing is taken once and searched for each entry.
            DirectoryInfo directoryInfo = new DirectoryInfo(cGlobalSettings.string_3);
            FileInfo[] files = directoryInfo.GetFiles();
            // Empty-state drawing. It stays null when the list has entries, which clears
            // ImgNoSource at the end of the try.
            object data = null;
            try
            {
                ((UIElement)this.scroll_recentList).Visibility = Visibility.Collapsed;
                ((UIElement)this.dgrecentFilesList).Visibility = Visibility.Collapsed;
                ((UIElement)this.dgrecentFoldersList).Visibility = Visibility.Collapsed;
                ((UIElement)this.stkNorecentItems).Visibility = Visibility.Collapsed;
                ((UIElement)this.bdNoItems).Visibility = Visibility.Collapsed;
                ((UIElement)this.stkviewPanel).Visibility = Visibility.Visible;
                ((UIElement)this.btnListview).Visibility = Visibility.Visible;
                ((UIElement)this.btnThumbview).Visibility = Visibility.Visible;
                ((UIElement)this.btnCLearList).Visibility = Visibility.Visible;
                // Stays null for any LeftMenuItemType other than 1 or 2, which sends control to
                // the empty-state branch.
                List<cRecentFiles> lstSource = (List<cRecentFiles>)null;
                if (LeftMenuItemType == 1)
                {
                    // Recent files: only active entries, with the newest DateLastOpened first. A
                    // null RecentFilesList leaves lstSource null.
                    if (((MainWindow)App.object_0).cHome_0.RecentFilesList != null)
                        lstSource = ((IEnumerable<cRecentFiles>)((MainWindow)App.object_0).cHome_0.RecentFilesList).Where<cRecentFiles>((Func<cRecentFiles, bool>)(x => x.IsActiveFile)).OrderByDescending<cRecentFiles, DateTime>((Func<cRecentFiles, DateTime>)(x => x.DateLastOpened)).ToList<cRecentFiles>();
                    this.txtMenuText.Text = cResourceManager.GetString("IDS_RECENT_Files");
                }
                else if (LeftMenuItemType == 2)
                {
                    ((UIElement)this.btnCLearList).Visibility = Visibility.Collapsed;
                    // The starred view hides the clear button. Its filter keeps entries that are
                    // both starred and active, ordered the same way as the recent list.
                    if (((MainWindow)App.object_0).cHome_0.RecentFilesList != null)
                        lstSource = ((IEnumerable<cRecentFiles>)((MainWindow)App.object_0).cHome_0.RecentFilesList).Where<cRecentFiles>((Func<cRecentFiles, bool>)(x =>
                        {
                            if (x.IsStarredFile)
                                return x.IsActiveFile;
                            return false;
                        })).OrderByDescending<cRecentFiles, DateTime>((Func<cRecentFiles, DateTime>)(x => x.DateLastOpened)).ToList<cRecentFiles>();
                    this.txtMenuText.Text = cResourceManager.GetString("IDS_STARRED_Files");
                }
                // Non-empty list: the view buttons are enabled and each entry is updated in place.
                // The sort above used the DateLastOpened values held before this loop rewrites
                // them.
                if (lstSource != null && lstSource.Count > 0)
                {
                    ((UIElement)this.btnCLearList).IsEnabled = true;
                    ((UIElement)this.btnListview).IsEnabled = true;
                    ((UIElement)this.btnThumbview).IsEnabled = true;
                    foreach (cRecentFiles cRecentFiles1 in lstSource)
                    {
                        cRecentFiles cRecentFilesItem = cRecentFiles1;
                        // method_5 reads LastOpened as a tick count. It returns the display text
                        // and outputs the parsed DateTime, or default(DateTime) when the text is
                        // empty, not a number or out of range.
                        DateTime dt = new DateTime();
                        cRecentFilesItem.FileStatus = this.method_5(cRecentFilesItem.LastOpened.ToString(), out dt);
                        cRecentFilesItem.DateLastOpened = dt;
                        // FileSize is replaced in place with the value method_29 returns for the
                        // current FileSize.
                        cRecentFilesItem.FileSize = ((MainWindow) App.object_0).method_29(cRecentFilesItem.FileSize);
                        // Try per entry: a failing cover lookup is logged, and the loop continues
                        // with the next file.
                        try
                        {
                            // When PDFActionManager.smethod_1().method_18 returns true for the
                            // path, a lock image replaces the cover: the 55 variant for the grid
                            // (ViewItemType 0) and the 120 variant for thumbnails.
                            if (PDFActionManager.smethod_1().method_18(cRecentFilesItem.FilePath))
                                cRecentFilesItem.FileCover = this.ViewItemType == 0
                                    ? "/Images/lock_pdf_55.png"
                                    : "/Images/lock_pdf_120.png";
                            else
                            {
                                // Otherwise, looks for a file in the cover folder whose name
                                // equals ImageName exactly, using an ordinal, case-sensitive
                                // comparison. When none matches, FileCover keeps the value it
                                // already had.
                                string fileName = ((IEnumerable<FileInfo>) files).Where<FileInfo>(
                                        (Func<FileInfo, bool>) (x => x.Name == cRecentFilesItem.ImageName))
                                    .Select<FileInfo, string>(
                                        (Func<FileInfo, string>) (x => x.Name)).FirstOrDefault<string>();
                                if (fileName != null)
                                    cRecentFilesItem.FileCover = Path.Combine(cGlobalSettings.string_3, fileName);
                            }
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("Unable to load file: ", ex, true);
                        }
                    }

                    // Any ViewItemType other than 0, including the -1 left by an earlier empty
                    // state, binds the thumbnail ListView inside scroll_recentList; 0 binds the
                    // DataGrid. Tag holds the same list as ItemsSource, and UpdateLayout forces an
                    // immediate layout pass.
                    if (ViewItemType != 0)
                    {
                        ((UIElement) this.bdNoItems).Visibility = Visibility.Visible;
                        ((UIElement) this.scroll_recentList).Visibility = Visibility.Visible;
                        ((ListView) this.lstRecentlist).ItemsSource = (IEnumerable) lstSource;
                        ((FrameworkElement) this.lstRecentlist).Tag = (object) lstSource;
                        ((UIElement) this.lstRecentlist).UpdateLayout();
                    }
                    else
                    {
                        ((UIElement) this.dgrecentFilesList).Visibility = Visibility.Visible;
                        ((ItemsControl) this.dgrecentFilesList).ItemsSource = (IEnumerable) lstSource;
                        ((FrameworkElement) this.dgrecentFilesList).Tag = (object) lstSource;
                        ((UIElement) this.dgrecentFilesList).UpdateLayout();
                    }
                }
                else
                {
                    ((UIElement) this.dgrecentFilesList).Visibility = Visibility.Collapsed;
                    ((UIElement) this.bdNoItems).Visibility = Visibility.Visible;
                    ((UIElement) this.btnCLearList).IsEnabled = false;
                    ((UIElement) this.btnListview).IsEnabled = false;
                    ((UIElement) this.btnThumbview).IsEnabled = false;
                    ((UIElement) this.stkNorecentItems).Visibility = Visibility.Visible;
                    ((UIElement) this.btnOpenPdfFile).Visibility = Visibility.Collapsed;
                    ((UIElement) this.btnBrowse).Visibility = Visibility.Collapsed;
                    // Marks the layout as unset, so the next method_3 call that has items goes to
                    // the thumbnail path unless a caller sets ViewItemType to 0 first.
                    this.ViewItemType = -1;
                    // The message and drawing depend on the menu. For any other menu value, data
                    // stays null and the two texts keep their previous content.
                    if (LeftMenuItemType == 1)
                    {
                        data = Application.Current.MainWindow.TryFindResource((object) "no_recent_filesDrawingImage");
                        this.txtNoMsg1.Text = cResourceManager.GetString("IDS_NORECENTFILE");
                        this.txtNoMsg2.Text = cResourceManager.GetString("IDS_NORECENTFILE_MSG");
                    }
                    else if (LeftMenuItemType == 2)
                    {
                        data = Application.Current.MainWindow.TryFindResource((object) "no_starred_filesDrawingImage");
                        this.txtNoMsg1.Text = cResourceManager.GetString("IDS_NOSTARFILE");
                        this.txtNoMsg2.Text = cResourceManager.GetString("IDS_NOSTARFILE_MSG");
                    }
                }

                ((System.Windows.Controls.Image) this.ImgNoSource).Source = (ImageSource) ((DrawingImage) data);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: BindList: ", ex, true);
            }
            finally
            {
                // Only drops the local references; neither DirectoryInfo nor FileInfo is
                // IDisposable, so there is nothing to release.
                directoryInfo = (DirectoryInfo) null;
                files = (FileInfo[]) null;
            }
        }

        /// <summary>
        /// Shows the recent-folder grid. LoadRecentFolders runs before the try, so its exceptions
        /// reach the caller. Active folders are sorted by Id in descending order, so Ids 3, 7 and 5
        /// show as 7, 5, 3. Folders have no thumbnail layout, so btnThumbview is hidden. An empty
        /// result shows the folder empty message and sets ViewItemType to -1.
        /// </summary>
        private void BindFoldersList()
        {
            ((MainWindow) App.object_0).cHome_0.LoadRecentFolders();
            object data = null;
            try
            {
                ((UIElement) this.stkviewPanel).Visibility = Visibility.Visible;
                this.txtMenuText.Text = cResourceManager.GetString("IDS_RECENT_FOLDERS");
                ((UIElement) this.scroll_recentList).Visibility = Visibility.Collapsed;
                ((UIElement) this.dgrecentFilesList).Visibility = Visibility.Collapsed;
                ((UIElement) this.dgrecentFoldersList).Visibility = Visibility.Collapsed;
                ((UIElement) this.btnThumbview).Visibility = Visibility.Collapsed;
                ((UIElement) this.btnCLearList).Visibility = Visibility.Visible;
                ((UIElement) this.btnListview).Visibility = Visibility.Visible;
                // A null observableRecentFolders makes Where throw ArgumentNullException, which
                // the catch below logs.
                List<cRecentFolders> list = ((IEnumerable<cRecentFolders>) ((MainWindow) App.object_0).cHome_0.observableRecentFolders).Where<cRecentFolders>((Func<cRecentFolders, bool>)(x => x.bIsActive)).OrderByDescending<cRecentFolders, int>((Func<cRecentFolders, int>)(x => x.Id)).ToList<cRecentFolders>();
                if (list != null && list.Count > 0)
                {
                    ((UIElement)this.dgrecentFoldersList).Visibility = Visibility.Visible;
                    ((UIElement)this.btnCLearList).IsEnabled = true;
                    ((UIElement)this.btnListview).IsEnabled = true;
                    ((UIElement)this.bdNoItems).Visibility = Visibility.Collapsed;
                    ((UIElement)this.stkNorecentItems).Visibility = Visibility.Collapsed;
                    ((ItemsControl)this.dgrecentFoldersList).ItemsSource = (IEnumerable)list;
                    ((FrameworkElement)this.dgrecentFoldersList).Tag = (object)list;
                    ((UIElement)this.dgrecentFoldersList).UpdateLayout();
                }
                else
                {
                    ((UIElement)this.dgrecentFoldersList).Visibility = Visibility.Collapsed;
                    ((UIElement)this.btnCLearList).IsEnabled = false;
                    ((UIElement)this.btnListview).IsEnabled = false;
                    ((UIElement)this.bdNoItems).Visibility = Visibility.Visible;
                    ((UIElement)this.stkNorecentItems).Visibility = Visibility.Visible;
                    ((UIElement)this.btnOpenPdfFile).Visibility = Visibility.Collapsed;
                    ((UIElement)this.btnBrowse).Visibility = Visibility.Collapsed;
                    data = Application.Current.MainWindow.TryFindResource((object)"no_recent_filesDrawingImage");
                    this.txtNoMsg1.Text = cResourceManager.GetString("IDS_NORECENTFOLDER");
                    this.txtNoMsg2.Text = cResourceManager.GetString("IDS_NORECENTFOLDER_MSG");
                    this.ViewItemType = -1;
                }
                ((System.Windows.Controls.Image)this.ImgNoSource).Source = (ImageSource)((DrawingImage)data);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHeader:: BindFoldersList: ", ex, true);
            }
        }

        /// <summary>
        /// Turns a tick-count string into a short "when opened" text and outputs the parsed time.
        /// Elapsed days are truncated to whole days. Opened 10 hours ago gives 0, so the IDS_Today
        /// text plus HH:mm:ss. Opened 30 hours ago gives 1, so the IDS_Yester text. Opened 50 hours
        /// ago gives 2, so a full yyyy/MM/dd HH:mm:ss stamp. A time in the future also yields a
        /// value below 1 and reads as today.
        /// </summary>
        public string method_5(string lastOpened, out DateTime openedOn)
        {
            openedOn = new DateTime();
            string description = string.Empty;
            try
            {
                // Null or empty input returns an empty text and leaves openedOn at
                // default(DateTime).
                if (string.IsNullOrEmpty(lastOpened))
                    return string.Empty;
                DateTime now = DateTime.Now;
                double num = 0.0;
                try
                {
                    lastOpened = lastOpened.Trim();
                    Int64 ticks = 0L;
                    // Text that is not a whole number also returns an empty text without changing
                    // openedOn.
                    if (!Int64.TryParse(lastOpened, out ticks))
                        return string.Empty;
                    // new DateTime(ticks) throws ArgumentOutOfRangeException for negative ticks or
                    // ticks beyond DateTime.MaxValue. The inner catch only logs it, so now stays
                    // DateTime.Now, the elapsed days become 0 and the text reads as today at the
                    // current time, while openedOn stays default.
                    now = new DateTime(ticks);
                    openedOn = now;
                }
                catch (Exception)
                {
                    cGlobalSettings.cLogger_0.method_17(string.Format("Fail to parse datetime value {0}",
                        (object)(lastOpened ?? "")), false);
                }

                // The int cast truncates toward zero before the value is stored in the double, so
                // the == 1.0 test below compares an exact whole number.
                num = (int)(DateTime.Now - now).TotalDays;
                // The slashes in the long format are escaped so they stay literal instead of
                // becoming the culture's date separator.
                if (num < 1.0)
                    description = cResourceManager.GetString("IDS_Today") + " " + now.ToString("HH:mm:ss");
                else if (num == 1.0)
                    description = cResourceManager.GetString("IDS_Yester") + " " + now.ToString("HH:mm:ss");
                else
                    description = now.ToString("yyyy\\/MM\\/dd HH:mm:ss");
                return description;
            }
            catch (Exception ex)
            {
                // Any other failure is logged, and whatever text was built so far, here still
                // empty, is returned.
                cGlobalSettings.cLogger_0.method_16("ucHome:: GetDescription: ", ex, true);
                return description;
            }
        }

        /// <summary>
        /// Builds a frozen WPF BitmapImage from encoded image bytes. Null input returns null, and
        /// bytes that cannot be decoded as an image end in the catch and also return null.
        /// </summary>
        public BitmapImage method_6(byte[] imageBytes)
        {
            try
            {
                if (imageBytes == null)
                    return null;
                BitmapImage bitmapImage = (BitmapImage) null;
                MemoryStream memoryStream = new MemoryStream(imageBytes);
                try
                {
                    // Constructing a System.Drawing.Bitmap checks the bytes and throws
                    // ArgumentException for data GDI+ cannot read. Reading moves the stream
                    // position, hence the rewind to 0 before WPF decodes it.
                    new System.Drawing.Bitmap((Stream) memoryStream);
                    memoryStream.Position = 0L;
                    bitmapImage = new BitmapImage();
                    bitmapImage.BeginInit();
                    bitmapImage.StreamSource = (Stream) memoryStream;
                    // With OnLoad, EndInit reads the whole stream immediately, which lets the
                    // finally block dispose the stream right afterwards.
                    bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                    bitmapImage.EndInit();
                    // Freezing makes the image read-only and usable from threads other than the
                    // one that created it.
                    bitmapImage.Freeze();
                }
                finally
                {
                    if (memoryStream != null)
                        ((IDisposable) memoryStream).Dispose();
                }

                return bitmapImage;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: GetSource: ", ex, true);
            }

            return (BitmapImage) null;
        }
        #endregion

        #region EventHandlers
        /// <summary>
        /// Opens a PDF chosen in the file dialog and switches the main window to its Views action.
        /// ShowPDFFileDialog returns a bool?, and only true goes on. false or null skip straight to
        /// the tracking call, which runs either way.
        /// </summary>
        private void Btn_openPDF_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
                    ((ucMain) ((MainWindow) App.object_0).oMain).method_4();
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.OpenPdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: Btn_openPDF_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Edit flow shared statement for statement with BtnSignPdf_Click and btnAddNotes_Click;
        /// only the tracking id differs. After a confirmed dialog it sets the Edit action with
        /// SelectionType 2 and replaces the children of ucMain's stkChildrens with the single
        /// ucAction_Edit_0 panel. It also sets the thumbnail view returned by
        /// cGlobalSettings.smethod_126 to Edit.
        /// </summary>
        private void btnEditPDF_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Edit, eLeftNavigation.Home);
                    ((MainWindow) App.object_0).SelectionType = 2;
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Edit_0);
                    // smethod_126 may yield null, so the assignment is guarded.
                    ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                    if (ucSingleThumbNailView != null)
                        ucSingleThumbNailView.eMainAction_0 = eMainAction.Edit;
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.EditPdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnEditPDF_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Empties the current list and rebinds. ItemsSource is reset before Items.Clear because
        /// WPF throws InvalidOperationException when Items is changed while ItemsSource is set.
        /// LeftMenuItemType 1 empties files through CleanList; any other value, not only 3, takes
        /// the folder branch. ViewItemType is set to -1 after the rebind, so it affects the next
        /// bind, not this one.
        /// </summary>
        private void btnCLearList_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((UIElement) this.stkNorecentItems).Visibility = Visibility.Visible;
                if (LeftMenuItemType == 1)
                {
                    ((ItemsControl) this.dgrecentFilesList).ItemsSource = (IEnumerable) null;
                    ((ItemsControl) this.dgrecentFilesList).Items.Clear();
                    ((MainWindow) App.object_0).cHome_0.CleanList();
                    this.method_3();
                }
                else
                {
                    ((ItemsControl) this.dgrecentFoldersList).ItemsSource = (IEnumerable) null;
                    ((ItemsControl) this.dgrecentFoldersList).Items.Clear();
                    ((MainWindow) App.object_0).cHome_0.CleanFoldersList();
                    this.BindFoldersList();
                }

                this.ViewItemType = -1;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnCLearList_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Removes the recent-file entry carried in the clicked control's Tag by its Id, then
        /// rebinds. A Tag of any other type makes the cast throw, and the catch logs it.
        /// </summary>
        private void btnRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control control = (Control) sender;
                if (control.Tag == null)
                    return;
                cRecentFiles recentFile = (cRecentFiles) control.Tag;
                if (recentFile != null)
                {
                    ((MainWindow) App.object_0).cHome_0.RemoveItem(recentFile.Id);
                    this.method_3();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnRemove_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Row click on the recent-file grid. Cells with TabIndex 3 are ignored. A file that exists
        /// is opened through cHome_0, and the tab control is moved to the selected tab model. A
        /// file that no longer exists is removed from the list instead, and the view rebinds.
        /// </summary>
        private void openFileFromRowClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGridCell dataGridCell = (DataGridCell) sender;
                if ((object) dataGridCell != null && dataGridCell.TabIndex != 3)
                {
                    cRecentFiles recentFile = (cRecentFiles) dataGridCell.Tag;
                    if (recentFile != null)
                    {
                        if (File.Exists(recentFile.FilePath))
                        {
                            ((MainWindow) App.object_0).cHome_0.OpenPDFFile(recentFile.FilePath);
                            // SingleOrDefault throws if more than one tab reports IsSelected, and
                            // the catch logs it. When no tab is selected it returns null, and the
                            // switch is skipped.
                            AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel = ((IEnumerable<AdvancedPDFEditor.ViewModel.TabItemModel>) App.AppViewModel.TabsViewModel.MultiTabItems).Where<AdvancedPDFEditor.ViewModel.TabItemModel>((Func<AdvancedPDFEditor.ViewModel.TabItemModel, bool>)(x => x.IsSelected)).SingleOrDefault<AdvancedPDFEditor.ViewModel.TabItemModel>();
                            // TabItemID counts from 1 while SelectedIndex counts from 0, so
                            // TabItemID 3 selects index 2.
                            if (tabItemModel != null)
                            {
                                ((Selector) ((MainWindow) App.object_0).ucMultiTabView_0.tabControl).SelectedIndex =
                                    tabItemModel.TabItemID - 1;
                                ((ucMain) ((MainWindow) App.object_0).oMain).method_4();
                            }
                        }
                        else
                        {
                            ((MainWindow) App.object_0).cHome_0.RemoveItem(recentFile.Id);
                            this.method_3();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: openFIlefromRowClick: ", ex, true);
            }
        }

        /// <summary>
        /// Row click on the folder grid; cells with TabIndex 1 are ignored. The folder path is
        /// wrapped in double quotes so that a path with spaces reaches explorer.exe as one
        /// argument.
        /// </summary>
        private void openFolderFromRowClick(object sender, RoutedEventArgs e)
        {
            try
            {
                DataGridCell dataGridCell = (DataGridCell) sender;
                if ((object) dataGridCell != null && dataGridCell.TabIndex != 1)
                {
                    cRecentFolders recentFolder = (cRecentFolders) dataGridCell.Tag;
                    if (recentFolder != null)
                        Process.Start("explorer.exe", "\"" + recentFolder.folderpath + "\"");
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: openFolderfromRowClick: ", ex, true);
            }
        }

        /// <summary>
        /// Same Edit flow as btnEditPDF_Click, differing only in the SignPdfBtn tracking id.
        /// </summary>
        private void BtnSignPdf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Edit, eLeftNavigation.Home);
                    ((MainWindow) App.object_0).SelectionType = 2;
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Edit_0);
                    ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                    if (ucSingleThumbNailView != null)
                        ucSingleThumbNailView.eMainAction_0 = eMainAction.Edit;
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SignPdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: BtnSignPdf_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Compress flow, entered only when method_47 returns false. After a confirmed dialog it
        /// sets the Tools action with SelectionType 13, mounts ucAction_Tools_0 and sets the
        /// thumbnail view to Tools. Tracking runs whether or not method_47 held the flow back.
        /// </summary>
        private void BtnCompressPdf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow) App.object_0).method_47())
                {
                    bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                    if (isOpened == true)
                    {
                        ((MainWindow) App.object_0).DefaultSettings(eMainAction.Tools, eLeftNavigation.Home);
                        ((MainWindow) App.object_0).SelectionType = 13;
                        ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                        ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                            (FrameworkElement) ((MainWindow) App.object_0).ucAction_Tools_0);
                        ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                        if (ucSingleThumbNailView != null)
                            ucSingleThumbNailView.eMainAction_0 = eMainAction.Tools;
                    }
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CompressPdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: BtnCompressPdf_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Creates a fresh OpenCombinePDF on every click for which method_47 returns false and
        /// passes it to Show_Progress. The earlier instance is dropped first, so each run starts
        /// from new state.
        /// </summary>
        private void btnCombine_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow) App.object_0).method_47())
                {
                    if (((MainWindow) App.object_0).openCombinePDF_0 != null)
                        ((MainWindow) App.object_0).openCombinePDF_0 = null;
                    ((MainWindow) App.object_0).openCombinePDF_0 = new OpenCombinePDF();
                    ((MainWindow) App.object_0).Show_Progress(((MainWindow) App.object_0).openCombinePDF_0, null, true);
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CombinePdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnCombine_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Conversion entry point that needs method_47 to return false and method_54 to return
        /// true. When method_54 returns false, the method returns before the tracking call.
        /// Otherwise method_53 runs, cGlobalSettings.bool_13 is cleared and ucMain.BatchConvert(0)
        /// starts.
        /// </summary>
        private void btnConvert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow) App.object_0).method_47())
                {
                    if (!((MainWindow) App.object_0).method_54())
                        return;
                    ((MainWindow) App.object_0).method_53();
                    cGlobalSettings.bool_13 = false;
                    ((ucMain) ((MainWindow) App.object_0).oMain).BatchConvert(0);
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CombinePdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnConvert_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Create flow: a confirmed dialog sets the Create action and mounts ucAction_Create_0 as
        /// the only child of stkChildrens. No SelectionType is set and no tracking call is made.
        /// </summary>
        private void btnCreate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Create, eLeftNavigation.Home);
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Create_0);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnCreate_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same gate and sequence as btnConvert_Click, also calling BatchConvert(0), but with no
        /// tracking call.
        /// </summary>
        private void btnPDFtoWord_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow) App.object_0).method_47())
                {
                    if (!((MainWindow) App.object_0).method_54())
                        return;
                    ((MainWindow) App.object_0).method_53();
                    cGlobalSettings.bool_13 = false;
                    ((ucMain) ((MainWindow) App.object_0).oMain).BatchConvert(0);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnPDFtoWord_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same as btnPDFtoWord_Click, except that BatchConvert receives 2.
        /// </summary>
        private void btnPDFtoexcel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow) App.object_0).method_47())
                {
                    if (!((MainWindow) App.object_0).method_54())
                        return;
                    ((MainWindow) App.object_0).method_53();
                    cGlobalSettings.bool_13 = false;
                    ((ucMain) ((MainWindow) App.object_0).oMain).BatchConvert(2);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnPDFtoexcel_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Security flow: a confirmed dialog sets SelectionType 8, mounts ucAction_Security_0 and
        /// sets the thumbnail view to Security. Tracking runs regardless of the dialog result.
        /// </summary>
        private void btnProtextPDF_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Security, eLeftNavigation.Home);
                    ((MainWindow) App.object_0).SelectionType = 8;
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Security_0);
                    ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                    if (ucSingleThumbNailView != null)
                        ucSingleThumbNailView.eMainAction_0 = eMainAction.Security;
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ProtectPdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnProtextPDF_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Identical to btnEditPDF_Click apart from the AddNotesBtn tracking id.
        /// </summary>
        private void btnAddNotes_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Edit, eLeftNavigation.Home);
                    ((MainWindow) App.object_0).SelectionType = 2;
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Edit_0);
                    ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
                    if (ucSingleThumbNailView != null)
                        ucSingleThumbNailView.eMainAction_0 = eMainAction.Edit;
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddNotesBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnAddNotes_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Accepts a single dropped .pdf and opens it through cHome_0. The extension is lower-cased
        /// and trimmed before the test, so "Report.PDF" and a path ending in ".pdf " both pass, and
        /// the path itself is trimmed before opening. Several files, or one file with another
        /// extension, show a message through method_34 instead. Drops without FileDrop data are
        /// ignored.
        /// </summary>
        private void grdMain_Drop(object sender, DragEventArgs e)
        {
            try
            {
                if (!e.Data.GetDataPresent(DataFormats.FileDrop))
                    return;
                string[] array = (string[]) e.Data.GetData(DataFormats.FileDrop);
                // The extension is read from the first entry before the count is checked; with
                // more than one file it goes unused.
                string extension = Path.GetExtension(array[0]);
                if (array.Length == 1)
                {
                    string s = extension.ToLower().Trim();
                    if (s != null && s == ".pdf")
                    {
                        e.Effects = DragDropEffects.None;
                        ((MainWindow) App.object_0).cHome_0.OpenPDFFile(array[0].Trim());
                    }
                    else
                        ((MainWindow) App.object_0).method_34(
                            cResourceManager.GetString("IDS_SELECT_ONLYPDF"),
                            (Window) App.object_0, false);
                }
                else
                    ((MainWindow) App.object_0).method_34(
                        cResourceManager.GetString("IDS_SELECT_ONE_FILE"),
                        (Window) App.object_0, false);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: grdMain_Drop: ", ex, true);
            }
        }

        /// <summary>
        /// Switches to the starred list and rebinds. ViewItemType is kept, so the current layout
        /// carries over.
        /// </summary>
        private void btnStarFiles_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LeftMenuItemType = 2;
                ((UIElement) this.stkNorecentItems).Visibility = Visibility.Collapsed;
                this.method_3();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.StarFilesBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnStarFiles_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Switches back to recent files and rebinds, keeping the current layout.
        /// </summary>
        private void btnRecentFIles_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LeftMenuItemType = 1;
                ((UIElement) this.stkNorecentItems).Visibility = Visibility.Collapsed;
                this.method_3();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RecentFilesBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnRecentFIles_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Folders have only one layout, so ViewItemType is set to 0 before BindFoldersList.
        /// </summary>
        private void btnRecentFolders_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LeftMenuItemType = 3;
                this.ViewItemType = 0;
                ((UIElement) this.stkNorecentItems).Visibility = Visibility.Collapsed;
                this.BindFoldersList();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.RecentFoldersBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnRecentFolders_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Marks menu 4 and opens the settings window on its GeneralSetting tab. The list is not
        /// rebuilt and no tracking call is made.
        /// </summary>
        private void btnHomeSettingS_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LeftMenuItemType = 4;
                ((MainWindow) App.object_0).Show_Setting((Window) App.object_0, frmSettings.enSettingsTabs.GeneralSetting);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnHomeSettingS_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Marks menu 5, shows the about window and then tracks the click; the list is not rebuilt.
        /// </summary>
        private void btnHomeAbout_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.LeftMenuItemType = 5;
                ((MainWindow) App.object_0).Show_AboutUs((Window) App.object_0);
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AboutUsSettingBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnHomeAbout_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Passes the Homepagebottomleft nag name, the UpgradeNow action and -1 to method_56, then
        /// tracks the click. There is no try here, so an exception from either call is not logged
        /// by this class and travels up the WPF event path.
        /// </summary>
        private void btnUpgrade_Click(object sender, RoutedEventArgs e)
        {
            Int32 iFirstTimeUse = -1;
            ((MainWindow) App.object_0).method_56(cTrackingParameters.eNagName.Homepagebottomleft.ToString(),
                cTrackingParameters.eNagActionType.UpgradeNow.ToString(), iFirstTimeUse);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.UpgradeNowBtn.ToString(),
                cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                eReminderEventType.None, eReminderOfType.APO);
        }

        /// <summary>
        /// Opens the activation window with the main window as its argument, then tracks the click.
        /// Like btnUpgrade_Click, it has no local catch.
        /// </summary>
        private void btnAlreadyPurchase_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow) App.object_0).Show_ActivationWithKey((Window) App.object_0);
            App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AlreadyPurchaseBtn.ToString(),
                cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                eReminderEventType.None, eReminderOfType.APO);
        }

        /// <summary>
        /// Toggles the star on a recent file. Recent files are reloaded first so the toggle applies
        /// to current data. The entry is found by name, trimmed and lower-cased on both sides, so "
        /// Report.pdf" matches "report.pdf".
        /// </summary>
        private void btnStarred_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).cHome_0.LoadRecentFiles();
                Control control = (Control)sender;
                if (control.Tag != null)
                {
                    var selectedFile = (cRecentFiles)control.Tag;
                    if (selectedFile != null)
                    {
                        var starredFile = ((IEnumerable<cRecentFiles>)((MainWindow)App.object_0).cHome_0.observableRecentFiles)
                            .Where<cRecentFiles>(
                                (Func<cRecentFiles, bool>) (x =>
                                    x.FileName.Trim().ToLower() == selectedFile.FileName.Trim().ToLower()))
                            .FirstOrDefault<cRecentFiles>();
                        // After the flip, the observable collection is assigned to
                        // RecentFilesList, because method_3 reads RecentFilesList, not
                        // observableRecentFiles.
                        starredFile.IsStarredFile = !starredFile.IsStarredFile;
                        ((MainWindow) App.object_0).cHome_0.RecentFilesList =
                            ((MainWindow) App.object_0).cHome_0.observableRecentFiles;
                        this.method_3();
                    }
                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnStarred_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Removes the folder entry held in the sender's Tag by its Id and rebinds the folder grid.
        /// </summary>
        private void btnFolderRemove_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Control control = (Control) sender;
                if (control.Tag != null)
                {
                    cRecentFolders recentFolder = (cRecentFolders) control.Tag;
                    if (recentFolder != null)
                    {
                        ((MainWindow) App.object_0).cHome_0.RemoveFolderItem(recentFolder.Id);
                        this.BindFoldersList();
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnFolderRemove_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Same as btnCreate_Click: a confirmed dialog switches to the Create action and mounts
        /// ucAction_Create_0, with no tracking call.
        /// </summary>
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Create, eLeftNavigation.Home);
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Create_0);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnBrowse_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Passes the file path of the recent entry in the Tag, together with true, to method_51.
        /// The finally block only clears locals.
        /// </summary>
        private void mnuOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            cRecentFiles recentFile = (cRecentFiles) null;
            Control control = (Control) null;
            try
            {
                control = (Control) sender;
                if (control.Tag == null)
                    return;
                recentFile = (cRecentFiles) control.Tag;
                if (recentFile != null)
                    ((MainWindow) App.object_0).method_51(recentFile.FilePath, true);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: mnuOpenFolder_Click: ", ex, true);
            }
            finally
            {
                recentFile = (cRecentFiles) null;
                control = (Control) null;
            }
        }

        /// <summary>
        /// Sets the grid layout and rebinds. Menus 1 and 2 go to method_3; every other value (0, 3,
        /// 4, 5 or -1) goes to BindFoldersList.
        /// </summary>
        private void btnListview_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ViewItemType = 0;
                if (LeftMenuItemType == 1 || LeftMenuItemType == 2)
                    this.method_3();
                else
                    this.BindFoldersList();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ListView.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnListview_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Sets the thumbnail layout and always calls method_3. With LeftMenuItemType 3, method_3
        /// builds no file list, shows the empty state and sets ViewItemType back to -1.
        /// </summary>
        private void btnThumbview_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.ViewItemType = 1;
                this.method_3();
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ThumbnailView.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnThumbview_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Open button on a recent entry: the same logic as openFileFromRowClick, without the
        /// TabIndex filter.
        /// </summary>
        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            cRecentFiles recentFile = (cRecentFiles) null;
            Control control = (Control) null;
            try
            {
                control = (Control) sender;
                if (control.Tag != null)
                {
                    recentFile = (cRecentFiles) control.Tag;
                    if (recentFile != null)
                    {
                        // A path that no longer exists is removed from the list and the view
                        // rebinds, instead of being opened.
                        if (File.Exists(recentFile.FilePath))
                        {
                            ((MainWindow) App.object_0).cHome_0.OpenPDFFile(recentFile.FilePath);
                            AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel = ((IEnumerable<AdvancedPDFEditor.ViewModel.TabItemModel>) App.AppViewModel.TabsViewModel.MultiTabItems).Where<AdvancedPDFEditor.ViewModel.TabItemModel>((Func<AdvancedPDFEditor.ViewModel.TabItemModel, bool>)(x => x.IsSelected)).SingleOrDefault<AdvancedPDFEditor.ViewModel.TabItemModel>();
                            if (tabItemModel != null)
                            {
                                ((Selector) ((MainWindow) App.object_0).ucMultiTabView_0.tabControl).SelectedIndex =
                                    tabItemModel.TabItemID - 1;
                                ((ucMain) ((MainWindow) App.object_0).oMain).method_4();
                            }
                        }
                        else
                        {
                            ((MainWindow) App.object_0).cHome_0.RemoveItem(recentFile.Id);
                            this.method_3();
                        }
                    }

                    return;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: btnOpen_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Creates a blank one-page PDF in the user's Documents folder (SpecialFolder.Personal) and
        /// opens it, unless method_47 returns true. The tracking call runs in both cases.
        /// </summary>
        private void menuCreatePdf_Click(object sender, RoutedEventArgs e)
        {
            MemoryStream memoryStream1 = null;
            Syncfusion.Pdf.PdfDocument pdfDocument = null;
            Syncfusion.Pdf.Parsing.PdfLoadedDocument pdfLoadedDocument1 = null;
            string path = string.Empty;
            string str1 = ".pdf";
            Int32 num = 0;
            try
            {
                if (!((MainWindow) App.object_0).method_47())
                {
                    // Existing names starting with "New Document" are counted, and the count
                    // becomes the first number to try. With "New Document.pdf" and "New Document
                    // (1).pdf" present, num is 2 and the new file is "New Document (2).pdf"; with
                    // no matches, the plain "New Document.pdf" is used. The pattern matches any
                    // extension, so non-PDF files also raise the count.
                    string[] files = Directory.GetFiles(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                        "New Document*");
                    if (files != null && ((IEnumerable<string>) files).Count<string>() > 0)
                    {
                        num = ((IEnumerable<string>) files).Count<string>();
                        path = Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                            "New Document (" + (object) num + ")" + str1);
                        // Counting alone can land on a name that is taken. With only "New Document
                        // (1).pdf" present, the count is 1, that name exists, and the loop moves
                        // on to "(2)".
                        while (File.Exists(path))
                        {
                            ++num;
                            path = Path.Combine(
                                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                "New Document (" + (object) num + ")" + str1);
                        }
                    }
                    else
                        path = Path.Combine(
                            Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                            "New Document" + str1);
                    // The page is built in a PdfDocument and saved into memory. That data is
                    // reloaded as a PdfLoadedDocument, which is written to disk. Only the loaded
                    // document is disposed before cHome_0 opens the saved path.
                    memoryStream1 = new MemoryStream();
                    pdfDocument = new Syncfusion.Pdf.PdfDocument();
                    pdfDocument.Pages.Add();
                    pdfDocument.Save((Stream) memoryStream1);
                    pdfLoadedDocument1 = new Syncfusion.Pdf.Parsing.PdfLoadedDocument((Stream) memoryStream1);
                    pdfLoadedDocument1.Save(path);
                    pdfLoadedDocument1.Dispose();
                    ((MainWindow) App.object_0).cHome_0.OpenPDFFile(path);
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CreateBlakPdfBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: MenuCreatePdf_Click: ", ex, true);
            }
            finally
            {
                // Clears locals only; nothing is disposed here.
                memoryStream1 = (MemoryStream) null;
                pdfDocument = (Syncfusion.Pdf.PdfDocument) null;
                pdfLoadedDocument1 = (Syncfusion.Pdf.Parsing.PdfLoadedDocument) null;
                str1 = (string) null;
                path = (string) null;
            }
        }

        /// <summary>
        /// Same Security mount as btnProtextPDF_Click, but it leaves the thumbnail view's
        /// eMainAction_0 unchanged and tracks SearchAndRedactBtn.
        /// </summary>
        private void menuSearchRedactPdf_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                bool? isOpened = ((MainWindow) App.object_0).cHome_0.ShowPDFFileDialog();
                if (isOpened == true)
                {
                    ((MainWindow) App.object_0).DefaultSettings(eMainAction.Security, eLeftNavigation.Home);
                    ((MainWindow) App.object_0).SelectionType = 8;
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel) ((ucMain) ((MainWindow) App.object_0).oMain).stkChildrens).Children.Add((UIElement)
                        (FrameworkElement) ((MainWindow) App.object_0).ucAction_Security_0);
                }

                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SearchAndRedactBtn.ToString(),
                    cTrackingParameters.eProductName.DashboardWindow.ToString(), true, true, 0,
                    eReminderEventType.None, eReminderOfType.APO);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: MenuSearchRedactPdf_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Opens the button's context menu as a dropdown directly below the button. Setting
        /// PlacementTarget makes the Bottom placement relative to the button rather than to the
        /// mouse.
        /// </summary>
        private void btnMoreOptions_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((System.Windows.FrameworkElement) this.btnMoreOptions).ContextMenu.PlacementTarget = (UIElement) this.btnMoreOptions;
                ((System.Windows.FrameworkElement) this.btnMoreOptions).ContextMenu.Placement = PlacementMode.Bottom;
                ((System.Windows.FrameworkElement) this.btnMoreOptions).ContextMenu.IsOpen = true;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucHome:: BtnMoreOptions_Click: ", ex, true);
            }
        }
        #endregion

        /// <summary>
        /// Marks menu 0 and reuses the blank-document handler. Passing a null sender and null args
        /// works because menuCreatePdf_Click reads neither. Nothing is rebound here.
        /// </summary>
        private void btnCreatePDF_Click(object sender, RoutedEventArgs e)
        {
            LeftMenuItemType = 0;
            menuCreatePdf_Click(null, null);
        }
    }
}
