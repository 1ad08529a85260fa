using AdvancedPDFEditor.Nags;
using Microsoft.WindowsAPICodePack.Dialogs;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmCompressPDF.xaml
    /// </summary>
    public partial class frmCompressPDF : Window
    {
        private string _OutputFile = String.Empty;
        private float _PdfSize = 0;
        private string _OutputFolder = String.Empty;

        public frmCompressPDF()
        {
            InitializeComponent();
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ucSingleThumbNailView pDfViewerCtrl = null;
            PdfLoadedDocument loadedDoc = null;
            MemoryStream ms = null;
            this.ContentMultilingual();
            try
            {
                txtHeader.Text = cResourceManager.GetString("IDS_COMPRESSCONVERT");
                ((MainWindow)App.object_0).bCompressResultShown = false;
                ((MainWindow)App.object_0).eCompressLevel_0 = eCompressLevel.Medium;
                object ImageSourceRes = null;

                if (ImgHigh != null)
                {
                    ImageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btnDrawingImage");
                    ImgHigh.Source = (ImageSource)ImageSourceRes;
                    ImgHigh.Tag = "0";
                }
                
                if (ImgMedium != null)
                {
                    ImageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btn_selDrawingImage");
                    ImgMedium.Source = (ImageSource)ImageSourceRes;
                    ImgMedium.Tag = "1";
                }
                
                if (ImgLow != null)
                {
                    ImageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btnDrawingImage");
                    ImgLow.Source = (ImageSource)ImageSourceRes;
                    ImgLow.Tag = "0";
                }
                
                this.stkRightPanel.Visibility = Visibility.Visible;
                this.stkRightPanelDetail.Visibility = Visibility.Collapsed;
                this.txtOutputFolder.Visibility = Visibility.Visible;
                this.stkOutputFolder.Visibility = Visibility.Visible;

                this.txtHigh.Text = cResourceManager.GetString("IDS_HIGH_TEXT");
                this.txtHighMsg.Text = cResourceManager.GetString("IDS_HIGH_MSG");
                this.txtMedium.Text = cResourceManager.GetString("IDS_MEDIUM_TEXT");
                this.txtMediumMsg.Text = cResourceManager.GetString("IDS_MEDIUM_MSG");
                this.txtLow.Text = cResourceManager.GetString("IDS_LOW_TEXT");
                this.txtLowMsg.Text = cResourceManager.GetString("IDS_LOW_MSG");
                this.txtCompText.Text = cResourceManager.GetString("IDS_COMPLETED");
                this.txtFinalReduceText.Text = cResourceManager.GetString("IDS_COMPRESS_FINALREDUCED");
                this.txtFinalSIzeText.Text = cResourceManager.GetString("IDS_COMPRESS_FINALSIZE");
                this.btnBrowse.ToolTip = cResourceManager.GetString("IDS_BROWSE");

                btnApply.Visibility = Visibility.Visible;
                btnOpen.Visibility = Visibility.Collapsed;

                btnApply.Content = cResourceManager.GetString("IDS_COMPRESS");
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                btnOpen.Content = cResourceManager.GetString("IDS_BTN_OPEN");
                txtOutputFolder.Text = cResourceManager.GetString("IDS_BATCHCONVERT_FOLDER");

                txtOutputPath.Text = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                _OutputFolder = txtOutputPath.Text;

                txtPdfName.Text = System.IO.Path.GetFileNameWithoutExtension(cGlobalSettings.smethod_126().method_2());
                pDfViewerCtrl = cGlobalSettings.smethod_126();
                ms = new MemoryStream();
                if (!pDfViewerCtrl.bool_0)
                    loadedDoc = new PdfLoadedDocument(pDfViewerCtrl.method_2());
                else
                    loadedDoc = new PdfLoadedDocument(pDfViewerCtrl.method_2(), pDfViewerCtrl.string_1);

                loadedDoc.Save(ms);
                _PdfSize = ms.ToArray().Length / 1024f;
                txtPdfSize.Text = ((MainWindow)App.object_0).method_29(_PdfSize.ToString());

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Compress:: Window_Loaded: ", ex);
            }
            finally
            {
                loadedDoc = null;
                ms = null;
                pDfViewerCtrl = null;
            }
        }

        private void ContentMultilingual()
        {
            try
            {
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
                {
                    this.txtHighMsg.FontSize = 12;
                    this.txtMediumMsg.FontSize = 12;
                    this.txtLowMsg.FontSize = 12;
                    this.txtHighMsg.Width = 300;
                    this.txtMediumMsg.Width = 300;
                    this.txtLowMsg.Width = 300;
                    this.txtMsgComp.Width = 300;
                    this.txtMsgComp.FontSize = 12;
                    this.btnCancel.Width = 110;
                    this.btnCancel.Margin = new Thickness(10, 10, 5, 0);
                    this.btnApply.Width = 120;                    
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es")
                {
                    this.txtHighMsg.FontSize = 12;
                    this.txtMediumMsg.FontSize = 12;
                    this.txtLowMsg.FontSize = 12;
                    this.txtHighMsg.Width = 300;
                    this.txtMediumMsg.Width = 300;
                    this.txtLowMsg.Width = 300;
                    this.txtMsgComp.Width = 300;
                    this.txtMsgComp.FontSize = 12;
                    this.btnCancel.Width = 110;
                    this.btnCancel.Margin = new Thickness(10, 10, 5, 0);
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" ||
                    cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
                {
                    this.txtHighMsg.Width = 300;
                    this.txtMediumMsg.Width = 300;
                    this.txtLowMsg.Width = 300;
                    this.txtMsgComp.Width = 300;
                }
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
                {
                    this.txtHighMsg.Width = 300;
                    this.txtMediumMsg.Width = 300;
                    this.txtLowMsg.Width = 300;
                    this.txtHighMsg.TextTrimming = TextTrimming.CharacterEllipsis;
                    this.txtHighMsg.ToolTip = this.txtHighMsg.Text;
                    this.txtMsgComp.Width = 300;
                    this.txtMsgComp.FontSize = 12;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ContentMultilingual", ex);
            }

        }
        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                CommonOpenFileDialog folderDialog = new CommonOpenFileDialog();
                folderDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                folderDialog.IsFolderPicker = true;

                if (folderDialog.ShowDialog() == CommonFileDialogResult.Ok)
                {
                    txtOutputPath.Text = folderDialog.FileName;
                    _OutputFolder= folderDialog.FileName;
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Compress:: btnBrowse_Click: ", ex);
            }
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (((MainWindow)App.object_0).bCompressResultShown)
            {
                this.stkRightPanel.Visibility = Visibility.Visible;
                this.stkRightPanelDetail.Visibility = Visibility.Collapsed;
                this.txtOutputFolder.Visibility = Visibility.Visible;
                this.stkOutputFolder.Visibility = Visibility.Visible;
                btnApply.Visibility = Visibility.Visible;
                btnOpen.Visibility = Visibility.Collapsed;
                btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
                ((MainWindow)App.object_0).bCompressResultShown = false;
            }
            else
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmCompressPDF_0);
        }
        private void ImgHigh_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Image img = (Image)sender;

                if(img.Tag!=null)
                {
                    object ImageSourceRes = null;
                    SetImageSource(img, ImageSourceRes);
                    if (ImgLow.Tag.ToString() == "1" || ImgMedium.Tag.ToString() == "1")
                    {
                        ImageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btnDrawingImage");
                        ImgLow.Source = (ImageSource)ImageSourceRes;
                        ImgMedium.Source = (ImageSource)ImageSourceRes;
                        ImgLow.Tag = "0";
                        ImgMedium.Tag = "0";
                    }
                    ((MainWindow)App.object_0).eCompressLevel_0 = eCompressLevel.High;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("COmpress:: ImgHigh_PreviewMouseLeftButtonDown: ", ex);
            }


        }

        private void ImgMedium_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                Image img = (Image)sender;

                if (img.Tag != null)
                {
                    object ImageSourceRes = null;
                    SetImageSource(img, ImageSourceRes);
                    if (ImgLow.Tag.ToString() == "1" || ImgHigh.Tag.ToString() == "1")
                    {
                        ImageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btnDrawingImage");
                        ImgLow.Source = (ImageSource)ImageSourceRes;
                        ImgHigh.Source = (ImageSource)ImageSourceRes;
                        ImgLow.Tag = "0";
                        ImgHigh.Tag = "0";
                    }
                    ((MainWindow)App.object_0).eCompressLevel_0 = eCompressLevel.Medium;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("COmpress:: ImgMedium_PreviewMouseLeftButtonDown: ", ex);
            }


        }

        private void ImgLow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                object ImageSourceRes = null;
                Image img = (Image)sender;

                if (img.Tag != null)
                {
                    SetImageSource(img, ImageSourceRes);
                    if (ImgMedium.Tag.ToString() == "1" || ImgHigh.Tag.ToString() == "1")
                    {
                        ImageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btnDrawingImage");
                        ImgMedium.Source = (ImageSource)ImageSourceRes;
                        ImgHigh.Source = (ImageSource)ImageSourceRes;
                        ImgMedium.Tag = "0";
                        ImgHigh.Tag = "0";
                    }
                    ((MainWindow)App.object_0).eCompressLevel_0 = eCompressLevel.Low;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("COmpress:: ImgLow_PreviewMouseLeftButtonDown: ", ex);
            }

        }

        /// <summary>
        /// Used to change the image according to the clicked compress options
        /// </summary>
        private void SetImageSource(Image image, object imageSourceRes)
        {
            try
            {
                if (image.Tag.ToString() == "0")
                {
                    imageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btn_selDrawingImage");
                    image.Tag = "1";
                }
                else
                {
                    imageSourceRes = Application.Current.MainWindow.TryFindResource("radio_btnDrawingImage");
                    image.Tag = "0";
                }
                {
                    if (image != null)
                        image.Source = (ImageSource)imageSourceRes;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("COmpress:: SetImageSource: ", ex);
            }

        }

        public System.Drawing.Bitmap GetGrayScaleImage(System.Drawing.Bitmap originalBitmap)
        {
            System.Drawing.Bitmap modifiedbitmap = new System.Drawing.Bitmap(originalBitmap);
            for (int i = 0; i < modifiedbitmap.Width; i++)
            {
                for (int j = 0; j < modifiedbitmap.Height; j++)
                {
                    int __pixelcolor = (modifiedbitmap.GetPixel(i, j).R + modifiedbitmap.GetPixel(i, j).G + modifiedbitmap.GetPixel(i, j).B) / 3;
                    modifiedbitmap.SetPixel(i, j, System.Drawing.Color.FromArgb(__pixelcolor, __pixelcolor, __pixelcolor));
                }
            }
            return modifiedbitmap;
        }


        private async void btnApply_Click(object sender, RoutedEventArgs e)
        {
            DateTime dt = DateTime.Now;
            string Timestamp = dt.ToString("yyyyMMdd_hhmmss");
            float __pdfSize = 0;
            try
            {
                if (!String.IsNullOrEmpty(((MainWindow)App.object_0).frmCompressPDF_0.txtOutputPath.Text.Trim()))
                {
                    LoadActionConvertWindow(eActionConvert.Compress);

                    PdfLoadedDocument __pdfLoadedDocument = null;
                    await Task.Run(() =>
                    {
                        __pdfLoadedDocument = PDFActionManager.smethod_1().CompressPdf(((MainWindow)App.object_0).eCompressLevel_0);
                        if (__pdfLoadedDocument != null)
                        {
                            ((DispatcherObject)App.Current).Dispatcher.Invoke(delegate
                            {
                                this._OutputFile = System.IO.Path.Combine(((MainWindow)App.object_0).frmCompressPDF_0.txtOutputPath.Text.Trim(),
                                                        System.IO.Path.GetFileNameWithoutExtension(cGlobalSettings.smethod_126().method_2()) + "Compress_" + Timestamp + ".Pdf");
                            });

                            var pages = __pdfLoadedDocument.Pages;
                            try
                            {
                                if (cGlobalSettings.smethod_101())
                                    __pdfLoadedDocument.Conformance = PdfConformanceLevel.None;
                                __pdfLoadedDocument.Save(System.IO.Path.Combine( this._OutputFile));
                            }
                            catch (ArgumentException ax)
                            {
                                cGlobalSettings.cLogger_0.method_16("Save after compressPdf: ", ax);
                                //After compress with autodetect image bw option being selected, color image throw exception. so trying handling exception and replace the color image with converted bw
                                foreach (PdfLoadedPage page in pages)
                                {
                                    System.Drawing.Image[] imgArr = page.ExtractImages();
                                    for (int imageIndex = 0; imageIndex < page.ImagesInfo.Length; imageIndex++)
                                    {
                                        System.Drawing.Bitmap img = new System.Drawing.Bitmap(imgArr[imageIndex]);
                                        PdfImage image = PdfImage.FromImage(this.GetGrayScaleImage(img));
                                        page.ReplaceImage(imageIndex, image);
                                    }
                                }
                                //Save the PDF document.
                                if (cGlobalSettings.smethod_101())
                                    __pdfLoadedDocument.Conformance = PdfConformanceLevel.None;
                                __pdfLoadedDocument.Save(System.IO.Path.Combine( this._OutputFile));
                            }
                            catch (Exception ex)
                            {
                                cGlobalSettings.cLogger_0.method_16("Save after compressPdf: ", ex);
                                // Nothing was written: no result is shown.
                                __pdfLoadedDocument = null;
                                return;
                            }

                            MemoryStream ms = new MemoryStream();
                            __pdfLoadedDocument.Save(ms);
                            __pdfSize = ms.ToArray().Length / 1024f;

                        }
                    });

                    if (__pdfLoadedDocument != null)
                    {
                        ((MainWindow)App.object_0).frmCompressPDF_0.IsEnabled = true;
                        this.txtOutputFolder.Visibility = Visibility.Collapsed;
                        this.stkOutputFolder.Visibility = Visibility.Collapsed;
                        
                        this.stkRightPanel.Visibility = Visibility.Collapsed;

                        this.stkRightPanelDetail.Visibility = Visibility.Visible;
                        btnApply.Visibility = Visibility.Collapsed;
                        btnOpen.Visibility = Visibility.Visible;

                        btnCancel.Content = cResourceManager.GetString("IDS_BTN_STARTOVER");
                        int ImageClick = (int)((MainWindow)App.object_0).eCompressLevel_0;
                        switch (ImageClick)
                        {
                            case 0:
                                this.txtComp.Text = cResourceManager.GetString("IDS_LOW_TEXT");
                                this.txtMsgComp.Text = cResourceManager.GetString("IDS_LOW_MSG");
                                break;
                            case 1:
                                this.txtComp.Text = cResourceManager.GetString("IDS_MEDIUM_TEXT");
                                this.txtMsgComp.Text = cResourceManager.GetString("IDS_MEDIUM_MSG");
                                break;
                            case 2:
                                this.txtComp.Text = cResourceManager.GetString("IDS_HIGH_TEXT");
                                this.txtMsgComp.Text = cResourceManager.GetString("IDS_HIGH_MSG");
                                break;
                        }

                        txtOrgsize.Text = this.txtPdfSize.Text.Trim();
                        txtCurrentsize.Text = ((MainWindow)App.object_0).method_29(__pdfSize.ToString());
                        float _percentage = (_PdfSize - __pdfSize) / _PdfSize;

                        txtreduced.Text = (_percentage * 100).ToString("0.00") + "%";
                        ((MainWindow)App.object_0).bCompressResultShown = true;
                        HideActionConvertWindow();
                    }
                    else
                    {
                        HideActionConvertWindow();
                        ((MainWindow)App.object_0).frmCompressPDF_0.IsEnabled = true;
                    }
                }
                else
                {
                    ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_OUTPUTFOLDER_VALID"), (Window)App.object_0, false);
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Compress:: Apply: ", ex);
                HideActionConvertWindow();
                ((MainWindow)App.object_0).frmCompressPDF_0.IsEnabled = true;
            }
            finally
            {
                App.smethod_0();
            }
        }

        /// <summary>
        /// To open convert progress window
        /// </summary>
        #region
        internal void LoadActionConvertWindow(eActionConvert _ConvertAction)
        {
            if (((MainWindow)App.object_0).nagConvertProgress_0 != null)
                ((MainWindow)App.object_0).nagConvertProgress_0 = null;

            ((MainWindow)App.object_0).nagConvertProgress_0 = new NagConvertProgress(_ConvertAction);
            ((MainWindow)App.object_0).frmCompressPDF_0.IsEnabled = false;
            ((MainWindow)App.object_0).nagConvertProgress_0.Owner = ((MainWindow)App.object_0).frmCompressPDF_0;
            ((MainWindow)App.object_0).frmCompressPDF_0.Opacity = 0.8;
            ((MainWindow)App.object_0).nagConvertProgress_0.ShowInTaskbar = false;
            ((MainWindow)App.object_0).nagConvertProgress_0.Show();
        }

        internal void HideActionConvertWindow()
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).nagConvertProgress_0, ((MainWindow)App.object_0).frmCompressPDF_0);
        }
        #endregion

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmCompressPDF_0);
                ((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
                App.AppViewModel.TabsViewModel.method_19(_OutputFile);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Compress:: btnOpen_Click: ", ex);
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmCompressPDF_0);
        }
    }

}
