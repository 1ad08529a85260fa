/*
 * Lets the user rewrite the selected PDF with a chosen PDF version and, optionally, with its
 * conformance set to none. On load it opens the file from cGlobalSettings.smethod_126 only to
 * preselect the combo entry for its current version, then closes it. OK reopens the same source,
 * applies the combo index and checkbox, and saves over it. It then closes this form through
 * MainWindow.Progress_Close and shows a NagConfirmation for the file. The combo order is 1.3, 1.4,
 * 1.5, 1.6, 1.7, 2.0, and both version switches depend on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSaveAsOther.xaml
    /// </summary>
    public partial class frmSaveAsOther : Window
    {
        /// <summary>
        /// Window.GetWindow on a Window returns that same window, so after loading this refers to
        /// the form itself. Until Window_Loaded runs it is null, and a drag before then would throw
        /// and be logged.
        /// </summary>
        internal Window _parentWindow = null;

        public frmSaveAsOther()
        {
            this.InitializeComponent();
        }

        private void LoadStrings()
        {
            try
            {
                chkSave.Content = cResourceManager.GetString("IDS_APPLY_CONFORMANCE");
                lblitem.Text = cResourceManager.GetString("IDS_MAKE_COMAPATIBLE") + " :";

                btnOK.Content = cResourceManager.GetString("IDS_OK");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
            }
            catch (Exception excp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSavaAsOther.cs::LoadStrings()", excp);
            }
        }

        private void LoadValues()
        {
            ucSingleThumbNailView oSelectedThumbnail = null;
            PdfLoadedDocument loadedDoc = null;
            PdfVersion pdfVersion;
            try
            {
                oSelectedThumbnail = cGlobalSettings.smethod_126();

                // When bool_0 is set, the two-argument constructor is used, which passes string_1
                // as the open password.
                if (oSelectedThumbnail.bool_0)
                {
                    loadedDoc = new PdfLoadedDocument(oSelectedThumbnail.method_2(), oSelectedThumbnail.string_1);
                }
                else
                {
                    loadedDoc = new PdfLoadedDocument(oSelectedThumbnail.method_2());
                }

                // This version is used only to choose the initial combo entry and is not kept
                // anywhere else in the form.
                pdfVersion = loadedDoc.FileStructure.Version;
                
                // The index order must match the switch in BtnOK_Click. For example, a 1.6 file
                // selects index 3, and any version not listed falls back to index 2 (1.5).
                switch (pdfVersion)
                {
                    case PdfVersion.Version1_3: cbAdobeVersion.SelectedIndex = 0; break;
                    case PdfVersion.Version1_4: cbAdobeVersion.SelectedIndex = 1; break;
                    case PdfVersion.Version1_5: cbAdobeVersion.SelectedIndex = 2; break;
                    case PdfVersion.Version1_6: cbAdobeVersion.SelectedIndex = 3; break;
                    case PdfVersion.Version1_7: cbAdobeVersion.SelectedIndex = 4; break;
                    case PdfVersion.Version2_0: cbAdobeVersion.SelectedIndex = 5; break;
                    default: cbAdobeVersion.SelectedIndex = 2; break;
                }
            }
            catch (Exception excp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSavaAsOther.cs::LoadValues()", excp);
            }
            finally
            {
                oSelectedThumbnail = null;
                // Close(true) fully releases the loaded document, including after a failed read,
                // so the file is not held open while the dialog waits for OK to reopen it.
                if (loadedDoc != null)
                    loadedDoc.Close(true);
                loadedDoc = null;
            }
        }

        #region Events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                LoadValues();
                _parentWindow = Window.GetWindow(this);
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// The close image, Cancel and OK all close the form through MainWindow.Progress_Close,
        /// passing the instance MainWindow keeps in frmSaveAsOther_0, rather than calling Close
        /// directly.
        /// </summary>
        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmSaveAsOther_0, (App.object_0 as Window));
            }
            catch (Exception excp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSaveasOther:: imgCloseButton_PreviewMouseLeftButtonDown: ", excp);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // WPF's DragMove throws unless the left button is down, so the check keeps it from
                // being called in that state.
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                {
                    _parentWindow.DragMove();
                }
            }
            catch (Exception excp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSaveasOther::Window_MouseLeftButtonDown:", excp);
            }
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {

            bool b = true;
            try
            {

                PdfLoadedDocument loadedDoc = null;

                ucSingleThumbNailView oSelectedThumbnail = cGlobalSettings.smethod_126();

                if (oSelectedThumbnail != null)
                {
                    if (oSelectedThumbnail.bool_0)
                    {
                        loadedDoc = new PdfLoadedDocument(oSelectedThumbnail.method_2(), oSelectedThumbnail.string_1);
                    }
                    else
                    {
                        loadedDoc = new PdfLoadedDocument(oSelectedThumbnail.method_2());
                    }
                    // With incremental update off, Save writes the whole document again instead of
                    // appending changes to the existing file.
                    loadedDoc.FileStructure.IncrementalUpdate = false;


                    // Index -1 (nothing selected) matches no case, so the document keeps the
                    // version it was loaded with.
                    int iSelectedIndex = cbAdobeVersion.SelectedIndex;

                    switch (iSelectedIndex)
                    {
                        case 0: loadedDoc.FileStructure.Version = PdfVersion.Version1_3;
                            break;
                        case 1: loadedDoc.FileStructure.Version = PdfVersion.Version1_4;
                            break;
                        case 2: loadedDoc.FileStructure.Version = PdfVersion.Version1_5;
                            break;
                        case 3: loadedDoc.FileStructure.Version = PdfVersion.Version1_6;
                            break;
                        case 4: loadedDoc.FileStructure.Version = PdfVersion.Version1_7;
                            break;
                        case 5: loadedDoc.FileStructure.Version = PdfVersion.Version2_0;
                            break;
                    }

                    // IsChecked is a bool?, so an indeterminate (null) checkbox counts as
                    // unchecked and the document's conformance is left as it is.
                    if (chkSave.IsChecked == b)
                    {
                        loadedDoc.Conformance = PdfConformanceLevel.None;
                    }

                    // The save goes to the same source the document was loaded from. If it throws,
                    // for example because the file is locked, the outer catch logs it and shows
                    // the IDS_FILEINUSE message.
                    loadedDoc.Save(oSelectedThumbnail.method_2());


                    
                    // Failures while closing this form or showing the confirmation are caught
                    // here, so they are logged without triggering the file-in-use message.
                    try
                    {
                        (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmSaveAsOther_0, (App.object_0 as Window));

                        if ((App.object_0 as MainWindow).nagConfirmation_0 != null)
                        {
                            (App.object_0 as MainWindow).nagConfirmation_0 = null;
                        }
                        (App.object_0 as MainWindow).nagConfirmation_0 = new Nags.NagConfirmation(oSelectedThumbnail.method_2(), eActionConvert.SavePDF);
                        (App.object_0 as MainWindow).nagConfirmation_0.IsLoadSaveLoad = false;
                        (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).nagConfirmation_0, (App.object_0 as Window), false);
                        (App.object_0 as MainWindow).oMain.IsEnabled = true;
                    }
                    catch (Exception exp)
                    {
                        cGlobalSettings.cLogger_0.method_16("fileSaveAsOther::BtnOK_Click_Inner:", exp);
                    }
                }
                oSelectedThumbnail = null;
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSaveasOther::BtnOK_Click:", exp);
                (App.object_0 as MainWindow).method_34(cResourceManager.GetString("IDS_FILEINUSE"), (App.object_0 as Window));
            }
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                (App.object_0 as MainWindow).Progress_Close((App.object_0 as MainWindow).frmSaveAsOther_0, (App.object_0 as Window));
            }
            catch (Exception excp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSaveasOther:: btnCancel_Click: ", excp);
            }
        }
        #endregion
    }
}
