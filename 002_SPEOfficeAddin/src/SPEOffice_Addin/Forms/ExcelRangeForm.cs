using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace SPEOffice_Addin.Forms
{
    /// <summary>
    /// Asks what of the active workbook goes into the PDF: the active sheet, all sheets, the selected cells or
    /// sheets chosen from a list. OK stores the choice in Connect.ExportOptions and Connect.SelectedSheets, which
    /// frmProgressBar honours; the caller reads _dialogResult.
    /// </summary>
    public class ExcelRangeForm : Form
    {
        public Excel.Application _excelApp;
        public DialogResult _dialogResult = DialogResult.Cancel;

        readonly RadioButton rbActiveSheet, rbAllSheets, rbSelectedArea, rbCustomSheets;
        readonly CheckedListBox lstSheets;
        readonly List<Excel.Worksheet> sheets = new List<Excel.Worksheet>();

        public ExcelRangeForm()
        {
            Text = "Drarotec PDF Editor - Export Range";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 290);

            rbActiveSheet = new RadioButton { Name = "rbActiveSheet", Text = "Active sheet", Location = new Point(12, 12), AutoSize = true, Checked = true };
            rbAllSheets = new RadioButton { Name = "rbAllSheets", Text = "All sheets", Location = new Point(12, 38), AutoSize = true };
            rbSelectedArea = new RadioButton { Name = "rbSelectedArea", Text = "Selected area", Location = new Point(12, 64), AutoSize = true };
            rbCustomSheets = new RadioButton { Name = "rbCustomSheets", Text = "These sheets:", Location = new Point(12, 90), AutoSize = true };
            lstSheets = new CheckedListBox { Name = "lstSheets", Location = new Point(30, 116), Size = new Size(278, 124), CheckOnClick = true, Enabled = false };
            rbCustomSheets.CheckedChanged += (s, e) => lstSheets.Enabled = rbCustomSheets.Checked;

            var btnOK = new Button { Name = "btnOK", Text = "OK", Location = new Point(152, 254), Size = new Size(75, 26) };
            var btnCancel = new Button { Name = "btnCancel", Text = "Cancel", Location = new Point(233, 254), Size = new Size(75, 26) };
            btnOK.Click += BtnOK_Click;
            btnCancel.Click += (s, e) => { _dialogResult = DialogResult.Cancel; Close(); };

            Controls.AddRange(new Control[] { rbActiveSheet, rbAllSheets, rbSelectedArea, rbCustomSheets, lstSheets, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Load += ExcelRangeForm_Load;
        }

        void ExcelRangeForm_Load(object sender, EventArgs e)
        {
            if (_excelApp?.ActiveWorkbook == null)
                return;
            foreach (Excel.Worksheet sheet in _excelApp.ActiveWorkbook.Worksheets)
            {
                sheets.Add(sheet);
                lstSheets.Items.Add(sheet.Name);
            }
        }

        void BtnOK_Click(object sender, EventArgs e)
        {
            if (rbCustomSheets.Checked && lstSheets.CheckedIndices.Count == 0)
            {
                MessageBox.Show("Please select at least one sheet.", "Drarotec PDF Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (rbAllSheets.Checked)
                Connect.ExportOptions = Connect.ExcelExportOption.AllSheets;
            else if (rbSelectedArea.Checked)
                Connect.ExportOptions = Connect.ExcelExportOption.SelectedArea;
            else if (rbCustomSheets.Checked)
                Connect.ExportOptions = Connect.ExcelExportOption.CustomSheets;
            else
                Connect.ExportOptions = Connect.ExcelExportOption.ActiveSheet;

            Connect.SelectedSheets = rbCustomSheets.Checked
                ? lstSheets.CheckedIndices.Cast<int>().Select(i => sheets[i]).ToList()
                : new List<Excel.Worksheet>();

            _dialogResult = DialogResult.OK;
            Close();
        }
    }
}
