/*
 * A window that starts a combine job from files the user picks in a dialog or drops onto it. Both
 * paths close this window through the main window's Progress_Close, build a new frmCombinePDF from
 * the chosen paths and show it through Show_Progress. On load the window resets the main window's
 * cPdfDetails collection, fills its captions and then resizes controls for some language codes.
 * Each handler logs its exceptions through the shared logger and does not rethrow them, so a
 * failure leaves this window open.
 */
using AdvancedPDFEditor.AppClasses;
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using Win32 = Microsoft.Win32;
using TelveVio;


namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for OpenCombinePDF.xaml
    /// </summary>
    public partial class OpenCombinePDF : Window
    {

        #region Variable Declarations

        string sFilePath = string.Empty;
        eActionConvert action = eActionConvert.None;
        public OpenCombinePDF()
        {
            InitializeComponent();
        }

       
                #endregion

        #region Window Load
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Captions come from the resource lookup by key. In between, the main window's
            // cPdfDetails collection is replaced with a new empty instance every time this window
            // loads.
            txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
           
                ((MainWindow)App.object_0).observableCollection_0 = new System.Collections.ObjectModel.ObservableCollection<AdvancedPDFEditor.AppClasses.cPdfDetails>();
            
            txtOr.Text = cResourceManager.GetString("IDS_MERGE_PDF");
            txtDrag.Text = cResourceManager.GetString("IDS_BATCHCONVERT_MSG2");
            btnAddMain.Content = cResourceManager.GetString("IDS_ADD_FILE");
            // This runs after the captions are set because the Spanish branch copies the finished
            // txtDrag.Text into its tooltip.
            ContentMultilingual();
        }
        #endregion

        #region ContentMultilingual
        private void ContentMultilingual()
        {

            // The language code is fetched again for each comparison. For de, fr, ptbr, nl and ru
            // the add button is widened to 180; "es" is not in this list, so at most one branch
            // applies.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" ||
                cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru")
                btnAddMain.Width = 180;
            // For Spanish the drag hint is narrowed to 210 and trimmed with an ellipsis, and the
            // untrimmed text stays reachable through the tooltip. The add button is set to 130.
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
            {
                txtDrag.Width = 210;
                txtDrag.TextTrimming = TextTrimming.CharacterEllipsis;
                txtDrag.ToolTip = txtDrag.Text;
                txtDrag.FontSize = 14;
                btnAddMain.Width = 130;
            }
        }
        #endregion

        #region Add Button

        private void btnAddMain_Click(object sender, RoutedEventArgs e)
        {
            bool bOpen = false;
            try
            {
                Win32.OpenFileDialog oDilog = new Win32.OpenFileDialog();
                oDilog.Multiselect = true;
                oDilog.Filter = "*.pdf;*.doc;*.docx;*.BMP;*.JPG;*.JPEG;*.GIF;*.TIFF;*.PNG;*.xlsx;*.xls;*.pptx;*.ppt;*.txt|*.pdf;*.doc;*.docx;*.BMP;*.JPG;*.JPEG;*.GIF;*.TIFF;*.PNG;*.xlsx;*.xls;*.pptx;*.ppt;*.txt";

                // Cancelling the dialog gives false, so nothing is opened, but the tracking call
                // below still runs.
                bOpen = (bool)oDilog.ShowDialog();
                if (bOpen)
                {

                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).openCombinePDF_0, null);

                    // Any earlier frmCombinePDF reference is dropped before a new one is built
                    // from every selected file name.
                    if (((MainWindow)App.object_0).frmCombinePDF_0 != null)
                        ((MainWindow)App.object_0).frmCombinePDF_0 = null;


                    ((MainWindow)App.object_0).frmCombinePDF_0 = new frmCombinePDF(oDilog.FileNames);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCombinePDF_0, null);

                }
                // The add-file click is tracked whether or not files were chosen, but an exception
                // earlier in the block skips it.
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AddFileBtn.ToString(), cTrackingParameters.eProductName.CombinePdfWindow.ToString(), true, true, 0);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenCombinePdf:: btnAdd_Click: ", ex);
            }
        }
        #endregion

        #region Open Files Drag Events
        private void brdMain_Drop(object sender, System.Windows.DragEventArgs e)
        {

            try
            {

                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);

                    string sFileName = System.IO.Path.GetFileName(files[0]);
                    string fileExt = System.IO.Path.GetExtension(files[0]);

                    // Only a single-file drop goes on. For example, dropping three files shows a
                    // message and returns without opening anything.
                    if (files.Length != 1)
                    {
                        ((MainWindow)App.object_0).method_34("Plesae select only 1 file at a time", App.object_0, false);
                        return;
                    }

                    // The extension is lower-cased and trimmed, so "Scan.PDF" matches ".pdf". The
                    // accepted set is the same as the open dialog's filter.
                    switch (fileExt.ToLower().Trim())
                    {
                        case ".pdf":
                        case ".doc":
                        case ".docx":
                        case ".bmp":
                        case ".jpg":
                        case ".jpeg":
                        case ".gif":
                        case ".tiff":
                        case ".png":
                        case ".xlsx":
                        case ".xls":
                        case ".pptx":
                        case ".ppt":
                        case ".txt":
                            e.Effects = System.Windows.DragDropEffects.None;

                            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).openCombinePDF_0, null);

                            if (((MainWindow)App.object_0).frmCombinePDF_0 != null)
                                ((MainWindow)App.object_0).frmCombinePDF_0 = null;

                            ((MainWindow)App.object_0).frmCombinePDF_0 = new frmCombinePDF(new string[1] { files[0].Trim() });
                            ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCombinePDF_0, null);
                            break;
                        // Any other extension, including none, only shows a message, and this
                        // window stays open.
                        default:
                            ((MainWindow)App.object_0).method_34("Plesae select correct file format", App.object_0, false);
                            break;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("OpenCombinePdf:: brdOpenFiles_Drop: ", ex);
            }
        }

        #endregion
          
        #region btnClose

        /// <summary>
        /// Closing goes through the main window's Progress_Close, as the add and drop paths do,
        /// instead of calling Close here.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).openCombinePDF_0, null);
        }
        #endregion

    }
}
