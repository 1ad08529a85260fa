using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf.Parsing;
using StandIn.Documents;
using Xunit;

// The thumbnail list of an open document: setPdfPages hands each page of the loaded document to
// ucSingleThumbNailView.AddPdfPage, which adds it to singleThumbNailViewModel_0.pdfPages, the list the view's
// lstpdfRearranger shows (one thumbnail a page, a check box on IsSelectedOption for the page actions, buttons whose
// Tag is the page). setPdfPages itself runs on the window (WPF), so the view's page step is run as its loop runs it.
public class PageListTests
{
    private readonly string folder = Path.Combine(Path.GetTempPath(), "tests-pagelist-" + Guid.NewGuid().ToString("N"));

    public PageListTests()
    {
        Directory.CreateDirectory(folder);
        EditorTestSetup.Ready();
    }

    [Fact]
    public void A_loaded_document_fills_one_unselected_entry_a_page()
    {
        string path = Path.Combine(folder, "three.pdf");
        DocumentText.WritePdf(path, new[] { "Page one", "\f", "Page two", "\f", "Page three" });
        PdfLoadedDocument document = new PdfLoadedDocument(path);
        ucSingleThumbNailView view = (ucSingleThumbNailView)FormatterServices.GetUninitializedObject(typeof(ucSingleThumbNailView));
        view.singleThumbNailViewModel_0 = new SingleThumbNailViewModel { pdfPages = new ObservableCollection<cPDFLoadDoc>() };
        typeof(ucSingleThumbNailView).GetMethod("method_1", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { 4 });
        MethodInfo addPage = typeof(ucSingleThumbNailView).GetMethod("AddPdfPage", BindingFlags.Instance | BindingFlags.NonPublic);

        for (int i = 0; i < document.Pages.Count; i++)
            addPage.Invoke(view, new object[] { 0, document, i, 0, 0 });

        ObservableCollection<cPDFLoadDoc> pages = view.singleThumbNailViewModel_0.pdfPages;
        Assert.Equal(3, pages.Count);
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal(i, pages[i].Id);
            Assert.Equal(i + 1, pages[i].nPageNumber);
            Assert.Equal(i, pages[i].PageVisibleIndex);
            Assert.Equal(4, pages[i].method_1());
            Assert.False(pages[i].IsSelectedOption);
            Assert.Same(document.Pages[i], pages[i].LoadPdfPage);
        }
    }
}
