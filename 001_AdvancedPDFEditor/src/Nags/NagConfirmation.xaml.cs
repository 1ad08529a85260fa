using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using TelveVio;

namespace AdvancedPDFEditor.Nags
{
    /// <summary>
    /// Interaction logic for NagConfirmation.xaml
    /// </summary>
    public partial class NagConfirmation : Window
    {
        #region Private Properties
        private string _key = string.Empty;
        private eActionConvert _Action = eActionConvert.None;

        public bool IsLoadSaveLoad
        {
            get; set;
        }

        #endregion

        #region Constructor

        public NagConfirmation()
        {
          
            InitializeComponent();
        
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="key"></param>
        /// <param name="action"></param>
        public NagConfirmation(string key, eActionConvert action)
        {

            InitializeComponent();
            
            this._key = key;
            this._Action = action;

        }

        //Adjust the layout according to the selected language
        private void ContentMultilingual()
        {
            if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
            {
                txtFilename.FontSize = 14;
                txtFilename.TextWrapping = TextWrapping.Wrap;
            }
            else if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
            {
                btnOpenFolder.Width = 240;
                btnOpenFolder.FontSize = 14;
            }
        }

        #endregion

        #region Page Loaded Event

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtConfirmMsg.Text = string.Empty;
            btnOk.Content = cResourceManager.GetString("IDS_OK");
            btnOpenFolder.Content = cResourceManager.GetString("IDS_OPEN_FILE_LOCATION");

            ImgLoadSave.Visibility = Visibility.Collapsed;
            ImgSuccess.Visibility = Visibility.Collapsed;
            btnOk.Visibility = Visibility.Collapsed;
            btnOpenFolder.Visibility = Visibility.Collapsed;
            ContentMultilingual();
            btnOpenFolder.Content = cResourceManager.GetString("IDS_OPEN_FILE_LOCATION");
            if (_Action == eActionConvert.SavePDF)
            {
                if (IsLoadSaveLoad)
                {
                    ImgLoadSave.Visibility = Visibility.Visible;
                    txtFilename.Text = cResourceManager.GetString("IDS_SAVE_WAIT");
                    txtConfirmMsg.Visibility = Visibility.Collapsed;
                    btnOk.Visibility = Visibility.Collapsed;
                    btnClose.IsEnabled = false;
                    stkMain.VerticalAlignment = VerticalAlignment.Center;
                }
                else
                {
                    ImgSuccess.Visibility = Visibility.Visible;
                    txtFilename.Text = cResourceManager.GetString("IDS_SAVED");
                    AppFunctions.smethod_36(txtConfirmMsg, string.Format(cResourceManager.GetString("IDS_CONFIRMATION_SAVE"), Path.GetFileName(_key)), new SolidColorBrush(Color.FromRgb(115, 115, 115)), false, false, 16);
                    txtConfirmMsg.Visibility = Visibility.Visible;
                    btnOk.Visibility = Visibility.Visible;
                    btnClose.IsEnabled = true;
                    stkMain.VerticalAlignment = VerticalAlignment.Top;
                }
            }
            else if (_Action == eActionConvert.OCR)
            {
                grdMain.RowDefinitions[2].Height = new GridLength(80, GridUnitType.Pixel);
                stkMain.Margin = new Thickness(0, 20, 0, 0);
                btnOpenFolder.VerticalAlignment = VerticalAlignment.Top;
                btnOpenFolder.Visibility = Visibility.Visible;
                stkMain.VerticalAlignment = VerticalAlignment.Top;
                ImgSuccess.Visibility = Visibility.Visible;
                txtConfirmMsg.Visibility = Visibility.Collapsed;
                txtFilename.Text = cResourceManager.GetString("IDS_OCR_SUCESS");
            }

            else if (_Action == eActionConvert.SplitSuccess)
            {
                grdMain.RowDefinitions[2].Height = new GridLength(80, GridUnitType.Pixel);
                stkMain.Margin = new Thickness(0, 20, 0, 0);
                btnOpenFolder.VerticalAlignment = VerticalAlignment.Top;
                btnOpenFolder.Visibility = Visibility.Visible;
                stkMain.VerticalAlignment = VerticalAlignment.Top;
                ImgSuccess.Visibility = Visibility.Visible;
                txtConfirmMsg.Visibility = Visibility.Collapsed;
                txtFilename.Text = cResourceManager.GetString("IDS_SPLIT_SUCCESS");
            }
            else if (_Action == eActionConvert.FormsExport)
            {
                grdMain.RowDefinitions[2].Height = new GridLength(80, GridUnitType.Pixel);
                stkMain.Margin = new Thickness(0, 20, 0, 0);
                btnOpenFolder.VerticalAlignment = VerticalAlignment.Top;
                btnOpenFolder.Visibility = Visibility.Visible;
                stkMain.VerticalAlignment = VerticalAlignment.Top;
                ImgSuccess.Visibility = Visibility.Visible;
                txtConfirmMsg.Visibility = Visibility.Collapsed;
                txtFilename.Text = cResourceManager.GetString("IDS_EXPORT_SUCESS");
            }

            else
            {
                grdMain.RowDefinitions[2].Height = new GridLength(80, GridUnitType.Pixel);
                stkMain.Margin = new Thickness(0, 20, 0, 0);
                btnOk.Visibility = Visibility.Visible;
                btnOk.VerticalAlignment = VerticalAlignment.Top;
                stkMain.VerticalAlignment = VerticalAlignment.Top;
                ImgSuccess.Visibility = Visibility.Visible;
                string strAction = GetActionText(_Action);
                string strMessage = cResourceManager.GetString("IDS_CONVERSIONCOMPLETE");
                AppFunctions.smethod_36(txtFilename, string.Format(strMessage, strAction), new SolidColorBrush(Color.FromRgb(61, 63, 70)), false, false, 17);
                txtConfirmMsg.Visibility = Visibility.Collapsed;
            }
            txtConfirmMsg.ToolTip = txtConfirmMsg.Text;
        }

