using AdvancedPDFEditor.AppClasses;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AdvancedPDFEditor.Nags
{
    public partial class frmBatchConvertSummary : Window
    {
        private BatchSummaryData batchSummaryData;
        private cClientEnum.enProductStatus enProductStatus;
        public frmBatchConvertSummary()
        {
            InitializeComponent();
        }

        private object sender = null;
        private string msg = string.Empty;
        private string msg1 = string.Empty;
        private void mnuBatchSumamry_Loaded(object sender, RoutedEventArgs e)
        {
            Title = cGlobalSettings.smethod_40();
            stkNote.Visibility = Visibility.Collapsed; enProductStatus = (((MainWindow)Application.Current.MainWindow).GetProductStatus()); txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
            lblTotalFiles.Text = cResourceManager.GetString("IDS_SUMMARY_TOTAL"); lblOutput.Text = cResourceManager.GetString("IDS_SUMMARY_OUTPUTFOLDER");
            btnOk.Content = cResourceManager.GetString("IDS_OK"); btnOpenFolder.Content = cResourceManager.GetString("IDS_OPEN_OUT_FOLDER");
            txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_LIMIT"), cGlobalSettings.smethod_122());
            btnUpgradeNow.Content = cResourceManager.GetString("IDS_PURCHASENOW");
            ContentMultilingual();
            if (enProductStatus == cClientEnum.enProductStatus.Trial)
                stkNote.Visibility = Visibility.Visible; switch (cGlobalSettings.eBatchProcess_0)
            {
                case eBatchProcess.Protect:
                    msg = string.Empty; msg1 = cResourceManager.GetString("IDS_SUMMARY_PROTECT_MSG");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_SUMMARY_PROTECT_MSG1");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_SUMMARY_PROTECT_MSG2");
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_PROTECT_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_PROTECT_FAILED");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    break;
                case eBatchProcess.Unprotect:
                    msg = string.Empty; msg1 = cResourceManager.GetString("IDS_SUMMARY_UNPROTECT_MSG");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_SUMMARY_UNPROTECT_MSG1");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_SUMMARY_UNPROTECT_MSG2");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_UNPROTECT_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_UNPROTECT_FAILED");
                    break;
                case eBatchProcess.Copy:
                    txtMsg.Text = cResourceManager.GetString("IDS_SUMMARY_COPY_MSG");
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_COPY_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_COPY_FAILED");
                    break;
                case eBatchProcess.Convert:
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_CONVERT"), cGlobalSettings.smethod_122());
                    msg = geteActionConvertToString(batchSummaryData.ActionConvert); msg1 = cResourceManager.GetString("IDS_CONVERSIONCOMPLETE");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_CONVERSIONPARTIALCOMPLETE");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_CONVERSIONFAILED");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_FAILED");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    break;
                case eBatchProcess.Create:
                    msg = string.Empty; msg1 = cResourceManager.GetString("IDS_CONVERSION_CREATE_COMPLETE");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_CONVERSION_CREATE_PARTIALCOMPLETE");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_CONVERSIONCRAETE_FAILED");
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_FAILED");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    break;
                case eBatchProcess.Compress:
                    msg = string.Empty; msg1 = cResourceManager.GetString("IDS_CONVERSION_COMPRESS_COMPLETE");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_CONVERSION_COMPRESS_PARTIALCOMPLETE");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_CONVERSIONCOMPRESS_FAILED");
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_COMPRESS_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_COMPRESS_FAILED");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    break;
                case eBatchProcess.OCR:
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    txt_limit.Text = string.Format(cResourceManager.GetString("IDS_FILE_CONVERT"), cGlobalSettings.smethod_122());
                    msg = string.Empty; msg1 = cResourceManager.GetString("IDS_CONVERSION_OCR_COMPLETE");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_CONVERSION_OCR_PARTIALCOMPLETE");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_CONVERSIONOCR_FAILED");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_FAILED");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    break;
                case eBatchProcess.Repair:
                    msg = string.Empty; msg1 = cResourceManager.GetString("IDS_REPAIR_COMPLETE");
                    if (batchSummaryData.FailedFiles > 0)
                        msg1 = cResourceManager.GetString("IDS_REPAIR_PARTIALCOMPLETE");
                    if (batchSummaryData.TotalFiles == batchSummaryData.FailedFiles)
                        msg1 = cResourceManager.GetString("IDS_REPAIR_FAILED");
                    txtMsg1.Text = cResourceManager.GetString("IDS_SUMMARY_MSG1");
                    lblSuccessFiles.Text = cResourceManager.GetString("IDS_SUMMARY_REPAIR_SUCCESS");
                    lblErrorFiles.Text = cResourceManager.GetString("IDS_SUMMARY_REPAIR_FAILED");
                    AppFunctions.smethod_36(txtMsg, string.Format(msg1, msg), new SolidColorBrush(Color.FromRgb(61, 63, 70)));
                    break;
            }
        }
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() != "en")
            {
                alert_img_icon.VerticalAlignment = VerticalAlignment.Top; txt_limit.Width = 300;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it")
            {
                txtMsg.FontSize = 15; txtMsg1.FontSize = 14; lblTotalFiles.FontSize = 12;
                lblTotalFiles.TextWrapping = TextWrapping.Wrap; lblSuccessFiles.FontSize = 12;
            }
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            { txtMsg.MaxWidth = 560; txtMsg.TextTrimming = TextTrimming.CharacterEllipsis; txtMsg.ToolTip = txtMsg.Text; btnUpgradeNow.Style = FindResource("stl_btnUpgradeNow_ML") as Style; }
        }
        private string geteActionConvertToString(eActionConvert eActionConvert)
        {
            string msg = string.Empty;
            switch (eActionConvert)
            {
                case eActionConvert.ToWord:
                    msg = cResourceManager.GetString("IDS_PDFTOWORD");
                    break;
                case eActionConvert.ToExcel:
                    msg = cResourceManager.GetString("IDS_PDFTOEXCEL");
                    break;
                case eActionConvert.ToPPT:
                    msg = cResourceManager.GetString("IDS_PDFTOPPT");
                    break;
                case eActionConvert.ToImage:
                    msg = cResourceManager.GetString("IDS_PDFTOIMAGE");
                    break;
                case eActionConvert.ToText:
                    msg = cResourceManager.GetString("IDS_PDFTOTEXT");
                    break;
                case eActionConvert.ToPDFA:
                    msg = cResourceManager.GetString("IDS_PDFTOPDFA");
                    break;
                case eActionConvert.ToHTML:
                    msg = cResourceManager.GetString("IDS_PDFTOHTML");
                    break;
                case eActionConvert.ToXml:
                    msg = cResourceManager.GetString("IDS_PDFTOXML");
                    break;
                case eActionConvert.ToEPUB:
                    msg = cResourceManager.GetString("IDS_PDFTOEPUB");
                    break;
                case eActionConvert.ToRtf:
                    msg = cResourceManager.GetString("IDS_PDFTORTF");
                    break;
                case eActionConvert.ToSVG:
                    msg = cResourceManager.GetString("IDS_PDFTOSVG");
                    break;
                case eActionConvert.ToXPS:
                    msg = cResourceManager.GetString("IDS_PDFTOXPS");
                    break;
                case eActionConvert.ToCAD:
                    msg = cResourceManager.GetString("IDS_PDFTOCAD");
                    break;
                case eActionConvert.WordToPDF:
                    msg = cResourceManager.GetString("IDS_WORDTOPDF");
                    break;
                case eActionConvert.ExcelToPDF:
                    msg = cResourceManager.GetString("IDS_EXCELTOPDF");
                    break;
                case eActionConvert.PptToPDF:
                    msg = cResourceManager.GetString("IDS_PPTTOPDF");
                    break;
                case eActionConvert.RtfToPDF:
                    msg = cResourceManager.GetString("IDS_RTFTOPDF");
                    break;
                case eActionConvert.ImageToPDF:
                    msg = cResourceManager.GetString("IDS_IMAGETOPDF");
                    break;
                case eActionConvert.ToData:
                    msg = cResourceManager.GetString("IDS_TEXTTOPDF");
                    break;
                case eActionConvert.ToSlides:
      msg = cResourceManager.GetString("Convert_PDFToPPT");
break;
                case eActionConvert.EpubToPDF:
                    msg = cResourceManager.GetString("IDS_EPUBTOPDF");
                    break;
                case eActionConvert.SvgToPdf:
                    msg = cResourceManager.GetString("IDS_SVGTOPDF");
                    break;
                case eActionConvert.PdfAToPDF:
                    msg = cResourceManager.GetString("IDS_PDFATOPDF");
                    break;
                case eActionConvert.XpsToPDF:
                    msg = cResourceManager.GetString("IDS_XPSTOPDF");
                    break;
                case eActionConvert.BatchConvert:
                    msg = cResourceManager.GetString("IDS_BATCHCONVERT");
                    break;
            }
            return msg;
        }
        private void btnClose_Click(object sender, RoutedEventArgs e)
        { try { this.Close(); } catch (Exception) { } }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        { try { this.Close(); } catch (Exception) { } }
        public void UpdateData(BatchSummaryData SummaryData)
        {
            try
            {
                batchSummaryData = SummaryData;
                if (SummaryData == null)
                {
                    this.Close();
                    return;
                }
                lblTotalCount.Text = Convert.ToString(batchSummaryData.TotalFiles);
                lblSucessCount.Text = Convert.ToString(batchSummaryData.SuccessfulFiles);
                lblErrorCount.Text = Convert.ToString(batchSummaryData.FailedFiles);
                lblSkippedCount.Text = Convert.ToString(batchSummaryData.SkippedFiles);
                lblCorrupCount.Text = Convert.ToString(batchSummaryData.ProtectedFiles);
                lblPath.ToolTip = lblPath.Text = batchSummaryData.OutputPath;
                ImageIcon.Source = (batchSummaryData.FailedFiles > 0 ? Application.Current.MainWindow.TryFindResource("info_orangeDrawingImage") : Application.Current.MainWindow.TryFindResource("check_completedDrawingImage")) as System.Windows.Media.DrawingImage;
                if (SummaryData.OutputSourceFolder == false)
                {
                    stkOutputFolder.Visibility = Visibility.Visible;
                    lblOutput.Visibility = Visibility.Visible;
                    lblPath.Visibility = Visibility.Visible;
                }
                else
                {
                    stkOutputFolder.Visibility = Visibility.Collapsed;
                    lblOutput.Visibility = Visibility.Collapsed;
                    lblPath.Visibility = Visibility.Collapsed;
                }
            }
            catch (Exception ex)
            { cGlobalSettings.cLogger_0.method_17("frmBatchConvertSummary:: UpdateData: " + ex.ToString()); }
        }
        private void BtnOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            try { ((MainWindow)Application.Current.MainWindow).OpenFile(batchSummaryData.OutputPath); }
            catch (Exception ex) { cGlobalSettings.cLogger_0.method_17("BtnOpenFolder_Click: " + ex.ToString()); }
        }
        private void btnUpgradeNow_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Application.Current.MainWindow).method_56(cTrackingParameters.eNagName.BatchSummaryNag.ToString(), cTrackingParameters.eNagActionType.UpgradeNow.ToString());
        }
    }
}
