/*
 * Backs the Forms actions panel: it binds itself to a new cActionForm kept on the main window,
 * localizes its buttons, and passes tagged button clicks to that object's ToggleAction. It also
 * exports the current PDF's form field data to FDF, XFDF, XML or JSON, and imports FDF data into a
 * copy of the PDF, which it then opens. The PDF used is the path from
 * cGlobalSettings.smethod_126().method_2(). All steps work through App.object_0 cast to
 * MainWindow, which holds cActionForm_0, the wait form frmWait_0 and the confirmation
 * nagConfirmation_0. Both the constructor and the Loaded handler replace cActionForm_0, so the
 * instance created on Loaded is the one bindings and clicks use afterwards.
 */
using DataFormat = Syncfusion.Pdf.Parsing.DataFormat;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.Nags;
using AdvancedPDFEditor.Views;
using Microsoft.Win32;
using Syncfusion.Pdf.Parsing;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucAction_Forms.xaml
    /// </summary>
    public partial class ucAction_Forms : UserControl
    {
        #region Global Variables
        /// <summary>
        /// Holds the eActionForm tag of the most recently clicked action button, set just before it
        /// is passed to ToggleAction.
        /// </summary>
        public eActionForm eActionForm;
        /// <summary>
        /// Host window of this control, found on Loaded; it stays null until then.
        /// </summary>
        private Window window = null;
        #endregion

        #region Constructor
        public ucAction_Forms()
        {
            // Creates the named buttons from XAML, which Action and LoadString later touch.
            InitializeComponent();
            Action();

        }
        #endregion

        #region Methods

        /// <summary>
        /// Action
        /// </summary>
        private void Action()
        {
            // When App.object_0 is null, no cActionForm is created here and DataContext stays
            // unset until UserControl_Loaded runs.
            if (App.object_0 != null)
            {
                ((MainWindow)App.object_0).cActionForm_0 = new cActionForm();
                // The DataContext is the same instance stored on the main window, so XAML bindings
                // and BtnAction_Click's ToggleAction act on one object.
                this.DataContext = ((MainWindow)App.object_0).cActionForm_0;
            }
        }

        /// <summary>
        /// Method to load Action Forms strings
        /// </summary>
        private void LoadString()
        {
            try
            {
                // Each text comes from a resource key; if any lookup throws, the remaining
                // controls keep their XAML content and the error is logged.
                btnTextboxField.Content = cResourceManager.GetString("IDS_FORMS_TEXT");
                btnListBox.Content = cResourceManager.GetString("IDS_FORMS_LIST");
                btnComboBox.Content = cResourceManager.GetString("IDS_FORMS_Combo");
                btnRadioBox.Content = cResourceManager.GetString("IDS_FORMS_RADIO");
                btnCheckBox.Content = cResourceManager.GetString("IDS_FORMS_CHECK");
                btnSubmitButtonField.Content = cResourceManager.GetString("IDS_FORMS_SUBMIT");
                // The combo box takes its caption through Text rather than Content.
                cbFormData.Text = cResourceManager.GetString("IDS_FORMS_FORMDATA");
                btnImportData.Content = cResourceManager.GetString("IDS_FORMS_IMPORT");
                btnExportData.Content = cResourceManager.GetString("IDS_FORMS_EXPORT");
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Tools:: LoadString: ", ex, true);
            }
        }

        /// <summary>
        /// Method to look multilingual for Action Forms
        /// </summary>
        private void ContentMultilingual()
        {
            try
            {
                // Only the language code "fr" switches styles; any other language keeps the XAML
                // styles.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                {
                    // FindResource throws when the key is missing; the empty catch then leaves
                    // every button with its original style.
                    Style style = FindResource("pdfOptionButton_ML_Style") as Style;
                    btnTextboxField.Style = style;
                    btnListBox.Style = style;
                    btnComboBox.Style = style;
                    btnRadioBox.Style = style;
                    btnCheckBox.Style = style;
                    btnSubmitButtonField.Style = style;
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Method to Called when Actions-Forms Tab Loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire again each time the control re-enters the visual tree, and every
            // time it rebuilds the strings and the cActionForm.
            window = Window.GetWindow(this);
            LoadString();
            ContentMultilingual();
            ((MainWindow)App.object_0).cActionForm_0 = new cActionForm();
            this.DataContext = ((MainWindow)App.object_0).cActionForm_0;
        }

        /// <summary>
        /// Method to Called when Click on Action Forms Button 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnAction_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // If sender is not a Control, control is null and reading Tag throws, and the
                // catch below logs it.
                Control control = sender as Control;
                if (control.Tag == null)
                    return;
                // Tags of any other type are ignored, so only buttons tagged with an eActionForm
                // value toggle an action.
                if (control.Tag is eActionForm)
                {
                    eActionForm = (eActionForm)control.Tag;
                    ((MainWindow)App.object_0).cActionForm_0.ToggleAction(eActionForm);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucAction_Forms:: BtnAction_Click: ", ex, true);
            }
        }

        /// <summary>
        /// Method to Called when click on Export Form data 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExportData_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                string fileName = string.Empty;
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                // Lists all four export formats in one filter; the format is chosen later from the
                // extension of the name the user gives.
                saveFileDialog.Filter = "Files|*.Fdf;*.XFdf;*.Xml;*.Json;";
                // A cancelled dialog leaves fileName empty, and nothing is exported.
                if (saveFileDialog.ShowDialog() == true)
                {
                    fileName = saveFileDialog.FileName;
                }
                if (!string.IsNullOrEmpty(fileName))
                {
                    // Drops any earlier wait form reference before a new one is created and shown.
                    if (((MainWindow)App.object_0).frmWait_0 != null)
                        ((MainWindow)App.object_0).frmWait_0 = null;
                    ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, App.object_0, false);
                    // The source PDF is opened read-only from the path the thumbnail view reports.
                    FileStream fileStream = new FileStream(Path.GetFullPath(cGlobalSettings.smethod_126().method_2()), FileMode.Open, FileAccess.Read);
                    PdfLoadedDocument pdfLoadedDocument = new PdfLoadedDocument(fileStream);
                    PdfLoadedForm loadedForm = pdfLoadedDocument.Form;
                    // FileMode.Create overwrites an existing file of the same name.
                    FileStream fileStream1 = new FileStream(Path.GetFullPath(fileName), FileMode.Create, FileAccess.ReadWrite);
                    string str1 = System.IO.Path.GetExtension(fileName);
                    // FDF is the default, so an extension that matches none of the four, or no
                    // extension at all (GetExtension then returns ""), exports as FDF.
                    DataFormat format = DataFormat.Fdf;

                    // Trimming and lower-casing make the match case-insensitive, e.g. "data.XFdf"
                    // gives ".xfdf" and selects DataFormat.XFdf.
                    string str = str1.Trim().ToLower();
                    string str2 = str;
                    if (str2 != null)
                    {
                        if (!(str2 == ".fdf"))
                        {
                            if (!(str2 == ".xfdf"))
                            {
                                if (!(str2 == ".xml"))
                                {
                                    if (str2 == ".json")
                                        format = DataFormat.Json;
                                }
                                else
                                    format = DataFormat.Xml;
                            }
                            else
                                format = DataFormat.XFdf;
                        }
                        else
                            format = DataFormat.Fdf;
                    }


                    // Writes the field data in the chosen format to the output stream, with
                    // "AcroForm1" as the form name argument.
                    loadedForm.ExportData(fileStream1, format, "AcroForm1");

                    // The output stream is disposed before the confirmation appears, so the
                    // exported file is fully written when the user is told it exists.
                    fileStream1.Dispose();
                    fileStream.Dispose();
                    fileStream1 = null;
                    fileStream = null;
                    loadedForm = null;
                    pdfLoadedDocument = null;
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                    // The confirmation gets the folder of the exported file and the FormsExport
                    // action, and is shown with the final flag set to true, unlike the wait form.
                    if (((MainWindow)App.object_0).nagConfirmation_0 != null)
                        ((MainWindow)App.object_0).nagConfirmation_0 = null;
                    ((MainWindow)App.object_0).nagConfirmation_0 = new NagConfirmation(Path.GetDirectoryName(fileName), eActionConvert.FormsExport);
                    ((MainWindow)App.object_0).nagConfirmation_0.IsLoadSaveLoad = false;
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).nagConfirmation_0, App.object_0, true);
                }
            }
            catch (Exception ex)
            {
                // Closes the wait form on failure so the progress display does not stay open after
                // an error.
                cGlobalSettings.cLogger_0.method_16("ucAction_Forms:: BtnExportData_PreviewMouseLeftButtonDown: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
        }

        /// <summary>
        /// Method to Called when click on Import Form data 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImportData_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // The thumbnail view is read once here; its method_2 path is both the import
                // target and the base of the output name.
                ucSingleThumbNailView thumbNailView = cGlobalSettings.smethod_126();
                bool? nullable = new bool?(false);
                OpenFileDialog dialog = new OpenFileDialog();
                // Only FDF files can be imported, while export offers four formats.
                dialog.Filter = "FDF Files|*.fdf;";
                dialog.Title = "Select a file";
                // ShowDialog returns true only on OK, and the import runs only in that case.
                nullable = dialog.ShowDialog();

                if (nullable == true)
                {
                    if (((MainWindow)App.object_0).frmWait_0 != null)
                        ((MainWindow)App.object_0).frmWait_0 = null;
                    ((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, App.object_0, false);
                    FileStream pdfView = new FileStream(Path.GetFullPath(thumbNailView.method_2()), FileMode.Open, FileAccess.Read);
                    PdfLoadedDocument pdfLoadedDocument = new PdfLoadedDocument(pdfView);
                    PdfLoadedForm pdfLoadedForm = pdfLoadedDocument.Form;
                    FileStream fileStream = new FileStream(Path.GetFullPath(dialog.FileName), FileMode.Open, FileAccess.Read);
                    // Fills the loaded document's fields from the FDF stream in memory; the source
                    // PDF on disk is not changed.
                    pdfLoadedForm.ImportDataFDF(fileStream, true);
                    string b = Path.GetDirectoryName(thumbNailView.method_2());
                    // The result goes beside the source with a suffix, e.g. "C:\Docs\report.pdf"
                    // gives "C:\Docs\report_Import.pdf", overwriting any earlier import of that
                    // file.
                    string file = Path.GetFileNameWithoutExtension(thumbNailView.method_2()) + "_Import.pdf";
                    string fileName = Path.Combine(b, file);                    
                    FileStream fileStream2 = new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite);
                    // The using block disposes the output stream right after Save, so the file is
                    // closed before method_19 opens it.
                    using (fileStream2)
                    {
                        pdfLoadedDocument.Save(fileStream2);
                    }
                    pdfView.Dispose();
                    fileStream.Dispose();
                    pdfView = null;
                    fileStream = null;
                    pdfLoadedForm = null;
                    pdfLoadedDocument = null;
                    ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                    // Hands the new file to the tabs view model, then finds the tab now marked as
                    // selected.
                    App.AppViewModel.TabsViewModel.method_19(fileName);
                    // SingleOrDefault returns null when no tab is selected and throws if more than
                    // one is, and that exception goes to the catch below.
                    var tabItem = App.AppViewModel.TabsViewModel.MultiTabItems.Where(x => x.IsSelected).SingleOrDefault();
                    // TabItemID is one higher than the tab control index, e.g. ID 3 selects index
                    // 2.
                    if (tabItem != null)
                        ((MainWindow)App.object_0).ucMultiTabView_0.tabControl.SelectedIndex = tabItem.TabItemID - 1;
                    ((ucMain)((MainWindow)App.object_0).oMain).grdBottom.Visibility = Visibility.Visible;
                    ((ucMain)((MainWindow)App.object_0).oMain).grdDropImage.Visibility = Visibility.Collapsed;
                    thumbNailView = null;
                }
            }
            catch (Exception ex)
            {
                // Logs the failure and closes the wait form; any streams opened before the error
                // are not disposed on this path.
                cGlobalSettings.cLogger_0.method_16("ucAction_Forms:: BtnImportData_PreviewMouseLeftButtonDown: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
            }
        }

        #endregion
    }
}
