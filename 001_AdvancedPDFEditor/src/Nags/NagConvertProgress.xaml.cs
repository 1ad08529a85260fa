using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TelveVio;

namespace AdvancedPDFEditor.Nags
{
    public partial class NagConvertProgress : Window
    {
        public NagConvertProgress()
        {
            InitializeComponent();
        }

        eActionConvert m_eActionConvert = eActionConvert.None;
        public NagConvertProgress(eActionConvert eActionConvert_1)
        {
            InitializeComponent();
            m_eActionConvert = eActionConvert_1;
            PDFActionManager.smethod_1().ProgressChanged += new PDFActionManager.ProgressChangeEvent(OnProgressChanged);
            AppClasses.PdfConvert.GetInstance().ProgressChanged += new AppClasses.PdfConvert.ProgressChangeEvent(OnProgressChanged);
            
        }

        private void OnProgressChanged(string string_0, int int_0)
        {
            UpdateProgress(string_0, int_0);
        }

        public void UpdateProgress(string string_0, int int_0)
        {
            try
            {
                this.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        if (string_0 != null) AppFunctions.smethod_36(txtWaitMsg, string_0, new SolidColorBrush(Color.FromRgb(115, 115, 115)), false, false, 12);
                        if (int_0 > 0 && int_0 <= 100)
                            progressBar.Value = int_0;
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("NagConvertProgress:: UpdateProgressInner: ", ex, true);
                    }
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("NagConvertProgress:: UpdateProgress: ", ex, true);
            }

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetNagConvertParams(m_eActionConvert);
            LoadStrings();
        }

        private void LoadStrings()
        {
            try
            {
                btnContinue.Content = cResourceManager.GetString("IDS_CONTINUE");
                btnBuyNow.Content = cResourceManager.GetString("IDS_UPGRADENOW");
                txt_limitation.Text = string.Format(cResourceManager.GetString("IDS_TRIAL_PAGE_LIMIT"), cGlobalSettings.smethod_121());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("NagConvertProgress:: LoadStrings: ", ex);
            }
        }

        private void btnContinue_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                progressBar.Visibility = Visibility.Visible;
                this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("btnContinue_Click:: ", ex, true);
            }
        }

        private void btnBuyNow_Click(object sender, RoutedEventArgs e)
        {
            AppFunctions.smethod_1(clsUrls.AppendDownloadUrl(cGlobal.PRODUCT_BUY_NOW, cTrackingParameters.eNagActionType.UpgradeNow.ToString(), false, false, ""));
        }

        public void SetNagConvertParams(eActionConvert eActionConvert_1)
        {
            try
            {
                progressBar.Visibility = Visibility.Hidden;
                txtWaitMsg.Visibility = Visibility.Visible;
                string sLabelKey = string.Empty; string toolTipKey = cResourceManager.GetString("IDS_IMAGETOPDFTXT");
                object Convertobj = null;

                switch (eActionConvert_1)
                {
                    case eActionConvert.ToWord:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_wordDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOWORD");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOWORD")), 0);
                        break;
                    case eActionConvert.ToExcel:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_excelDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOEXCEL");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOEXCEL")), 0);
                        break;
                    case eActionConvert.ToPPT:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_pptDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOPPT");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOPPT")), 0);
                        break;
                    case eActionConvert.ToImage:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_imageDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOIMAGE");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOIMAGE")), 0);
                        break;
                    case eActionConvert.ToText:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_textDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOTEXT");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOTEXT")), 0);
                        break;
                    case eActionConvert.ToPDFA:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_pdf_aDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOPDFA");
                        break;
                    case eActionConvert.ToHTML:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_htmlDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOHTML");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOHTML")), 0);
                        break;
                    case eActionConvert.ToXml:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_xmlDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOXML");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOXML")), 0);
                        break;
                    case eActionConvert.ToEPUB:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_epubDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOEPUB");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOEPUB")), 0);
                        break;
                    case eActionConvert.ToRtf:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_rtfDrawingpopupImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTORTF");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTORTF")), 0);
                        break;
                    case eActionConvert.ToSVG:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_svgDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOSVG");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOSVG")), 0);
                        break;
                    case eActionConvert.ToXPS:
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_to_xpsDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFTOXPS");
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_PDFTOXPS")), 0);
                        break;
                    case eActionConvert.WordToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("word_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_WORDTOPDF");
                        break;
                    case eActionConvert.ExcelToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("excel_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_EXCELTOPDF");
                        break;
                    case eActionConvert.PptToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("ppt_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PPTTOPDF");
                        break;
                    case eActionConvert.RtfToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("rtf_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_RTFTOPDF");
                        break;
                    case eActionConvert.ImageToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("image_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_IMAGETOPDF");
                        break;
                    case eActionConvert.TextToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("txt_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_TEXTTOPDF");
                        break;
                    case eActionConvert.HtmlToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("html_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString(string.Empty);
                        break;
                    case eActionConvert.EpubToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("epub_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_EPUBTOPDF");
                        break;
                    case eActionConvert.SvgToPdf:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("svg_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_SVGTOPDF");
                        break;
                    case eActionConvert.PdfAToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("pdf_a_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_PDFATOPDF");
                        break;
                    case eActionConvert.XpsToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("xps_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_XPSTOPDF");
                        break;
                    case eActionConvert.Combine:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("combine_files_iconDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_COMBINE");
                        txtWaitMsg.Visibility = Visibility.Hidden;
                        progressBar.Visibility = Visibility.Visible;
                        UpdateProgress(string.Format(sLabelKey, cResourceManager.GetString("IDS_COMBINE")), 0);
                        break;
                    case eActionConvert.OCR:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("ocr_pdf_iconDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_OCR");
                        progressBar.Visibility = Visibility.Visible;
                        UpdateProgress(cResourceManager.GetString("IDS_OCR_WAIT"), 0);
                        break;
                    case eActionConvert.Compress:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("compress_pdf_iconDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString(string.Empty);
                        txtWaitMsg.Text = cResourceManager.GetString("IDS_MSG_COMPRESS");
                        break;
                    case eActionConvert.CADToPDF:
                        this.grdMain.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Pixel);
                        Convertobj = Application.Current.MainWindow.TryFindResource("cad_to_pdfDrawingImage");
                        txtFilename.Text = sLabelKey = cResourceManager.GetString("IDS_CADTOPDF");
                        break;
                }

                if (ImgConversion != null) ImgConversion.Source = (ImageSource)Convertobj;
                if (eActionConvert_1 != eActionConvert.OCR && eActionConvert_1 != eActionConvert.Compress)
                    AppFunctions.smethod_36(txtWaitMsg, string.Format(toolTipKey, sLabelKey), new SolidColorBrush(Color.FromRgb(115, 115, 115)), false, false, 12);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("NagConvertProgress:: SetImageSource: ", ex, true);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).nagConvertProgress_0, null);
        }
    }
}
