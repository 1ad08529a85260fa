/*
 * Lists the saved signatures found in the folder built from cGlobalSettings.smethod_35 and
 * cGlobalSettings.Sign. The user can delete one, pick one, or open a new SignaturePanel to create
 * one. Each signature is a PNG, optionally paired with a .xaml file of the same base name holding
 * a PathDetailsforDrawImage. Picking a signature puts either that vector path, colour and opacity
 * or the PNG's image and path into cGlobalSettings. int_5 records which kind was picked (0 for
 * XAML, 1 for PNG), and cActionEdit_0.bSignPDF is set on MainWindow. The window's height follows
 * the signature count, and the create button is hidden once four or more exist.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing.Imaging;
using System.Windows.Markup;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmSignatureList.xaml
    /// </summary>
    public partial class frmSignatureList : Window
    {
        #region properties
        /// <summary>
        /// The list is rebuilt from disk on every GetSignData call and bound to lstDetails. The row
        /// handlers expect each Tag to hold one of these SignDetails.
        /// </summary>
        ObservableCollection<SignDetails> sDetails = null;

        #endregion

        #region constructor
        public frmSignatureList()
        {
            this.InitializeComponent();

            this.Owner = (App.object_0 as Window);
            this.ShowInTaskbar = false;
            // A maximised or minimised window's Left and Top give its restore position rather than
            // where it shows, so fixed coordinates are used in that case. Otherwise the list is
            // offset from the main window; for example, a main window at (100, 50) puts the list
            // at (500, 190).
            if (((Window)App.object_0).WindowState != WindowState.Normal)
            {
                Left = 400;
                Top = 140;
            }
            else
            {
                Left = ((Window)App.object_0).Left + 400;
                Top = ((Window)App.object_0).Top + 140;
            }
        }

        private void btnSign_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Close does not end this method, so the SignaturePanel is still created and shown
                // after the list window has gone.
                Close();
                AddSignPdfAnnotation();
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("BtnSign_Click:: AddSignPdfAnnotation: ", exp);
            }
        }

        public void AddSignPdfAnnotation()
        {
            try
            {
                if ((App.object_0 as MainWindow).signaturePanel_0 != null)
                {
                    (App.object_0 as MainWindow).signaturePanel_0 = null;
                }
                (App.object_0 as MainWindow).signaturePanel_0 = new SignaturePanel();
                (App.object_0 as MainWindow).signaturePanel_0.Owner = (App.object_0 as Window);

                (App.object_0 as MainWindow).Show_Progress((App.object_0 as MainWindow).signaturePanel_0, null, true);
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: AddSignPdfAnnotation: ", exp);
            }
        }

        #endregion

        private void ContentMultilingual()
        {
            try
            {
                // When the language code from cScanSettings_0.method_16().method_0() is "fr", the
                // button switches to the btnSign_ML style. A missing resource or a failure in that
                // chain is swallowed.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr")
                    btnSign.Style = FindResource("btnSign_ML") as Style;
            }
            catch (Exception) { }
        }
        #region event
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                btnSign.Content = cResourceManager.GetString("IDS_CREATE_SIGNATURE");
                GetSignData();

                ContentMultilingual();
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: Window_Loaded: ", exp);
            }
        }

        private void GetSignData()
        {
            System.Drawing.Bitmap bitmap = null;
            try
            {
                // Starts from the empty-list layout: 83 units high with the create button hidden
                // until the count is known.
                this.Height = 83;
                btnSign.Visibility = Visibility.Hidden;
                sDetails = new ObservableCollection<SignDetails>();

                string sSignpath = System.IO.Path.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.Sign);

                // Only *.png files count as signatures. If the folder is missing, GetFiles throws
                // into the catch below, leaving the 83-unit layout with the create button hidden.
                string[] files = System.IO.Directory.GetFiles(sSignpath, "*.png");

                for (int i = 0; i < files.Length; i++)
                {
                    // Each file is loaded as a System.Drawing.Bitmap and converted with
                    // ImagingEx.smethod_0 into a BitmapSource for binding; the SignDetails keeps
                    // both.
                    bitmap = new System.Drawing.Bitmap(files[i]);
                    BitmapSource bitmapSource = ImagingEx.smethod_0(bitmap);
                 
                    SignDetails signDetailsObj = new SignDetails();
                    signDetailsObj.SignImage = bitmap;
                    signDetailsObj.SignImageSource = bitmapSource;
                    // The two file names let the remove and pick handlers rebuild the paths of the
                    // PNG and of its .xaml companion.
                    signDetailsObj.fileName = System.IO.Path.GetFileName(files[i]);
                    signDetailsObj.fileNameWithoutExtn = System.IO.Path.GetFileNameWithoutExtension(files[i]);
                    sDetails.Add(signDetailsObj);
                    bitmap.Dispose();
                    bitmapSource = null;
                    signDetailsObj = null;
                }

                if (sDetails != null && sDetails.Count > 0)
                {
                    lstDetails.ItemsSource = sDetails;
                    lstDetails.UpdateLayout();
                    // With fewer than four signatures the create button is shown. For example,
                    // three files give a visible button and a height of 280, while four files hide
                    // the button and keep the height at 280.
                    if (sDetails.Count < 4)
                        btnSign.Visibility = Visibility.Visible;
                    else
                        btnSign.Visibility = Visibility.Hidden;
                    GetHeight(sDetails.Count);
                }
                else
                {
                    lstDetails.ItemsSource = null;
                    lstDetails.UpdateLayout();
                    btnSign.Visibility = Visibility.Visible;
                }

                // Every reload clears the pending PNG path and vector path in cGlobalSettings.
                // int_5, color_0 and double_0 are left as they are.
                cGlobalSettings.string_9 = string.Empty;
                cGlobalSettings.path_0 = null;
                files = null;
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: GetSignData: ", exp);
            }
            finally
            {
                bitmap = null;
            }
        }

        private void GetHeight(int iCount)
        {
            try
            {
                // Heights by count are 1 → 160, 2 → 220, and 3 or 4 → 280. Any other count,
                // including zero, falls to the default of 83.
                switch (iCount)
                {
                    default: this.Height = 83;
                        break;
                    case 1: this.Height = 160;
                        break;
                    case 2: this.Height = 220;
                        break;
                    case 3: this.Height = 280;
                        break;
                    case 4: this.Height = 280;
                        break;
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: GetHeight: ", exp);
            }
        }

        private void BtnRemove_Click(object sender, RoutedEventArgs e)
        {
            Button btn;
            try
            {
                btn = sender as Button;
                // The PNG and the .xaml with the same base name are deleted in separate try
                // blocks, so a failure on one is logged and the other is still attempted.
                if (btn.Tag != null)
                {
                    SignDetails signDetailsObj = (SignDetails)btn.Tag;

                    if (signDetailsObj != null)
                    {
                        string sImgpath = System.IO.Path.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.Sign);

                        string path = System.IO.Path.Combine(sImgpath, signDetailsObj.fileName);
                        if (System.IO.File.Exists(path))
                        {
                            try
                            {
                                System.IO.File.Delete(path);
                            }
                            catch (Exception exp)
                            {
                                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: Unable to Delete: ", exp);
                            }
                        }
                        var Xamlpath_0 = System.IO.Path.Combine(sImgpath, signDetailsObj.fileNameWithoutExtn + ".xaml");
                        if (System.IO.File.Exists(Xamlpath_0))
                        {
                            try
                            {
                                System.IO.File.Delete(Xamlpath_0);
                            }
                            catch (Exception exp)
                            {
                                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: Unable to Delete Xaml: ", exp);
                            }
                        }
                        // Reloading rebuilds the list, height and button state from what is left
                        // on disk, so a PNG whose delete failed shows up again.
                        GetSignData();
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: BtnRemove_Click: ", exp);
            }
        }

        private void Image_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            PdfDocumentView viewer = null;
            try
            {
                viewer = cGlobalSettings.smethod_124();
                Image img = (sender as Image);
                if (img.Tag != null)
                {
                    // The list is closed through the instance MainWindow keeps in
                    // frmSignatureList_0 before the choice is recorded.
                    if ((App.object_0 as MainWindow).frmSignatureList_0 != null)
                        (App.object_0 as MainWindow).frmSignatureList_0.Close();

                    SignDetails signDetailsObj = (SignDetails)img.Tag;

                    if (signDetailsObj != null)
                    {
                        string sSignpath = System.IO.Path.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.Sign);
                        var path = System.IO.Path.Combine(sSignpath, signDetailsObj.fileName);
                        var Xamlpath = System.IO.Path.Combine(sSignpath, signDetailsObj.fileNameWithoutExtn + ".xaml");
                        // A .xaml companion marks a drawn signature. Its text is parsed by
                        // XamlReader into a PathDetailsforDrawImage, whose path, stroke colour and
                        // opacity are published with int_5 set to 0.
                        if (System.IO.File.Exists(Xamlpath))
                        {
                            cGlobalSettings.int_5 = 0;

                            string readFile = System.IO.File.ReadAllText(Xamlpath);
                            PathDetailsforDrawImage objPathDetailsforDrawImage = (PathDetailsforDrawImage)XamlReader.Parse(readFile);
                            cGlobalSettings.path_0 = objPathDetailsforDrawImage.Path;
                            cGlobalSettings.color_0 = objPathDetailsforDrawImage.PathStrokeColor;
                            cGlobalSettings.double_0 = objPathDetailsforDrawImage.Pathopacity;
                        }
                        else
                        {
                            // Without a companion the PNG is used: int_5 is set to 1, and the
                            // bound BitmapSource and the full PNG path are handed on.
                            cGlobalSettings.int_5 = 1;
                            cGlobalSettings.bitmapSource_0 = signDetailsObj.SignImageSource;
                            cGlobalSettings.string_9 = path;
                        }
                        ((MainWindow)App.object_0).cActionEdit_0.bSignPDF = true;
                    }
                }
            }
            catch (Exception exp)
            {
                cGlobalSettings.cLogger_0.method_16("frmSignatureList:: ImgPage_PreviewMouseLeftButtonDown: ", exp);
            }
        }
        #endregion
    }


    /// <summary>
    /// One row of the signature list: both forms of the image plus the file names used to find the
    /// PNG and its .xaml companion.
    /// </summary>
    public class SignDetails
    {
        public System.Drawing.Bitmap SignImage { get; set; }
        public System.Windows.Media.Imaging.BitmapSource SignImageSource { get; set; }
        public string fileName { get; set; }
        public string fileNameWithoutExtn { get; set; }
    }

    /// <summary>
    /// Root object expected in a signature's .xaml file. When a drawn signature is picked, its
    /// three values are copied into cGlobalSettings.
    /// </summary>
    public class PathDetailsforDrawImage
    {
        public System.Windows.Shapes.Path Path { get; set; }
        public System.Windows.Media.Color PathStrokeColor { get; set; }
        public double Pathopacity { get; set; }
    }

}
