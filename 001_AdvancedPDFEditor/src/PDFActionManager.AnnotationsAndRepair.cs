/*
 * Turns PDF annotations into comment-list entries, strips empty free-text annotations, opens the
 * insert windows and marks, detects or removes a named watermark layer on the documents held in
 * cGlobalSettings.dictionary_0. PDFActionManager is a lazily built singleton reached through
 * smethod_1, and its methods share windows and collections held on App.object_0. Icon images come
 * from application resources looked up on the UI thread through Dispatcher.Invoke. The watermark
 * methods find the pages they act on by one layer name. Most methods catch exceptions, log them
 * through cGlobalSettings.cLogger_0.method_16 and return a default value instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using TelveVio;

namespace AdvancedPDFEditor
{
    public partial class PDFActionManager
    {
        /// <summary>
        /// Builds the single shared instance lazily, so the private constructor runs on the first
        /// smethod_1 call and not when the type loads.
        /// </summary>
        static PDFActionManager()
        {
            lazy_0 = new Lazy<PDFActionManager>(() => new PDFActionManager());
        }

        /// <summary>
        /// Lazy&lt;T&gt; created with only a factory uses thread-safe initialization, so callers on
        /// several threads all get the same instance.
        /// </summary>
        private static readonly Lazy<PDFActionManager> lazy_0;

        public static PDFActionManager smethod_1()
        {
            return lazy_0.Value;
        }
        #region Comments
        /// <summary>
        /// Fills one comment entry from an annotation and appends it to
        /// App.object_0.observableCollection_4. bool_0 is passed by ref and cleared after a
        /// successful add, so the page header shows only on the first entry added while it is true.
        /// For example, three annotations added in a row with bool_0 true give one visible header
        /// followed by two collapsed ones. If any step throws, the exception is logged and no entry
        /// is added.
        /// </summary>
        private void method_57(cCommentDetails cCommentDetails_0, Syncfusion.Pdf.Interactive.PdfAnnotation pdfAnnotation_0, int int_0, ref bool bool_0)
        {
			
			try
			{
                // Starts from the generic annotation text; the free-text branches below replace it
                // with their markup text.
                cCommentDetails_0.Comments = pdfAnnotation_0.Text;
                cCommentDetails_0.MainRowHeight = 150;
                cCommentDetails_0.ContentRowHeight = 0;
                cCommentDetails_0.CommentRowHeight = 100;
                // Stays null when no branch below matches, so such annotations get a null image.
                object object_1 = null;
                // Generated types (Pdf...) and types read from a loaded file (PdfLoaded...) are
                // separate classes, so each branch tests both forms.
                if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfPopupAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedPopupAnnotation)
                {
                    // Dispatcher.Invoke runs synchronously on the UI thread, so object_1 is
                    // already set when ImgSource reads it below. FindResource throws when the key
                    // is missing, which ends up in the catch and skips the add.
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("freetextcomment.png"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfRubberStampAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedRubberStampAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("image.Source"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfInkAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedInkAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("inkcomment.png"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfFreeTextAnnotation)
                {
                    Syncfusion.Pdf.Interactive.PdfFreeTextAnnotation freeTextLoadAnnotations = pdfAnnotation_0 as Syncfusion.Pdf.Interactive.PdfFreeTextAnnotation;
                    // The icon depends on the intent; method_59 returns null for intents other
                    // than typewriter and callout.
                    object as_0 = method_59(freeTextLoadAnnotations.AnnotationIntent);
                    object_1 = as_0;
                    cCommentDetails_0.Comments = freeTextLoadAnnotations.MarkupText;
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedFreeTextAnnotation)
                {
                    Syncfusion.Pdf.Interactive.PdfLoadedFreeTextAnnotation pdfLoadedFreeTextAnnotation = pdfAnnotation_0 as Syncfusion.Pdf.Interactive.PdfLoadedFreeTextAnnotation;
                    object_1 = method_59(pdfLoadedFreeTextAnnotation.AnnotationIntent);
                    cCommentDetails_0.Comments = pdfLoadedFreeTextAnnotation.MarkUpText;
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfTextMarkupAnnotation)
                {
                    Syncfusion.Pdf.Interactive.PdfTextMarkupAnnotation textMarkupAnnotation = pdfAnnotation_0 as Syncfusion.Pdf.Interactive.PdfTextMarkupAnnotation;
                    // The is-check above already guarantees a non-null cast, so this test always
                    // passes here.
                    if (textMarkupAnnotation != null)
                        object_1 = method_58(textMarkupAnnotation.TextMarkupAnnotationType);
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedTextMarkupAnnotation)
                {
                    Syncfusion.Pdf.Interactive.PdfLoadedTextMarkupAnnotation pdfLoadedTextMarkup = pdfAnnotation_0 as Syncfusion.Pdf.Interactive.PdfLoadedTextMarkupAnnotation;
                    if (pdfLoadedTextMarkup != null)
                        object_1 = method_58(pdfLoadedTextMarkup.TextMarkupAnnotationType);
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfCircleAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedCircleAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("ellipse.Source"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfRectangleAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedRectangleAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("rectangle.Source"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfPolygonAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedPolygonAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("polygon.Source"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfPolyLineAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedPolyLineAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("polyline.Source"); });
                }
                else if (pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLineAnnotation || pdfAnnotation_0 is Syncfusion.Pdf.Interactive.PdfLoadedLineAnnotation)
                {
                    App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("line.Source"); });
                }
                // The cast accepts null, but a resource that is not an ImageSource throws an
                // InvalidCastException, which the catch logs.
                cCommentDetails_0.ImgSource = (System.Windows.Media.ImageSource)object_1;
                cCommentDetails_0.Name = pdfAnnotation_0.Name;
                // Convert.ToString formats the DateTime with the current culture, so the timestamp
                // text varies with the user's locale.
                cCommentDetails_0.Timestamp = System.Convert.ToString(pdfAnnotation_0.ModifiedDate);
                cCommentDetails_0.PageIndex = int_0;
                cCommentDetails_0.Bounds = (pdfAnnotation_0.Bounds);
                cCommentDetails_0.Annottype = pdfAnnotation_0.Subject;
                // The two visibilities are always opposite: by default the entry reads as having
                // no comment text.
                cCommentDetails_0.EnableComments = System.Windows.Visibility.Collapsed;
                cCommentDetails_0.DisableComments = System.Windows.Visibility.Visible;

                // Free-text entries test their markup text here, because Comments was replaced in
                // those branches.
                if (!string.IsNullOrEmpty(cCommentDetails_0.Comments))
                {
                    cCommentDetails_0.EnableComments = System.Windows.Visibility.Visible;
                    cCommentDetails_0.DisableComments = System.Windows.Visibility.Collapsed;
                }
                cCommentDetails_0.Auther = pdfAnnotation_0.Author;
                // PageIndex is zero-based, so index 0 shows as the localized page word followed by
                // " 1".
                cCommentDetails_0.Page = cResourceManager.GetString("IDS_PAGE") + " " + (cCommentDetails_0.PageIndex + 1).ToString();
                cCommentDetails_0.EnablePageHeader = (bool_0 == false) ? Visibility.Collapsed : Visibility.Visible;
                (App.object_0).observableCollection_4.Add(cCommentDetails_0);
                bool_0 = false;
			}
			catch(Exception e)
			{
				cGlobalSettings.cLogger_0.method_16("PDFActionManager:: AddComments: ", e, true);
			}
        }
        /// <summary>
        /// Maps a text markup type to its icon. Highlight, strike-out, squiggly and underline each
        /// have a resource key, and any other type returns null.
        /// </summary>
        private object method_58(PdfTextMarkupAnnotationType pdfTextMarkupAnnotationType_0)
        {
            Boolean cond = pdfTextMarkupAnnotationType_0 ==
                           PdfTextMarkupAnnotationType.Highlight;
            object object_1 = null;
            if (cond)
            {
                App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("highlight.Source"); });
            }
            else if (pdfTextMarkupAnnotationType_0 == PdfTextMarkupAnnotationType.StrikeOut)
            {
                App.object_0.Dispatcher.Invoke(() =>
                   { object_1 = Application.Current.FindResource("strikeout.Source"); });
            }
            else if (pdfTextMarkupAnnotationType_0 == PdfTextMarkupAnnotationType.Squiggly)
            {
                App.object_0.Dispatcher.Invoke(() =>
                   { object_1 = Application.Current.FindResource("squiggly.Source"); });
            }
            else if (pdfTextMarkupAnnotationType_0 == PdfTextMarkupAnnotationType.Underline)
            {
                App.object_0.Dispatcher.Invoke(() =>
                   { object_1 = Application.Current.FindResource("underline.Source"); });
            }
            return object_1;
        }
        /// <summary>
        /// Picks the free-text icon by intent: typewriter and callout each have a resource, and
        /// every other intent returns null.
        /// </summary>
        private object method_59(PdfAnnotationIntent pdfAnnotationIntent_0)
        {
            object object_1 = null;
            if (pdfAnnotationIntent_0 == PdfAnnotationIntent.FreeTextTypeWriter)
            {
                App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("freetextcomment.png"); });
            }
            else if (pdfAnnotationIntent_0 == PdfAnnotationIntent.FreeTextCallout)
            {
                App.object_0.Dispatcher.Invoke(() =>
                    { object_1 = Application.Current.FindResource("freetext.Source"); });
            }
            return object_1;
        }
        #endregion
        #region Freetext Tool
        /// <summary>
        /// Walks every page of the document shown in the single thumbnail viewer and deletes
        /// free-text annotations whose markup text is null or empty. Only annotations with a
        /// non-empty author and a subject other than "SearchRedact" are considered. int_0 is not
        /// read.
        /// </summary>
        internal void method_60(int int_0)
        {
            ucSingleThumbNailView ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();

            PdfDocumentView pdfDocument_0 = null;
            PdfLoadedPageCollection pdfPageCollection_1 = null;
            try
            {
                pdfDocument_0 = (Syncfusion.Windows.PdfViewer.PdfDocumentView)ucSingleThumbNailView_0.singleThumbDocViewer;
                pdfPageCollection_1 = pdfDocument_0.LoadedDocument.Pages;
                for (int int_1 = 0; int_1 < pdfPageCollection_1.Count; int_1++)
                {
                    PdfAnnotationCollection pdfAnnotationCollection_1 = pdfPageCollection_1[int_1].Annotations;
                    // ToList copies the annotations first, so removing from
                    // pdfAnnotationCollection_1 inside the loop does not disturb the enumeration.
                    foreach (PdfAnnotation FreeTextAnnotation_ in pdfAnnotationCollection_1.Cast<PdfAnnotation>().ToList())
                    {
                        if (FreeTextAnnotation_.Author != null && !string.IsNullOrEmpty(FreeTextAnnotation_.Author) && FreeTextAnnotation_.Subject != "SearchRedact")
                        {
                            // Both type checks run one after the other. An annotation is one
                            // concrete type, so it is removed at most once.
                            if (FreeTextAnnotation_ is Syncfusion.Pdf.Interactive.PdfFreeTextAnnotation)
                            {                               
                                Syncfusion.Pdf.Interactive.PdfFreeTextAnnotation pdfFreeTextAnnotation = FreeTextAnnotation_ as Syncfusion.Pdf.Interactive.PdfFreeTextAnnotation;
                                if (string.IsNullOrEmpty(pdfFreeTextAnnotation.MarkupText))                                    
                                    pdfAnnotationCollection_1.Remove(FreeTextAnnotation_);
                            }
                            if (FreeTextAnnotation_ is Syncfusion.Pdf.Interactive.PdfLoadedFreeTextAnnotation)
                            {
                                Syncfusion.Pdf.Interactive.PdfLoadedFreeTextAnnotation pdfLoadedFreeTextAnnotation = FreeTextAnnotation_ as Syncfusion.Pdf.Interactive.PdfLoadedFreeTextAnnotation;
                                if (string.IsNullOrEmpty(pdfLoadedFreeTextAnnotation.MarkUpText))                                    
                                    pdfAnnotationCollection_1.Remove(FreeTextAnnotation_);
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("PDFActionManager:: CheckBlankFreetext: ", e, true);
            }
            finally
            {
                // Clears the locals whether or not the walk succeeded; the document itself is left
                // open.
                ucSingleThumbNailView_0 = null;
                pdfDocument_0 = null;
                pdfPageCollection_1 = null;
            }
        }
        #endregion
        #region Blank Pages
        /// <summary>
        /// Replaces any earlier blank-page settings window with a new one set to blank insert mode,
        /// then shows it through Show_Progress.
        /// </summary>
        internal void method_61()
        {
            if ((App.object_0).frmBlankpageSettings_0 != null)
                (App.object_0).frmBlankpageSettings_0 = null;
            (App.object_0).frmBlankpageSettings_0 = new frmBlankpageSettings();
            (App.object_0).frmBlankpageSettings_0.seteInsertMode(cClientEnum.eInsertMode.Blank);
            (App.object_0).Show_Progress(App.object_0.frmBlankpageSettings_0, null, true);
        }
        #endregion
        #region Insert from PDF
        /// <summary>
        /// Lets the user pick one PDF and, if confirmed, prepares an insert-from-PDF window with
        /// the file's path, name and page details.
        /// </summary>
        internal void method_62()
        {
            bool? nullable_0 = new bool?(false);
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog
            {
                CheckFileExists = true,
                CheckPathExists = true,
                ValidateNames = false,
                DefaultExt = ".pdf",
                Filter = "PDF documents (.pdf)|*.pdf",
                Multiselect = false
            };
            nullable_0 = openFileDialog.ShowDialog();
            bool? nullable = nullable_0;
            bool flag = true;
            // A bool? result is true only when the dialog was confirmed. A cancelled or closed
            // dialog gives false or null, and the method then does nothing.
            if (nullable.GetValueOrDefault() == flag & nullable != null)
            {
                if ((App.object_0).frmInsertFromPdf_0 != null)
                    (App.object_0).frmInsertFromPdf_0 = null;
                (App.object_0).frmInsertFromPdf_0 = new frmInsertFromPdf();
                (App.object_0).frmInsertFromPdf_0.eInsertMode = cClientEnum.eInsertMode.fromPDF;
                cPdfDetails pdfDetails_1 = new cPdfDetails();
                pdfDetails_1.filePath = openFileDialog.FileName;
                pdfDetails_1.fileName = System.IO.Path.GetFileName(openFileDialog.FileName);
                // When method_18 returns true, the file takes the protected path. The password
                // window runs first, and the insert window is shown only if pdfDetails_1.password
                // is non-empty afterwards.
                if (method_18(openFileDialog.FileName))
                {
                    if (pdfDetails_1 != null)
                    {
                        (App.object_0).frmBatchPassword_0 = null;
                        (App.object_0).frmBatchPassword_0 = new frmBatchPassword(pdfDetails_1);
                        (App.object_0).Show_Progress(App.object_0.frmBatchPassword_0, null, true);
                    }
                    (App.object_0).method_84();
                    pdfDetails_1.IsProtected = true;
                    (App.object_0).frmInsertFromPdf_0.cPdfDetails = pdfDetails_1;
                    (App.object_0).method_85();

                    if (!string.IsNullOrEmpty(pdfDetails_1.password))
                        (App.object_0).Show_Progress(App.object_0.frmInsertFromPdf_0, null, true);
                }
                else
                {
                    (App.object_0).method_84();
                    // Opens the chosen file only to read its page count, then closes it.
                    // Close(true) also disposes the loaded document's resources.
                    PdfLoadedDocument ldDoc = new PdfLoadedDocument(pdfDetails_1.filePath);
                    pdfDetails_1.IsProtected = false;
                    pdfDetails_1.pagecount = ldDoc.Pages.Count;
                    ldDoc.Close(true);
                    ldDoc = null;
                    (App.object_0).frmInsertFromPdf_0.cPdfDetails = pdfDetails_1;
                    (App.object_0).method_85();
                    (App.object_0).Show_Progress(App.object_0.frmInsertFromPdf_0, null, true);
                }
            }
        }
        
        #endregion
        #region Watermark
        /// <summary>
        /// Draws a watermark on every page of the document stored under int_0. It adds a layer
        /// named "SPE_TrialWatermark" that holds a centred image, a top-right image and a two-line
        /// text web link. method_64 and method_66 find the layer again by that name. If either
        /// image stream is null, the PdfBitmap construction throws and no page is marked.
        /// </summary>
        internal void method_63(int int_0)
        {
            try
            {
                PdfImage WatermarkImage_Top = new PdfBitmap(method_65("imgAppWaterMarkTopRight"));
                PdfImage WatermarkImage_Mid = new PdfBitmap(method_65("imgAppWaterMarkCenter"));
                // A 12-pixel Segoe UI font, wrapped as an embedded Unicode TrueType font for the
                // link text.
                System.Drawing.Font font = new System.Drawing.Font(new System.Drawing.FontFamily("Segoe UI"), 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
                PdfFont font_0 = new PdfTrueTypeFont(font, System.Drawing.FontStyle.Regular, 12f, true, true);

                foreach (PdfPageBase pdfPageBase_1 in cGlobalSettings.dictionary_0[int_0].Pages)
                {
                    PdfPageLayer pageLayer_0 = pdfPageBase_1.Layers.Add("SPE_TrialWatermark");
                    pageLayer_0.Name = "SPE_TrialWatermark";

                    PdfGraphics graphics_0 = pageLayer_0.Graphics;
                    graphics_0.Save();

                    float float_4 = 0f;
                    float float_5 = 0f;

                    // float_4 and float_5 hold the page's height and width as seen after rotation.
                    // Page Size is unrotated, so 90 and 270 degrees swap them.
                    switch (pdfPageBase_1.Rotation)
                    {
                        case PdfPageRotateAngle.RotateAngle0:
                        case PdfPageRotateAngle.RotateAngle180:                          
                            float_4 = pdfPageBase_1.Size.Height;
                            float_5 = pdfPageBase_1.Size.Width;
                            break;

                        case PdfPageRotateAngle.RotateAngle90:
                        case PdfPageRotateAngle.RotateAngle270:
                                                       
                            float_4 = pdfPageBase_1.Size.Width;
                            float_5 = pdfPageBase_1.Size.Height;
                            break;
                    }

                    // Centres the middle image. For example, a 612 x 792 page with a 200 x 100
                    // image gives x = (612 - 200) / 2 = 206 and y = (792 - 100) / 2 = 346.
                    float x = (float_5 - WatermarkImage_Mid.Width) / 2;
                    float y = (float_4 - WatermarkImage_Mid.Height) / 2;
                    var location_Mid = new System.Drawing.PointF(x, y);
                    graphics_0.DrawImage(WatermarkImage_Mid, location_Mid);

                    // A transparency of 1 is fully opaque for the drawing that follows.
                    graphics_0.SetTransparency(1f);

                    // Places the top image against the right edge, shifted right by 70. A 150-wide
                    // image on a 612-wide page lands at x = 532, and the link below then starts at
                    // x = 572, y = 6.
                    x = float_5 - WatermarkImage_Top.Width + 70;
                    y = 0;
                    var location_Top = new System.Drawing.PointF(x, y);

                    graphics_0.DrawImage(WatermarkImage_Top, location_Top);
                    PdfTextWebLink pdfTextWebLink_0 = new PdfTextWebLink();
                    x += 40;
                    y += 6;
                    pdfTextWebLink_0.Url = clsUrls.AppendDownloadUrl(cGlobal.PRODUCT_BUY_NOW, "SPE_Watermark", false, false, "");
                    pdfTextWebLink_0.Text = "Remove\r\nWatermark";
                    pdfTextWebLink_0.Pen = new PdfPen(System.Drawing.Color.White);
                    pdfTextWebLink_0.Font = font_0;
                    // For rotated pages, the graphics are first translated and then rotated so the
                    // link is drawn in the rotated frame. Each transform moves the origin back
                    // onto the page after the rotation.
                    if (pdfPageBase_1.Rotation == PdfPageRotateAngle.RotateAngle90)
                    {                        
                        graphics_0.TranslateTransform(0, pdfPageBase_1.Size.Width);
                        graphics_0.RotateTransform(270f);

                        // In the 90-degree frame, the y offset subtracts the width/height
                        // difference so the link lines up near the visual top of the page.
                        pdfTextWebLink_0.DrawTextWebLink(pageLayer_0.Graphics, new System.Drawing.PointF(x, -(pdfPageBase_1.Size.Width - pdfPageBase_1.Size.Height) + 6));
                    }
                    else if (pdfPageBase_1.Rotation == PdfPageRotateAngle.RotateAngle180)
                    {
                        graphics_0.TranslateTransform(pdfPageBase_1.Size.Width, pdfPageBase_1.Size.Height);
                        graphics_0.RotateTransform(180f);
                        (App.object_0).Dispatcher.Invoke(() =>
                        { pdfTextWebLink_0.DrawTextWebLink(pageLayer_0.Graphics, new System.Drawing.PointF(x, y)); });
                    }
                    else if (pdfPageBase_1.Rotation == PdfPageRotateAngle.RotateAngle270)
                    {
                        graphics_0.TranslateTransform(pdfPageBase_1.Size.Width, 0);
                        graphics_0.RotateTransform(90f);
                        
                        (App.object_0).Dispatcher.Invoke(() =>
                        { pdfTextWebLink_0.DrawTextWebLink(pageLayer_0.Graphics, new System.Drawing.PointF(x, y)); });
                    }
                    else
                    {
                        (App.object_0).Dispatcher.Invoke(() =>
                        { pdfTextWebLink_0.DrawTextWebLink(pageLayer_0.Graphics, new System.Drawing.PointF(x, y)); });
                    }
                }
                
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("PdfViewerViewModel:: AddWaterMarkOnPages: ", e, true);
            }
        }
        /// <summary>
        /// Returns true as soon as any page of the document under int_0 has a layer whose name
        /// matches "SPE_TrialWatermark", ignoring case and surrounding spaces. Returns false on
        /// error, including when the indexer or page walk throws.
        /// </summary>
        internal bool method_64(int int_0)
        {
            bool bool_0 = false;
            try
            {
                if (cGlobalSettings.dictionary_0[int_0] != null)
                {
                    foreach (PdfPageBase pdfPageBase_1 in cGlobalSettings.dictionary_0[int_0].Pages)
                    {
                        // Ends the page loop once the inner loop has found a match on an earlier
                        // page.
                        if (bool_0)
                        {
                            break;
                        }
                        if (pdfPageBase_1.Layers != null)
                        {
                            foreach (PdfPageLayer pageLayer_1 in pdfPageBase_1.Layers)
                            {
                                if (!string.IsNullOrEmpty(pageLayer_1.Name) && pageLayer_1.Name.ToLower().Trim() == "SPE_TrialWatermark".ToLower().Trim())
                                {
                                    bool_0 = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                return bool_0;
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer:: IsWatermarkeExists: ", e, true);
            }
            return bool_0;
        }
        /// <summary>
        /// Re-encodes an application BitmapImage resource as PNG into a new MemoryStream for
        /// PdfBitmap. A missing or non-bitmap resource makes BitmapFrame.Create throw before the
        /// stream is created, so the result is null.
        /// </summary>
        private System.IO.Stream method_65(string string_0)
        {
            System.IO.Stream stream_0 = null;
            try
            {
                BitmapImage source = Application.Current.FindResource(string_0) as BitmapImage;
                PngBitmapEncoder encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(source));
                stream_0 = new System.IO.MemoryStream();
                encoder.Save(stream_0);
                stream_0.Flush();
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("AdvancedPdfManager:: GetWaterMarkImage: ", e, true);
            }
            return stream_0;
        }
        /// <summary>
        /// Removes every page layer named "SPE_TrialWatermark" (case-insensitive) from the document
        /// under int_0. Returns true if at least one layer was removed, and false when none matched
        /// or an error was logged.
        /// </summary>
        internal bool method_66(int int_0, bool bool_0)
        {
            bool bool_1 = false;
            try
            {
                if (cGlobalSettings.dictionary_0[int_0] != null)
                {
                    foreach (PdfPageBase pdfPageBase_1 in cGlobalSettings.dictionary_0[int_0].Pages)
                    {
                        if (pdfPageBase_1.Layers != null && pdfPageBase_1.Layers.Count > 0)
                        {
                            for (int int_1 = 0; int_1 < pdfPageBase_1.Layers.Count; int_1++)
                            {
                                if (!string.IsNullOrEmpty(pdfPageBase_1.Layers[int_1].Name) && string.Compare(pdfPageBase_1.Layers[int_1].Name, "SPE_TrialWatermark", true) == 0)
                                {
                                    pdfPageBase_1.Layers.Remove(pdfPageBase_1.Layers[int_1]);
                                    bool_1 = true;
                                }
                            }
                        }
                    }
                }
                return bool_1;
            }
            catch (Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("ucPdfViewer:: RemoveWatermarkvialayer: ", e, true);
            }
            return bool_1;
        }
        #endregion    
   
        #region Check PDF Corrupted
        /// <summary>
        /// Runs Syncfusion's syntax analyzer on the file at string_0. Only when it reports
        /// corruption does the method reopen the file with the open-and-repair flag set, using
        /// string_1 as the password when given. It then stores the reopened document in
        /// pdfLoadedDocument_0 and returns true. Otherwise the ref argument is left unchanged and
        /// the result is false.
        /// </summary>
        public bool method_67(string string_0, ref PdfLoadedDocument pdfLoadedDocument_0, string string_1 = "")
        {
            PdfDocumentAnalyzer pdfDocumentAnalyzer_1 = null;
            SyntaxAnalyzerResult syntaxAnalyzerResult_1 = null;
            bool bool_0 = false;
            try
            {
                pdfDocumentAnalyzer_1 = new PdfDocumentAnalyzer(string_0);
                syntaxAnalyzerResult_1 = pdfDocumentAnalyzer_1.AnalyzeSyntax();
                if (syntaxAnalyzerResult_1.IsCorrupted)
                {
                    if (!string.IsNullOrEmpty(string_1))
                        pdfLoadedDocument_0 = new PdfLoadedDocument(string_0, string_1, true);
                    else
                        pdfLoadedDocument_0 = new PdfLoadedDocument(string_0, true);
                    bool_0 = true;
                }
            }
            catch(Exception e)
            {
                cGlobalSettings.cLogger_0.method_16("CheckForCorruptedFile:: ", e, true);
            }
            finally
            {
                syntaxAnalyzerResult_1 = null;
                // The analyzer is closed in every case, so the file is not held open after the
                // check, even when analysis throws.
                if (pdfDocumentAnalyzer_1 != null)
                    pdfDocumentAnalyzer_1.Close();
                pdfDocumentAnalyzer_1 = null;
            }
            return bool_0;
        }
        #endregion
        #region Enable ReadOnly    
        /// <summary>
        /// Puts the viewer into read-only mode on the UI thread by turning off annotation mode. It
        /// also closes the wait window and the password-with-restriction window and clears both
        /// fields, so a later call starts with no stale window.
        /// </summary>
        public void method_68(ucSingleThumbNailView ucSingleThumbNailView_0)
        {            
            (App.object_0).Dispatcher.Invoke(() =>
            {
                ucSingleThumbNailView_0.singleThumbDocViewer.AnnotationMode = PdfViewerAnnotationMode.None;
                (App.object_0).Progress_Close((App.object_0).frmWait_0, null);
                (App.object_0).Progress_Close((App.object_0).frmSetPasswordWithRestriction_0, null);
                (App.object_0).frmWait_0 = null;
                (App.object_0).frmSetPasswordWithRestriction_0 = null;
            });
        }
        #endregion
    }
}
