/*
 * Handles page navigation and the digital-signature side panel for the active document tab. Before
 * the signature panel opens, SaveAndReload either returns the save-alert result for the alternate
 * viewer or switches the tab back to the single-thumbnail viewer. ValidateDigitalSign then reopens
 * the tab's PDF with Syncfusion, using the tab's password when bool_0 is set. It checks each
 * signed signature field and rebuilds the main window's shared observableCollection_5 with one
 * cDigitalSign entry per signed field. GetCurrentPageIndex maps a field's page object back to a
 * zero-based index so entries can be grouped under page headers.
 */
#region Directives
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ControlMethods;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Newtonsoft.Json;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Security;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows;
using System.Windows.Controls;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

#endregion
namespace AdvancedPDFEditor.UserControls
{
    /// <summary>
    /// Interaction logic for ucMain.xaml
    /// </summary>
    public partial class ucMain : UserControl
    {
        /// <summary>
        /// Returns whether the caller may go on to the signature panel. It returns false when an
        /// exception is logged, or when the save-alert call declines.
        /// </summary>
        internal bool SaveAndReload(ucSingleThumbNailView currenttab)
        {
            bool retvalue = false;
            try
            {
                TabItemModel tIem = cGlobalSettings.smethod_125();
                // When saving is enabled and the alternate viewer is showing, the decision is left
                // entirely to the save-alert call. No layout is changed on that path.
                if (tIem.IsSaveOptionEnabled && currenttab.comViewer.Visibility == Visibility.Visible)
                {
                    retvalue= ComPdfKit.NewSaveAlerts(currenttab);
                }
                else
                {
                    // Switches back to the single-thumbnail viewer, removes any annotation
                    // controls and hides their border.
                    currenttab.singleThumbDocViewer.Visibility = Visibility.Visible;
                    currenttab.comViewer.Visibility = Visibility.Collapsed;

                    currenttab.AnnotCtrlGrid.Children.Clear();
                    currenttab.AnnotCtrlBd.Visibility = Visibility.Collapsed;
                    // Collapses columns 0, 1 and 3 to zero width and gives column 2 all the star
                    // space, so only the document view remains.
                    currenttab.grdDocView.ColumnDefinitions[0].Width = new GridLength(0);
                    currenttab.grdDocView.ColumnDefinitions[1].Width = new GridLength(0);
                    currenttab.grdDocView.ColumnDefinitions[2].Width = new GridLength(1, GridUnitType.Star);
                    currenttab.grdDocView.ColumnDefinitions[3].Width = new GridLength(0);

                    // Restores the zoom stored in int_1 on the tab, because toggling viewers does
                    // not carry it over.
                    currenttab.singleThumbDocViewer.ZoomTo(currenttab.int_1);
                    // The page box holds a one-based page number; for example "5" becomes index 4.
                    // Non-numeric text makes Convert.ToInt16 throw, which is logged, and the
                    // method returns false.
                    if (!string.IsNullOrEmpty(((ucMain)((MainWindow)App.Current.MainWindow).oMain).txtCurrentPage.Text))
                    {
                        var curpage = Convert.ToInt16(((ucMain)((MainWindow)App.Current.MainWindow).oMain).txtCurrentPage.Text);
                        currenttab.singleThumbDocViewer.GoToPageAtIndex(curpage - 1);
                    }
                    // Success is reported only after every layout step and the page jump have
                    // finished without throwing.
                    retvalue = true;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SaveAndReload", ex);
            }
            return retvalue;
        }

        /// <summary>
        /// Moves the active tab's viewer back one page and updates both navigation buttons. Nothing
        /// happens when no tab is active.
        /// </summary>
        private void BtnPreviousPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnPreviousPage.IsEnabled = true;
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

                if (ucSingleThumbNailView != null)
                {
                    // Clears any pending sub-action so the page change is not treated as part of
                    // an edit in progress.
                    ucSingleThumbNailView.eMainSubAction_0 = eMainSubAction.None;

                    ucSingleThumbNailView.singleThumbDocViewer.GoToPreviousPage();
                    btnNextPage.IsEnabled = true;
                    // CurrentPageIndex is compared as a one-based value here: reaching page 1
                    // disables the Previous button.
                    if (ucSingleThumbNailView.singleThumbDocViewer.CurrentPageIndex <= 1)
                        btnPreviousPage.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnPreviousPage_Click", ex);
            }
        }
        /// <summary>
        /// Moves the active tab's viewer forward one page and re-enables Previous.
        /// </summary>
        private void BtnNextPage_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnNextPage.IsEnabled = true;
                ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();

