using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using StandIn.Documents;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Word = Microsoft.Office.Interop.Word;

namespace SPEOffice_Addin.Forms
{
    /// <summary>
    /// Shows progress while the host application writes the PDF to outPdfFilePath, then closes itself. Word
    /// exports the document copy at openedFilePath as fixed format; PowerPoint opens that copy and saves it as
    /// PDF; Excel exports what ExcelRangeForm chose (Connect.ExportOptions / SelectedSheets) from the open
    /// workbook; mails (the HTML files in lstSavedPaths, or else the mails selected in Outlook, saved as HTML)
    /// are written as one PDF, one mail after another. The caller learns the outcome from whether the PDF exists.
    /// </summary>
    public class frmProgressBar : Form
    {
        public string printFileName;
        public string outPdfFilePath;
        public string openedFilePath;
        public List<string> lstSavedPaths;

        public Excel.Application _excelApp;
        public Word.Application _wordApp;
        public PowerPoint.Application _powerPointApp;
        public Outlook.Application _outlookApp;

        readonly Label lblStatus;

        public frmProgressBar()
        {
            Text = "Drarotec PDF Editor";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 80);

            lblStatus = new Label { Location = new Point(12, 12), Size = new Size(356, 20), AutoEllipsis = true };
            var progressBar = new ProgressBar { Location = new Point(12, 42), Size = new Size(356, 20), Style = ProgressBarStyle.Marquee };
            Controls.Add(lblStatus);
            Controls.Add(progressBar);

            Shown += (s, e) => BeginInvoke(new Action(CreatePdf));
        }

        void CreatePdf()
        {
            lblStatus.Text = "Creating " + printFileName + " ...";
            lblStatus.Refresh();
            try
            {
                if (lstSavedPaths != null && lstSavedPaths.Count > 0)
                    WriteMailsPdf(lstSavedPaths);
                else if (_excelApp != null)
                    ExportExcel();
                else if (_wordApp != null)
                    ExportWord();
                else if (_powerPointApp != null)
                    ExportPowerPoint();
                else if (_outlookApp != null)
                    ExportOutlookSelection();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            Close();
        }

        void ExportWord()
        {
            Word.Document doc = _wordApp.Documents.Open(openedFilePath);
            try
            {
                doc.ExportAsFixedFormat(outPdfFilePath, Word.WdExportFormat.wdExportFormatPDF);
            }
            finally
            {
                doc.Close(false);
            }
        }

        void ExportPowerPoint()
        {
            PowerPoint.Presentation pres = _powerPointApp.Presentations.Open(openedFilePath, MsoTriState.msoTrue, MsoTriState.msoFalse, MsoTriState.msoFalse);
            try
            {
                pres.SaveAs(outPdfFilePath, PowerPoint.PpSaveAsFileType.ppSaveAsPDF);
            }
            finally
            {
                pres.Close();
            }
        }

        /// <summary>
        /// The choices of ExcelRangeForm are sheets and cells of the open workbook, so Excel exports from it (the
        /// workbook is saved, so it holds what the copy holds). Chosen sheets: the others are hidden while the
        /// workbook is exported, since Excel leaves hidden sheets out, then shown again.
        /// </summary>
        void ExportExcel()
        {
            Excel.Workbook workbook = _excelApp.ActiveWorkbook;
            switch (Connect.ExportOptions)
            {
                case Connect.ExcelExportOption.AllSheets:
                    workbook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, outPdfFilePath);
                    break;
                case Connect.ExcelExportOption.SelectedArea:
                    ((Excel.Range)_excelApp.Selection).ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, outPdfFilePath);
                    break;
                case Connect.ExcelExportOption.CustomSheets:
                    var hidden = new List<Excel.Worksheet>();
                    try
                    {
                        foreach (Excel.Worksheet sheet in workbook.Worksheets)
                        {
                            if (!Connect.SelectedSheets.Contains(sheet) && sheet.Visible == Excel.XlSheetVisibility.xlSheetVisible)
                            {
                                sheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
                                hidden.Add(sheet);
                            }
                        }
                        workbook.ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, outPdfFilePath);
                    }
                    finally
                    {
                        foreach (Excel.Worksheet sheet in hidden)
                            sheet.Visible = Excel.XlSheetVisibility.xlSheetVisible;
                    }
                    break;
                default:
                    ((Excel.Worksheet)_excelApp.ActiveSheet).ExportAsFixedFormat(Excel.XlFixedFormatType.xlTypePDF, outPdfFilePath);
                    break;
            }
        }

        /// <summary>Saves each mail selected in Outlook as HTML in the add-in's temp folder, then writes them as one PDF.</summary>
        void ExportOutlookSelection()
        {
            var saved = new List<string>();
            try
            {
                foreach (object item in _outlookApp.ActiveExplorer().Selection)
                {
                    if (item is Outlook.MailItem mail)
                    {
                        string path = Path.Combine(Connect.CreateTempFolder("SPE_AddInHelper"), Guid.NewGuid() + ".html");
                        mail.SaveAs(path, Outlook.OlSaveAsType.olHTML);
                        saved.Add(path);
                    }
                }
                if (saved.Count > 0)
                    WriteMailsPdf(saved);
            }
            finally
            {
                foreach (string path in saved)
                    File.Delete(path);
            }
        }

        /// <summary>The text of each saved mail (HTML), each mail starting a new page.</summary>
        void WriteMailsPdf(List<string> htmlPaths)
        {
            var paragraphs = new List<string>();
            foreach (string path in htmlPaths)
            {
                if (paragraphs.Count > 0)
                    paragraphs.Add("\f");
                paragraphs.AddRange(DocumentText.ReadText(path));
            }
            DocumentText.WritePdf(outPdfFilePath, paragraphs);
        }
    }
}
