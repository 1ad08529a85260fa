using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// New signature (frmSignatureList's Sign button) and placing a signature where the user clicks on the page
    /// (ucSingleThumbNailView.AnnotateEvents). The window takes a typed signature, keeps it as a PNG in the
    /// signatures folder that frmSignatureList lists and makes it the signature to place (int_5 = 1, string_9).
    /// method_4 places a drawn signature (a Path), method_5 a signature image, on the current page.
    /// </summary>
    public class SignaturePanel : Window
    {
        private readonly TextBox txtSignature = new TextBox { Width = 300, FontSize = 28, FontStyle = FontStyles.Italic, Margin = new Thickness(0, 6, 0, 0) };

        public SignaturePanel()
        {
            Title = cGlobalSettings.smethod_31();
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Button ok = new Button { Content = "OK", Width = 90, IsDefault = true, Margin = new Thickness(0, 0, 8, 0) };
            Button cancel = new Button { Content = cResourceManager.GetString("IDS_BTN_CANCEL"), Width = 90, IsCancel = true };
            ok.Click += Ok_Click;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(txtSignature);
            panel.Children.Add(buttons);
            Content = panel;
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtSignature.Text))
                return;
            try
            {
                string folder = Path.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.Sign);
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmss") + ".png");
                txtSignature.BorderThickness = new Thickness(0);
                SavePng(txtSignature, file);
                cGlobalSettings.int_5 = 1;
                cGlobalSettings.string_9 = file;
                cGlobalSettings.path_0 = null;
                ((MainWindow)App.object_0).cActionEdit_0.bSignPDF = true;
                Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SignaturePanel:: Ok_Click: ", ex, true);
            }
        }

        private static void SavePng(FrameworkElement element, string file)
        {
            int width = Math.Max(1, (int)Math.Ceiling(element.ActualWidth));
            int height = Math.Max(1, (int)Math.Ceiling(element.ActualHeight));
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using (FileStream stream = File.Create(file))
                encoder.Save(stream);
        }

        // A drawn signature: the Path is rendered to an image and placed at the clicked point.
        internal void method_4(PdfDocumentView pdfDocumentView_0, Point point_0, System.Windows.Shapes.Path path_0, bool bool_0)
        {
            if (pdfDocumentView_0 == null || path_0 == null)
                return;
            path_0.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            path_0.Arrange(new Rect(path_0.DesiredSize));
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            SavePng(path_0, file);
            method_5(pdfDocumentView_0, point_0, file, bool_0);
            File.Delete(file);
        }

        // A signature image placed at the clicked point of the current page.
        internal void method_5(PdfDocumentView pdfDocumentView_0, Point point_0, string string_0, bool bool_0)
        {
            if (pdfDocumentView_0 == null || pdfDocumentView_0.LoadedDocument == null || !File.Exists(string_0))
                return;
            PdfBitmap image = new PdfBitmap(string_0);
            pdfDocumentView_0.LoadedDocument.Pages[pdfDocumentView_0.CurrentPageIndex - 1].Graphics.DrawImage(image, (float)point_0.X, (float)point_0.Y);
            cGlobalSettings.smethod_127();
        }
    }
}