                if (ucSingleThumbNailView != null)
                {
                    ucSingleThumbNailView.eMainSubAction_0 = eMainSubAction.None;

                    ucSingleThumbNailView.singleThumbDocViewer.GoToNextPage();
                    btnPreviousPage.IsEnabled = true;
                    // Next is disabled once the current page reaches PageCount; for example, page
                    // 10 of 10 disables it.
                    if (ucSingleThumbNailView.singleThumbDocViewer.PageCount <= ucSingleThumbNailView.singleThumbDocViewer.CurrentPageIndex)
                        btnNextPage.IsEnabled = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnNextPage_Click", ex);
            }
        }
        /// <summary>
        /// Opens the Signatures panel for the active tab, but only after SaveAndReload succeeds.
        /// Otherwise the click does nothing further.
        /// </summary>
        internal void btnDigiSign_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucSingleThumbNailView _ucSingleThumbNailView = cGlobalSettings.smethod_126();
                if (((ucMain)((MainWindow)App.Current.MainWindow).oMain).SaveAndReload(_ucSingleThumbNailView))
                {
                    #region Reset
                    // Clears the text, callout, form-field, note and hand-cursor tool flags in one
                    // chained assignment. It also turns off the viewer's forced cursor and
                    // annotation mode, so no editing tool remains armed while signatures are
                    // shown.
                    cActionEdit _ucActionEdit = ((MainWindow)App.Current.MainWindow).cActionEdit_0;
                    _ucActionEdit.bText = _ucActionEdit.bTextCallout = ((MainWindow)App.Current.MainWindow).cActionForm_0.bCheck = ((MainWindow)App.Current.MainWindow).cActionForm_0.bRadio = ((MainWindow)App.Current.MainWindow).cActionForm_0.bText = ((MainWindow)App.Current.MainWindow).cActionAnnotate_0.bAddNotes = cGlobalSettings.bHandCursor = false;
                    _ucSingleThumbNailView.singleThumbDocViewer.ForceCursor = false;
                    _ucSingleThumbNailView.eMainSubAction_0 = eMainSubAction.None;
                    // Value 3 is the left-navigation selection used for signatures in this
                    // control.
                    SelectionTypeLeftNavigate = 3;
                    _ucSingleThumbNailView.singleThumbDocViewer.AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;

                    // If another left panel (pages, bookmarks or comments) is already open, the
                    // splitter handler is rerun for this tab through _splitterguid to keep its
                    // current width. Signatures are validated only if bool_0 is still false
                    // afterwards.
                    if (_ucSingleThumbNailView != null && (_ucSingleThumbNailView.grdPages.Visibility == Visibility.Visible || _ucSingleThumbNailView.grdBookmarks.Visibility == Visibility.Visible || _ucSingleThumbNailView.grdComments.Visibility == Visibility.Visible))
                    {
                        MainWindow._splitterguid = _ucSingleThumbNailView.TabItemID.ToString();
                        ucSingleThumbNailView_SplitterDragCompleted(null, null);
                        if (!bool_0)
                            ValidateDigitalSign(_ucSingleThumbNailView);
                    }
                    else
                    {
                        // No left panel is open, so the layout is built fresh. The columns are 1*
                        // : 16px : 3*, so a 1016-pixel-wide grid gives 250 px to the panel, 16 px
                        // to the splitter and 750 px to the document.
                        bool_0 = false;
                        _ucSingleThumbNailView.grdMainGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
                        _ucSingleThumbNailView.grdMainGrid.ColumnDefinitions[1].Width = new GridLength(16, GridUnitType.Pixel);
                        _ucSingleThumbNailView.grdMainGrid.ColumnDefinitions[2].Width = new GridLength(3, GridUnitType.Star);
                        ValidateDigitalSign(_ucSingleThumbNailView);
                    }
                    // Hides the other three left panels and shows the signature grid. Page list
                    // selection is limited to one item while signatures are displayed.
                    _ucSingleThumbNailView.grdPages.Visibility = Visibility.Collapsed;
                    _ucSingleThumbNailView.grdBookmarks.Visibility = Visibility.Collapsed;
                    _ucSingleThumbNailView.grdComments.Visibility = Visibility.Collapsed;
                    _ucSingleThumbNailView.grdDigiSign.Visibility = Visibility.Visible;
                    _ucSingleThumbNailView.lstpdfRearranger.SelectionMode = SelectionMode.Single;
                    _ucSingleThumbNailView.eLeftNavigation_0 = eLeftNavigation.Signatures;


                    // Records the sign-button click with the tracking service.
                    App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SignBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true,true,0,eReminderEventType.None, eReminderOfType.APO);

