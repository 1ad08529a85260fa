using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using StandIn.Documents;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Xunit;

// Annotate, comment and bookmark jobs. The program's own parts of them are WPF-bound (the viewer's tools,
// the comments list in PDFActionManager.LoadComments/method_57, the bookmark handlers of ucSingleThumbNailView), so
// these go through the PDF object model those parts call: annotations as the viewer's tools add them must come back
// from the saved file as the comments list reads them (its loaded type, an author, a name it removes and saves them
// by, the markup type, the free text's intent and text), and bookmarks as the bookmark pane adds, renames and removes them.
public class AnnotationTests
{
    private static PdfLoadedDocument Reopen(PdfLoadedDocument doc)
    {
        var ms = new MemoryStream();
        doc.Save(ms);
        return new PdfLoadedDocument(ms.ToArray());
    }

    private static PdfLoadedDocument ThreePages()
    {
        var ms = new MemoryStream();
        DocumentText.WritePdf(ms, new[] { "Page one", "\f", "Page two", "\f", "Page three" });
        return new PdfLoadedDocument(ms.ToArray());
    }

    [Fact]
    public void Each_kind_added_is_read_back_as_the_comments_list_lists_it()
    {
        PdfLoadedDocument doc = ThreePages();
        var area = new RectangleF(50, 60, 100, 40);
        var corner = new PointF(50, 60);
        var added = new List<PdfAnnotation>
        {
            new PdfTextMarkupAnnotation(area) { TextMarkupAnnotationType = PdfTextMarkupAnnotationType.Highlight, TextMarkupColor = Color.FromArgb(255, 200, 1) },
            new PdfTextMarkupAnnotation(area) { TextMarkupAnnotationType = PdfTextMarkupAnnotationType.Underline },
            new PdfTextMarkupAnnotation(area) { TextMarkupAnnotationType = PdfTextMarkupAnnotationType.StrikeOut },
            new PdfTextMarkupAnnotation(area) { TextMarkupAnnotationType = PdfTextMarkupAnnotationType.Squiggly },
            new PdfInkAnnotation(area, new List<float> { 50, 60, 90, 80, 150, 100 }),
            new PdfPopupAnnotation(new RectangleF(corner, new SizeF(20, 20))),
            new PdfRubberStampAnnotation(area) { Icon = PdfRubberStampAnnotationIcon.Draft },
            new PdfFreeTextAnnotation(area) { MarkupText = "See here", AnnotationIntent = PdfAnnotationIntent.FreeTextCallout, Font = new PdfStandardFont(PdfFontFamily.Courier, 12), CalloutLines = new[] { corner, new PointF(90, 90) } },
            new PdfRectangleAnnotation(area) { InnerColor = Color.Teal, Border = new PdfBorder { Width = 5 } },
            new PdfCircleAnnotation(area),
            new PdfLineAnnotation(area, corner, new PointF(150, 100)) { EndArrow = true },
            new PdfPolygonAnnotation(area, new[] { corner, new PointF(150, 60), new PointF(100, 100) }),
            new PdfPolyLineAnnotation(area, new[] { corner, new PointF(150, 60), new PointF(100, 100) }),
        };
        foreach (PdfAnnotation a in added)
        {
            a.Author = "reviewer";
            a.Subject = a.GetType().Name;
            doc.Pages[1].Annotations.Add(a);
        }

        List<PdfAnnotation> read = Reopen(doc).Pages[1].Annotations.ToList();

        Assert.Equal(new[] { typeof(PdfLoadedTextMarkupAnnotation), typeof(PdfLoadedTextMarkupAnnotation), typeof(PdfLoadedTextMarkupAnnotation),
            typeof(PdfLoadedTextMarkupAnnotation), typeof(PdfLoadedInkAnnotation), typeof(PdfLoadedPopupAnnotation), typeof(PdfLoadedRubberStampAnnotation),
            typeof(PdfLoadedFreeTextAnnotation), typeof(PdfLoadedRectangleAnnotation), typeof(PdfLoadedCircleAnnotation), typeof(PdfLoadedLineAnnotation),
            typeof(PdfLoadedPolygonAnnotation), typeof(PdfLoadedPolyLineAnnotation) }, read.Select(a => a.GetType()));
        Assert.All(read, a => Assert.Equal("reviewer", a.Author));
        Assert.Equal(added.Select(a => a.Name), read.Select(a => a.Name));
        Assert.Equal(read.Count, read.Select(a => a.Name).Distinct().Count());
        Assert.Equal(new[] { "Highlight", "Underline", "StrikeOut", "Squiggly" },
            read.OfType<PdfLoadedTextMarkupAnnotation>().Select(a => a.TextMarkupAnnotationType.ToString()));
        Assert.Equal(new byte[] { 255, 200, 1 }, new[] { read[0].Color.R, read[0].Color.G, read[0].Color.B });
        var callout = (PdfLoadedFreeTextAnnotation)read[7];
        Assert.Equal(PdfAnnotationIntent.FreeTextCallout, callout.AnnotationIntent);
        Assert.Equal("See here", callout.MarkUpText);
        Assert.Equal(area, read[8].Bounds);

        // The comments list saves a typed comment into its annotation, and removes one, by name.
        PdfLoadedDocument second = Reopen(doc);
        PdfAnnotationCollection annotations = second.Pages[1].Annotations;
        annotations.First(a => a.Name == added[5].Name).Text = "Check this";
        annotations.RemoveAt(annotations.ToList().FindIndex(a => a.Name == added[4].Name));
        read = Reopen(second).Pages[1].Annotations.ToList();
        Assert.Equal("Check this", read.Single(a => a.Name == added[5].Name).Text);
        Assert.DoesNotContain(read, a => a.Name == added[4].Name);
    }

    [Fact]
    public void Bookmarks_are_added_renamed_and_removed_at_any_depth()
    {
        PdfLoadedDocument doc = ThreePages();
        PdfBookmark intro = doc.Bookmarks.Add("Intro");
        intro.Destination = new PdfDestination(doc.Pages[1]);
        intro.Add("Detail").Destination = new PdfDestination(doc.Pages[2]);
        doc.Bookmarks.Add("End").Destination = new PdfDestination(doc.Pages[2]);

        doc = Reopen(doc);
        Assert.Equal(new[] { "Intro", "End" }, doc.Bookmarks.Select(b => b.Title));
        Assert.Equal(1, doc.Bookmarks[0].Destination.PageIndex);
        Assert.Equal("Detail", doc.Bookmarks[0][0].Title);
        Assert.Equal(2, doc.Bookmarks[0][0].Destination.PageIndex);

        // The pane's items, read before a save, still take the view to their pages after it.
        PdfBookmark held = doc.Bookmarks[1];
        doc.Save(new MemoryStream());
        Assert.Equal(2, held.Destination.PageIndex);

        doc.Bookmarks[0][0].Title = "Details";
        doc = Reopen(doc);
        Assert.Equal("Details", doc.Bookmarks[0][0].Title);

        // The pane removes a bookmark, found at any depth, by its title from the document's bookmarks.
        doc.Bookmarks.Remove("Details");
        doc.Bookmarks.Remove("End");
        doc = Reopen(doc);
        Assert.Equal(new[] { "Intro" }, doc.Bookmarks.Select(b => b.Title));
        Assert.Equal(0, doc.Bookmarks[0].Count);
    }
}
