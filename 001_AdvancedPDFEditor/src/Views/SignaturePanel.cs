using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// New signature (frmSignatureList's Sign button) and placing a signature where the user clicks on the page
    /// (ucSingleThumbNailView.AnnotateEvents). The window takes a signature drawn with the mouse and keeps it in the
    /// signatures folder as frmSignatureList reads it: the drawing as a Path in a PathDetailsforDrawImage (.xaml) and its
    /// picture (.png) of the same name; it becomes the signature to place (int_5 = 0, path_0). method_4 places a drawn
    /// signature (a Path), method_5 a signature image, on the current page at the clicked point.
    /// </summary>
    public class SignaturePanel : Window
    {
        private readonly Canvas canvas = new Canvas { Width = 360, Height = 140, Background = Brushes.White, ClipToBounds = true, Cursor = Cursors.Pen };
        private readonly List<List<Point>> strokes = new List<List<Point>>();
        private readonly System.Windows.Shapes.Path drawn = new System.Windows.Shapes.Path { Stroke = Brushes.Black, StrokeThickness = 2 };

        public SignaturePanel()
        {
            Title = cGlobalSettings.smethod_31();
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            canvas.Children.Add(drawn);
            canvas.MouseLeftButtonDown += (s, e) => { strokes.Add(new List<Point> { e.GetPosition(canvas) }); canvas.CaptureMouse(); };
            canvas.MouseMove += (s, e) =>
            {
                if (!canvas.IsMouseCaptured) return;
                strokes[strokes.Count - 1].Add(e.GetPosition(canvas));
                drawn.Data = Geometry.Parse(Markup(new Point()));
            };
            canvas.MouseLeftButtonUp += (s, e) => canvas.ReleaseMouseCapture();
            Button ok = new Button { Content = "OK", Width = 90, IsDefault = true, Margin = new Thickness(0, 0, 8, 0) };
            Button cancel = new Button { Content = cResourceManager.GetString("IDS_BTN_CANCEL"), Width = 90, IsCancel = true };
            ok.Click += Ok_Click;
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right, Margin = new Thickness(0, 10, 0, 0) };
            buttons.Children.Add(ok);
            buttons.Children.Add(cancel);
            StackPanel panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(new Border { BorderBrush = Brushes.Gray, BorderThickness = new Thickness(1), Child = canvas });
            panel.Children.Add(buttons);
            Content = panel;
        }

        // The strokes as path markup, moved by offset.
        private string Markup(Point offset)
        {
            StringBuilder markup = new StringBuilder();
            foreach (List<Point> stroke in strokes.Where(x => x.Count > 1))
            {
                markup.Append('M');
                foreach (Point p in stroke)
                    markup.AppendFormat(CultureInfo.InvariantCulture, " {0:0.#},{1:0.#}", p.X - offset.X, p.Y - offset.Y);
                markup.Append(' ');
            }
            return markup.Length == 0 ? "M 0,0" : markup.ToString();
        }

        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            List<Point> points = strokes.Where(x => x.Count > 1).SelectMany(x => x).ToList();
            if (points.Count == 0)
                return;
            try
            {
                string folder = Path.Combine(cGlobalSettings.smethod_35(), cGlobalSettings.Sign);
                Directory.CreateDirectory(folder);
                string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMddHHmmss"));
                Point offset = new Point(points.Min(p => p.X) - drawn.StrokeThickness, points.Min(p => p.Y) - drawn.StrokeThickness);
                PathDetailsforDrawImage details = new PathDetailsforDrawImage
                {
                    Path = new System.Windows.Shapes.Path { Data = Geometry.Parse(Markup(offset)), Stroke = drawn.Stroke, StrokeThickness = drawn.StrokeThickness },
                    PathStrokeColor = Colors.Black,
                    Pathopacity = 1
                };
                File.WriteAllText(file + ".xaml", XamlWriter.Save(details));
                SavePath(details.Path, file + ".png");
                cGlobalSettings.int_5 = 0;
                cGlobalSettings.path_0 = details.Path;
                cGlobalSettings.color_0 = details.PathStrokeColor;
                cGlobalSettings.double_0 = details.Pathopacity;
                ((MainWindow)App.object_0).cActionEdit_0.bSignPDF = true;
                Close();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("SignaturePanel:: Ok_Click: ", ex, true);
            }
        }

        // The drawing as a PNG of its own size (transparent around the strokes).
        private static void SavePath(System.Windows.Shapes.Path path, string file)
        {
            path.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            path.Arrange(new Rect(path.DesiredSize));
            int width = Math.Max(1, (int)Math.Ceiling(path.ActualWidth + path.StrokeThickness));
            int height = Math.Max(1, (int)Math.Ceiling(path.ActualHeight + path.StrokeThickness));
            RenderTargetBitmap bitmap = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(path);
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
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            SavePath(path_0, file);
            method_5(pdfDocumentView_0, point_0, file, bool_0);
            File.Delete(file);
        }

        // A signature image placed on the current page at the clicked point (the viewer gives it in pixels at its zoom).
        internal void method_5(PdfDocumentView pdfDocumentView_0, Point point_0, string string_0, bool bool_0)
        {
            if (pdfDocumentView_0 == null || pdfDocumentView_0.LoadedDocument == null || !File.Exists(string_0))
                return;
            PdfBitmap image = new PdfBitmap(string_0);
            System.Drawing.PointF at = new PdfUnitConvertor().ConvertFromPixels(new System.Drawing.PointF((float)point_0.X / pdfDocumentView_0.ZoomPercentage * 100f, (float)point_0.Y / pdfDocumentView_0.ZoomPercentage * 100f), PdfGraphicsUnit.Point);
            pdfDocumentView_0.LoadedDocument.Pages[pdfDocumentView_0.CurrentPageIndex - 1].Graphics.DrawImage(image, at.X, at.Y);
            cGlobalSettings.smethod_127();
        }
    }
}
