// The add-in as Office drives it: Create PDF in each host, its two options, Excel's range choices.
using System.IO;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using SPEOffice_Addin;
using Xunit;

namespace Tests.Addin
{
    [Collection("Addin")]
    public class CreatePdfTests
    {
        [Theory]
        [InlineData(".docx")]
        [InlineData(".xlsx")]
        [InlineData(".pptx")]
        public void CreatePdf_WritesTheDocumentsText_AndHandsThePdfToTheEditor(string ext)
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("Quarterly Report" + ext);
                object app;
                if (ext == ".docx") { Samples.Docx(doc, "Revenue grew in the north", "Costs fell"); app = host.Word(doc); }
                else if (ext == ".xlsx") { Samples.Xlsx(doc, ("Sheet1", "Revenue grew in the north")); app = host.Excel(doc); }
                else { Samples.Pptx(doc, "Revenue grew in the north", "Costs fell"); app = host.PowerPoint(doc); }
                string pdf = host.PdfFor(doc);
                Connect connect = AddinHost.Load(app);

                host.Click(connect.OnCreatePDFButtonClick);

                Assert.Contains("Revenue grew in the north", AddinHost.PdfText(pdf));
                Assert.Equal(new[] { pdf }, host.Log("TelveVio.exe"));
                Assert.Equal(ext == ".xlsx" ? new[] { "ExcelRangeForm" } : new string[0], host.Dialogs);
            }
        }

        [Fact]
        public void OpenAfterCreationOff_ShowsThePdfInExplorer_InsteadOfTheEditor()
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("notes.docx");
                Samples.Docx(doc, "Meeting notes");
                Connect connect = AddinHost.Load(host.Word(doc));
                string pdf = host.PdfFor(doc);

                connect.OnPDFViewChanged(new RibbonControl(), false);
                host.Click(connect.OnCreatePDFButtonClick);

                Assert.False(connect.GetPDFViewState(new RibbonControl()));
                // Explorer gets "/select," and the quoted path as its two arguments.
                Assert.Equal(new[] { "/select, " + pdf }, host.Log("explorer.exe"));
                Assert.Empty(host.Log("TelveVio.exe", wait: false));
            }
        }

        [Fact]
        public void PromptForFileName_AsksForThePath_AndCancelWritesNothing()
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("notes.docx");
                Samples.Docx(doc, "Meeting notes");
                Connect connect = AddinHost.Load(host.Word(doc));
                string pdf = host.PdfFor(doc);

                connect.OnPromptFileChanged(new RibbonControl(), true);
                host.Click(connect.OnCreatePDFButtonClick);

                Assert.True(connect.GetPDFPromptFileState(new RibbonControl()));
                Assert.Single(host.Dialogs);
                Assert.False(File.Exists(pdf));
                Assert.Empty(host.Log("TelveVio.exe", wait: false));
            }
        }

        [Theory]
        [InlineData("rbActiveSheet", "", "North", "South")]
        [InlineData("rbAllSheets", "", "North South", null)]
        [InlineData("rbCustomSheets", "South", "South", "North")]
        public void ExcelRangeChoice_DecidesWhichSheetsThePdfHolds(string choice, string sheets, string expected, string absent)
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("regions.xlsx");
                Samples.Xlsx(doc, ("N", "North"), ("S", "South"));
                var excel = host.Excel(doc);
                Connect connect = AddinHost.Load(excel);
                string pdf = host.PdfFor(doc);
                host.RangeChoice = choice;
                host.RangeSheets = sheets == "" ? new string[0] : new[] { sheets == "South" ? "S" : "N" };

                host.Click(connect.OnCreatePDFButtonClick);

                string text = AddinHost.PdfText(pdf);
                Assert.Contains(expected, text);
                if (absent != null)
                    Assert.DoesNotContain(absent, text);
                Assert.Equal(new[] { pdf }, host.Log("TelveVio.exe"));
                // Sheets hidden for the export are shown again.
                Assert.All(excel.ActiveWorkbook.Worksheets.Cast<Worksheet>(), s => Assert.Equal(XlSheetVisibility.xlSheetVisible, s.Visible));
            }
        }

        [Fact]
        public void ExcelRangeFormCancelled_WritesNothing()
        {
            using (var host = new AddinHost())
            {
                string doc = host.PathOf("regions.xlsx");
                Samples.Xlsx(doc, ("N", "North"));
                Connect connect = AddinHost.Load(host.Excel(doc));
                string pdf = host.PdfFor(doc);
                host.RangeChoice = null;

                host.Click(connect.OnCreatePDFButtonClick);

                Assert.False(File.Exists(pdf));
                Assert.Empty(host.Log("TelveVio.exe", wait: false));
            }
        }
    }
}