                    #endregion
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: BtnDigiSign_Click: ", ex);
            }
        }
        /// <summary>
        /// Reports whether the tab's PDF has at least one signed signature field. Only
        /// password-protected documents (bool_0 set) are scanned. Unprotected documents are opened
        /// and closed but always yield false, and any exception also yields false.
        /// </summary>
        public bool IsDigitalSignatureExistWithProtection(ucSingleThumbNailView ucSingleThumbNailView)
        {
            PdfLoadedDocument pdfLoadedDocument = null;
            bool isDigitalSignExist = false;
            try
            {
                if (ucSingleThumbNailView.bool_0)
                {
                    // string_1 is passed as the open password, so this branch depends on the tab
                    // already holding the correct password.
                    pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2(), ucSingleThumbNailView.string_1);
                    if (pdfLoadedDocument.Form != null)
                    {
                        foreach (PdfLoadedField item in pdfLoadedDocument.Form.Fields)
                        {
                            if (item is PdfLoadedSignatureField)
                            {
                                PdfLoadedSignatureField wetSignatureField = item as PdfLoadedSignatureField;
                                if (wetSignatureField.IsSigned)
                                    isDigitalSignExist = true;
                            }
                        }
                    }

                }
                else
                {
                    pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2());
                    isDigitalSignExist = false;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: IsDigitalSignatureExistWithProtection: ", ex);
                isDigitalSignExist = false;
            }
            finally
            {
                // The document is always closed in finally, on both branches and on error, so the
                // file handle is not left open.
                if (pdfLoadedDocument != null)
                    pdfLoadedDocument.Close(true);
                pdfLoadedDocument = null;
            }
            return isDigitalSignExist;
        }
        /// <summary>
        /// Rebuilds the shared signature list for the tab and returns the validity of the last
        /// signed field it checks. The result is false when the document has no form, no signed
        /// fields, or when an exception occurs.
        /// </summary>
        public bool ValidateDigitalSign(ucSingleThumbNailView ucSingleThumbNailView)
        {
            bool isValid = false;
            int iSignCount = 1;
            PdfLoadedDocument pdfLoadedDocument = null;
            bool isFirst = false;

            try
            {
                #region VALIDATE SIGNATURE
                ((MainWindow)App.object_0).observableCollection_5 = new ObservableCollection<cDigitalSign>();
                // Clearing the collection first means entries from a previously viewed document or
                // tab never mix with this one.
                if (ucSingleThumbNailView.bool_0)
                    pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2(), ucSingleThumbNailView.string_1);
                else
                    pdfLoadedDocument = new PdfLoadedDocument(ucSingleThumbNailView.method_2());

                PdfLoadedForm form = pdfLoadedDocument.Form;
                if (form != null)
                {
                    foreach (PdfLoadedField item in form.Fields)
                    {
                        // Unsigned signature fields are skipped entirely. They get no list entry
                        // and do not advance iSignCount.
                        if (item is PdfLoadedSignatureField)
                        {
                            cDigitalSign digitalSign = new cDigitalSign();
                            bool isLocLableExist = true;
                            PdfLoadedSignatureField signature = item as PdfLoadedSignatureField;
                            // The field's page object is resolved to a zero-based index. Fields
                            // whose page is not found fall back to index 0.
                            int pageIndex = GetCurrentPageIndex(pdfLoadedDocument, signature.Page);
                            digitalSign.PageIndex = pageIndex;
                            if (((MainWindow)App.object_0).observableCollection_5 != null)
                                isLocLableExist = true;
                            // A page header is shown only on the first entry for each page. For
                            // example, two signatures on page 3 give the header to the first entry
                            // and collapse it on the second.
                            if (((MainWindow)App.object_0).observableCollection_5 != null && ((MainWindow)App.object_0).observableCollection_5.Count > 0)
                            {
                                cDigitalSign locationlable = ((MainWindow)App.object_0).observableCollection_5.Where(x => x.PageIndex == pageIndex).FirstOrDefault();
                                if (locationlable != null)
                                    isLocLableExist = false;
                            }
                            digitalSign.EnablePageHeader = isLocLableExist ? Visibility.Visible : Visibility.Collapsed;
                            if (signature.IsSigned)
                            {
                                // bool_1 on the tab records that the document holds at least one
                                // signed field.
                                ucSingleThumbNailView.bool_1 = true;
                                digitalSign.Page = cResourceManager.GetString("IDS_PAGE") + " " + (pageIndex + 1);
                                PdfSignatureValidationResult validationResult = signature.ValidateSignature();
                                // A signature counts as valid when it is intact and was valid when
                                // signed. It must also be valid now, or carry LTV information, so
                                // an expired certificate with LTV enabled still passes.
                                if (validationResult.IsSignatureValid && validationResult.IsValidAtSignedTime && (validationResult.IsValidAtCurrentTime || (validationResult.LtvVerificationInfo != null && validationResult.LtvVerificationInfo.IsLtvEnabled)))
                                {
                                    isValid = true;
                                    digitalSign.SignValid = true;
                                    digitalSign.bInvalid = Visibility.Collapsed;
                                    digitalSign.bValid = Visibility.Visible;
                                }
                                else
                                {
                                    isValid = false;
                                    digitalSign.SignValid = false;
                                    digitalSign.bInvalid = Visibility.Visible;
                                    digitalSign.bValid = Visibility.Collapsed;
                                    // Only the first validation error message is kept for display,
                                    // and only if it is non-empty.
                                    if (validationResult.SignatureValidationErrors != null && validationResult.SignatureValidationErrors.Count > 0 && !string.IsNullOrEmpty(validationResult.SignatureValidationErrors[0].Message))
                                        digitalSign.SignError = validationResult.SignatureValidationErrors[0].Message.ToString();
                                }
                                if (signature.Signature != null && signature.Signature.Certificate != null)
                                {
                                    // Writes the validation summary to the console. The same
                                    // values are copied into the list entry below.
                                    Console.WriteLine("<<<<<Validation summary>>>>>>>");
                                    Console.WriteLine("Digitally Signed by: " + signature.Signature.Certificate.SubjectName);
                                    digitalSign.IssuerName = signature.Signature.Certificate.SubjectName;
                                    // Labels are numbered by signed-field order, so the second
                                    // signed field reads as signature 2 whatever page it sits on.
                                    digitalSign.SignName = cResourceManager.GetString("IDS_SIGNATURE") + " " + iSignCount + ": " + cResourceManager.GetString("IDS_DS_SignedBy") + " " + signature.Signature.Certificate.SubjectName;
                                    digitalSign.DocumentEdited = validationResult.IsDocumentModified;
                                    digitalSign.CertVerificationStatus = validationResult.SignatureStatus;
                                    Console.WriteLine("Valid From: " + signature.Signature.Certificate.ValidFrom);
                                    Console.WriteLine("Valid To: " + signature.Signature.Certificate.ValidTo);
                                    Console.WriteLine("Signature Algorithm : " + validationResult.SignatureAlgorithm);
                                    Console.WriteLine("Hash Algorithm : " + validationResult.DigestAlgorithm);
                                    Console.WriteLine("Cryptographics Standard : " + validationResult.CryptographicStandard);
                                    digitalSign.SignatureAlgorithm = validationResult.SignatureAlgorithm;
                                    digitalSign.CryptographicStandard = validationResult.CryptographicStandard;
                                    digitalSign.DigestAlgorithm = validationResult.DigestAlgorithm;
                                    digitalSign.Version = Convert.ToString(signature.Signature.Certificate.Version);
                                    // Certification permissions map to three labels: AllowComments
                                    // and AllowFormFill each get their own label, and every other
                                    // flag value is shown as not allowed.
                                    if (signature.Signature.DocumentPermissions == PdfCertificationFlags.AllowComments)
                                        digitalSign.Permission = cResourceManager.GetString("IDS_DS_COMMENTS_ALLOWED");
                                    else if (signature.Signature.DocumentPermissions != PdfCertificationFlags.AllowFormFill)
                                        digitalSign.Permission = cResourceManager.GetString("IDS_DS_NOALLOWED");
                                    else
                                        digitalSign.Permission = cResourceManager.GetString("IDS_DS_FORMFILLIN_ALLOWED");
                                    // Expiry is flagged by comparing the current time with the
                                    // certificate's ValidTo. It applies when there is no LTV
                                    // information, or when LTV information exists but is not
                                    // enabled.
                                    if (validationResult.LtvVerificationInfo == null)
                                    {
                                        DateTime dateTime = DateTime.Now;
                                        int result = DateTime.Compare(dateTime, signature.Signature.Certificate.ValidTo);
                                        if (result > 0)
                                            digitalSign.Expired = true;
                                    }
                                    else
                                    {
                                        digitalSign.LTvEnabled = validationResult.LtvVerificationInfo.IsLtvEnabled;
                                        if (validationResult.LtvVerificationInfo.IsLtvEnabled == false && signature.Signature.Certificate.ValidTo != null)
                                        {
                                            var value = DateTime.Now;
                                            int result = DateTime.Compare(Convert.ToDateTime(value), signature.Signature.Certificate.ValidTo);
                                            if (result > 0)
                                                digitalSign.Expired = true;
                                        }
                                    }
                                    digitalSign.Location = signature.Signature.LocationInfo;
                                    digitalSign.Reason = signature.Signature.Reason;
                                    // The signing date is formatted with the pattern in string_32
                                    // under the invariant culture, so the text does not change
                                    // with the user's regional settings.
                                    string kdsf = signature.Signature.SignedDate.ToString(cGlobalSettings.string_32, CultureInfo.InvariantCulture);
                                    digitalSign.SignedDate = kdsf;
                                }
                                // The first certificate returned by validation is stored for the
                                // details view.
                                if (validationResult.Certificates != null && validationResult.Certificates.Count > 0)
                                {
                                    X509Certificate2 x509Certificate2 = validationResult.Certificates[0];
                                    digitalSign.Certificate = (X509Certificate2)x509Certificate2;
                                }
                                if (signature.Signature != null)
                                    digitalSign.PermissionFlags = signature.Signature.DocumentPermissions;
                                ((MainWindow)App.object_0).observableCollection_5.Add(digitalSign);
                                // The tab's cDigitalSign_0 is set to the first signed entry only.
                                // Later entries are added to the list but do not replace it.
                                if (!isFirst)
                                    ucSingleThumbNailView.cDigitalSign_0 = digitalSign;
                                isFirst = true;
                                digitalSign = null;
                                iSignCount++;
                            }
                        }
                    }
                }
                // The list refresh and the selection run through the UI dispatcher. Once
                // jy.method_0 has run, the first entry in lvSign is selected when the list is not
                // empty.
                Application.Current.Dispatcher.Invoke(new Action(delegate
                {
                    new jy { ucSingleThumbNailView_0 = ucSingleThumbNailView }.method_0();
                    if (ucSingleThumbNailView.lvSign.Items.Count > 0)
                        ucSingleThumbNailView.lvSign.SelectedIndex = 0;
                }));
                #endregion
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ValidateDigitalSign:: ", ex);
                isValid = false;
            }
            finally
            {
                // The loaded document is closed in finally whether validation succeeded or threw.
                if (pdfLoadedDocument != null)
                    pdfLoadedDocument.Close(true);
                pdfLoadedDocument = null;
            }
            return isValid;
        }
        /// <summary>
        /// Finds the zero-based position of a page object by reference comparison with each loaded
        /// page. A signature on the third page returns 2. A page that is not found returns 0, the
        /// same as the first page.
        /// </summary>
        public static int GetCurrentPageIndex(PdfLoadedDocument loadedDocument, object currentpage)
        {
            int retvalue = 0;
            PdfPageBase pageBase;
            for (int i = 0; i < loadedDocument.Pages.Count; i++)
            {
                pageBase = loadedDocument.Pages[i];
                if (pageBase == currentpage)
                {
                    retvalue = i;
                    break;
                }
            }
            return retvalue;
        }
    }
}
