using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using AdvancedPDFEditor.UserControls;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Insert page numbers (ucAction_Edit and ucAction_Tools open it with the page count of the open
    /// document): numbers the chosen pages in the chosen place and format, saves the result beside the
    /// document under a new name and opens it in a tab, as frmBatesNumber does for Bates numbers.
    /// </summary>
    public partial class frmInsertPageNumber : Window
    {
        private int pageCount;

        public frmInsertPageNumber()
        {
            InitializeComponent();
        }

        public void LoadUserControl(int pageCount)
        {
            this.pageCount = pageCount;
            txtFrom.Text = "1";
            txtTo.Text = pageCount.ToString();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmInsertPageNumber_0);
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            int from, to, start;
            bool parsed = int.TryParse(txtFrom.Text, out from) & int.TryParse(txtTo.Text, out to) & int.TryParse(txtStartAt.Text, out start);
            if (!parsed || from < 1 || to > pageCount || from > to)
            {
                ((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_INVALID_PAGE_RANGE"), this, false);
                return;
            }
            try
            {
                ucSingleThumbNailView view = cGlobalSettings.smethod_126();
                string path = view.method_2();
                string password = view.string_1;
                PdfLoadedDocument document = string.IsNullOrEmpty(password) ? new PdfLoadedDocument(path) : new PdfLoadedDocument(path, password);
                PdfFont font = new PdfStandardFont(PdfFontFamily.Helvetica, 12);
                PdfBrush brush = new PdfSolidBrush(Color.Black);
                string format = ((ComboBoxItem)cmbFormat.SelectedItem).Content.ToString();
                for (int i = from; i <= to; i++)
                {
                    string text = string.Format(format, start + i - from, start + to - from);
                    SizeF pageSize = document.Pages[i - 1].Size;
                    SizeF textSize = font.MeasureString(text);
                    document.Pages[i - 1].Graphics.DrawString(text, font, brush, GetLocation(pageSize, textSize, cmbPosition.SelectedIndex));
                }
                string outputPath = ((ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(
                    System.IO.Path.Combine(System.IO.Path.GetDirectoryName(path), System.IO.Path.GetFileNameWithoutExtension(path)));
                document.Save(outputPath);
                document.Close(true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmInsertPageNumber_0);
                App.AppViewModel.TabsViewModel.method_19(outputPath);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmInsertPageNumber:: btnOk_Click: ", ex, true);
            }
        }

        // 0 bottom centre, 1 bottom right, 2 bottom left, 3 top centre, 4 top right, 5 top left; 20 pt from the edges.
        private static PointF GetLocation(SizeF page, SizeF text, int position)
        {
            float margin = 20;
            float y = position < 3 ? page.Height - margin - text.Height : margin;
            switch (position % 3)
            {
                case 1: return new PointF(page.Width - margin - text.Width, y);
                case 2: return new PointF(margin, y);
                default: return new PointF((page.Width - text.Width) / 2, y);
            }
        }
    }
}