        //Set the convert text
        private string GetActionText(eActionConvert action)
        {
            string strActionText = string.Empty;
            switch (action)
            {
                case eActionConvert.ToWord:
                    strActionText = cResourceManager.GetString("IDS_PDFTOWORD");
                    break;

                case eActionConvert.ToExcel:
                    strActionText = cResourceManager.GetString("IDS_PDFTOEXCEL");
                    break;

                case eActionConvert.ToPPT:
                    strActionText = cResourceManager.GetString("IDS_PDFTOPPT");
                    break;

                case eActionConvert.ToImage:
                    strActionText = cResourceManager.GetString("IDS_PDFTOIMAGE");
                    break;

                case eActionConvert.ToText:
                    strActionText = cResourceManager.GetString("IDS_PDFTOTEXT");
                    break;

                case eActionConvert.ToPDFA:
                    strActionText = cResourceManager.GetString("IDS_PDFTOPDFA");
                    break;

                case eActionConvert.ToHTML:
                    strActionText = cResourceManager.GetString("IDS_PDFTOHTML");
                    break;

                case eActionConvert.ToXml:
                    strActionText = cResourceManager.GetString("IDS_PDFTOXML");
                    break;

                case eActionConvert.ToEPUB:
                    strActionText = cResourceManager.GetString("IDS_PDFTOEPUB");
                    break;

                case eActionConvert.ToRtf:
                    strActionText = cResourceManager.GetString("IDS_PDFTORTF");
                    break;

                case eActionConvert.ToSVG:
                    strActionText = cResourceManager.GetString("IDS_PDFTOSVG");
                    break;

                case eActionConvert.ToXPS:
                    strActionText = cResourceManager.GetString("IDS_PDFTOXPS");
                    break;

                case eActionConvert.WordToPDF:
                    strActionText = cResourceManager.GetString("IDS_WORDTOPDF");
                    break;

                case eActionConvert.ExcelToPDF:
                    strActionText = cResourceManager.GetString("IDS_EXCELTOPDF");
                    break;

                case eActionConvert.PptToPDF:
                    strActionText = cResourceManager.GetString("IDS_PPTTOPDF");
                    break;

                case eActionConvert.RtfToPDF:
                    strActionText = cResourceManager.GetString("IDS_RTFTOPDF");
                    break;

                case eActionConvert.ImageToPDF:
                    strActionText = cResourceManager.GetString("IDS_IMAGETOPDF");
                    break;

                case eActionConvert.TextToPDF:
                    strActionText = cResourceManager.GetString("IDS_TEXTTOPDF");
                    break;

                case eActionConvert.HtmlToPDF:
                    strActionText = cResourceManager.GetString("");
                    break;

                case eActionConvert.EpubToPDF:
                    strActionText = cResourceManager.GetString("IDS_EPUBTOPDF");
                    break;

                case eActionConvert.SvgToPdf:
                    strActionText = cResourceManager.GetString("IDS_SVGTOPDF");
                    break;

                case eActionConvert.PdfAToPDF:
                    strActionText = cResourceManager.GetString("IDS_PDFATOPDF");
                    break;

                case eActionConvert.XpsToPDF:
                    strActionText = cResourceManager.GetString("IDS_XPSTOPDF");
                    break;
                case eActionConvert.BatchConvert:
                    strActionText = cResourceManager.GetString("IDS_BATCHCONVERT");
                    break;

                case eActionConvert.CADToPDF:
                    strActionText = cResourceManager.GetString("IDS_CADTOPDF");
                    break;
            }
            return strActionText;
        }

        #endregion

        #region Close Button

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainWindow _App = (MainWindow)App.object_0;
                _App.Progress_Close(_App.nagConfirmation_0, null);
            }
            catch (Exception ex)
            {

            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MainWindow _App = (MainWindow)App.object_0;
                _App.Progress_Close(_App.nagConfirmation_0, null);
            }
            catch (Exception ex)
            {

            }
        }

        #endregion

        #region Open Folder Button

        private void BtnOpenFolder_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string argument = string.Format(@"/e, ""{0}""", _key);
                ProcessStartInfo excelInfo = new ProcessStartInfo();
                excelInfo.FileName = "explorer";
                excelInfo.Arguments = argument;
                Process.Start(excelInfo);

                MainWindow _App = (MainWindow)App.object_0;
                _App.Progress_Close(_App.nagConfirmation_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("NagConfirmation:BtnOpenFolder_Click:", ex, true);
            }
        }

        #endregion

    }
}
