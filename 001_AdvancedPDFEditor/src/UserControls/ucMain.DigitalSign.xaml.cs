/*
 * Places a visible digital signature on the page currently shown in a thumbnail view, saves the
 * signed PDF and updates the main window to match. method_91 opens the document and builds the
 * signature from the given certificate and the shared cGlobalSettings.cDigitalSign_0 options. It
 * sizes the appearance with method_92 for the left name column and method_93 for the right text
 * column, draws it, fits it into the shared cGlobalSettings.rectangleF_0 and saves. When bool_4 is
 * set, the library gets no certificate, and method_94 builds the CMS signature through the
 * ComputeHash event using cGlobalSettings.x509Certificate2_1. The measuring methods read the same
 * display flags as the drawing steps, so the box size follows what is drawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Controls;
using System.Windows.Media;
using AdvancedPDFEditor.Views;
using Xceed.Wpf.Toolkit;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    ///
    /// Interaction logic for ucMain.xaml
    ///
    public partial class ucMain : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Returns true once the signed file is saved and the window state is restored. On any
        /// exception it logs, closes the wait dialog and returns false. The document is closed in
        /// finally on both paths. bool_4 chooses external signing through method_94 instead of
        /// handing the certificate to the library.
        /// </summary>
        public bool method_91(
          ucSingleThumbNailView ucSingleThumbNailView_0,
          System.Windows.Point  point_0,
          X509Certificate2 x509Certificate2_0, bool bool_4 = false)
        {
            // Locals start as null so the finally block can tell whether the document was opened
            // and then clear the rest.
            Syncfusion.Pdf.Parsing.PdfLoadedDocument loadedDocument1 = (Syncfusion.Pdf.Parsing.PdfLoadedDocument)null;
            Syncfusion.Pdf.Graphics.PdfGraphics  pdfGraphics = (Syncfusion.Pdf.Graphics.PdfGraphics)null;
            Syncfusion.Pdf.Graphics.PdfUnitConvertor  pdfUnitConvertor = (Syncfusion.Pdf.Graphics.PdfUnitConvertor)null;
            Syncfusion.Pdf.Graphics.PdfImage  pdfImage = (Syncfusion.Pdf.Graphics.PdfImage)null;
            // Border pen for the appearance rectangle; it is swapped to white when borders are
            // turned off.
            Syncfusion.Pdf.Graphics.PdfPen  black = Syncfusion.Pdf.Graphics.PdfPens.Black;
            bool flag2 = false;
            // Fixed starting offset of the box in viewer pixels at the current zoom; it is later
            // scaled back to 100% and converted to points.
            System.Windows.Point  location = new System.Windows.Point (10.0, 10.0);
            Syncfusion.Pdf.Security.PdfSignature  pdfSignature;
            Syncfusion.Pdf.Security.PdfCertificate  pdfCertificate;
            Syncfusion.Pdf.Graphics.PdfFont  pdfFont1;
            string  name;
            System.Drawing.SizeF  sizeF2;
            Syncfusion.Pdf.Graphics.PdfStringFormat  pdfStringFormat;
            string[] strArray;
            System.Drawing.SizeF  sizeF4;
            bool result = false;
            try
            {
                // Any earlier wait dialog reference is dropped and a fresh one is shown; this same
                // frmWait_0 is closed on the success path and in the catch block.
                if (((AdvancedPDFEditor.MainWindow)System.Windows.Application.Current.MainWindow).frmWait_0 != null)
                    ((AdvancedPDFEditor.MainWindow)System.Windows.Application.Current.MainWindow).frmWait_0 = (frmWait)null;
                ((AdvancedPDFEditor.MainWindow)System.Windows.Application.Current.MainWindow).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), (System.Windows.Window)null);
                ((AdvancedPDFEditor.MainWindow)System.Windows.Application.Current.MainWindow).Show_Progress(((AdvancedPDFEditor.MainWindow)System.Windows.Application.Current.MainWindow).frmWait_0, (System.Windows.Window)System.Windows.Application.Current.MainWindow, false);
                // bool_0 marks a document that is opened with string_1 passed as the password
                // argument of the loaded-document constructor.
                if (ucSingleThumbNailView_0.bool_0)
                    loadedDocument1 = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(ucSingleThumbNailView_0.method_2(), ucSingleThumbNailView_0.string_1);
                else
                    loadedDocument1 = new Syncfusion.Pdf.Parsing.PdfLoadedDocument(ucSingleThumbNailView_0.method_2());
                // The viewer's CurrentPageIndex counts from 1 and Pages counts from 0, so viewer
                // page 3 maps to Pages[2]. The signature goes on this one page.
                int currentPageIndex = ucSingleThumbNailView_0.singleThumbDocViewer.CurrentPageIndex - 1;
                // The certificate wrapper is built even for external signing, because its
                // SubjectName and IssuerName supply the drawn text.
                pdfCertificate = new Syncfusion.Pdf.Security.PdfCertificate(x509Certificate2_0);
                // With bool_4 set the library gets a null certificate, so the signature bytes come
                // from the ComputeHash handler attached below.
                if (bool_4)
                    pdfSignature = new Syncfusion.Pdf.Security.PdfSignature((Syncfusion.Pdf.PdfDocumentBase)loadedDocument1, loadedDocument1.Pages[currentPageIndex], (Syncfusion.Pdf.Security.PdfCertificate)null, "Signature");
                else
                    pdfSignature = new Syncfusion.Pdf.Security.PdfSignature((Syncfusion.Pdf.PdfDocumentBase)loadedDocument1, loadedDocument1.Pages[currentPageIndex], pdfCertificate, "Signature");
                // All signature options come from the shared cDigitalSign_0. When it is null none
                // are applied here, and the later flag reads throw, so the method ends in the
                // catch block and returns false.
                if (cGlobalSettings.cDigitalSign_0 != null)
                {
                    pdfSignature.SignedName = pdfCertificate.SubjectName;
                    pdfSignature.Reason = cGlobalSettings.cDigitalSign_0.Reason;
                    pdfSignature.LocationInfo = cGlobalSettings.cDigitalSign_0.Location;
                    pdfSignature.EnableValidationAppearance = false;
                    pdfSignature.EnableLtv = cGlobalSettings.cDigitalSign_0.LTvEnabled;
                    // The library-created signature uses a SHA-256 digest with CMS packaging.
                    pdfSignature.Settings.DigestAlgorithm = Syncfusion.Pdf.Security.DigestAlgorithm.SHA256;
                    pdfSignature.Settings.CryptographicStandard = Syncfusion.Pdf.Security.CryptographicStandard.CMS;
                    if (!cGlobalSettings.cDigitalSign_0.BorderEnabled)
                        black = Syncfusion.Pdf.Graphics.PdfPens.White;
                    // The handler is attached only inside this block, so external signing also
                    // depends on cDigitalSign_0 being set.
                    if (bool_4)
                        pdfSignature.ComputeHash += new Syncfusion.Pdf.Security.PdfSignatureEventHandler(this.method_94);
                    // bool_1 set means the open file is re-signed in place. Otherwise the
                    // signature is marked as certifying and carries the configured permission
                    // flags, which are checked again after saving.
                    if (!ucSingleThumbNailView_0.bool_1)
                    {
                        pdfSignature.Certificated = true;
                        pdfSignature.DocumentPermissions = cGlobalSettings.cDigitalSign_0.PermissionFlags;
                    }
                }
                // Optional logo image from the folder returned by smethod_52; flag2 records
                // whether the file existed and gates the logo drawing.
                string path = System.IO.Path.Combine(cGlobalSettings.smethod_52(), "signature_icon_bg-2.png");
                try
                {
                    if (flag2 = File.Exists(path))
                        pdfImage = Syncfusion.Pdf.Graphics.PdfImage.FromFile(path);
                }
                catch (System.Exception ex)
                {
                    // A failed image load is only logged, and signing carries on.
                    cGlobalSettings.cLogger_0.method_16("Unable to Get Sign background Image:: ", ex, true);
                }
                // Two font sizes: 20 pt for the right-column lines and 22 pt for the large name on
                // the left. method_92 and method_93 measure with these same sizes, so changing a
                // size here means changing the measuring methods too.
                Syncfusion.Pdf.Graphics.PdfFont labelFont = (Syncfusion.Pdf.Graphics.PdfFont)new Syncfusion.Pdf.Graphics.PdfTrueTypeFont(new System.Drawing.Font("Segoe UI", 20f));
                pdfFont1 = (Syncfusion.Pdf.Graphics.PdfFont)new Syncfusion.Pdf.Graphics.PdfTrueTypeFont(new System.Drawing.Font("Segoe UI", 22f));
                string subjectName = pdfCertificate.SubjectName;
                double width = 0.0;
                System.Drawing.SizeF  sizeF6 = pdfFont1.MeasureString(subjectName);
                    width = (double) sizeF6.Width;
                float labelWidth = 0;
                double width1 = 0.0;
                double height1 = 0.0;
                // Left column width. With spaces it is the widest single word, and method_92 also
                // returns the stacked word height in width1. Without spaces it is the whole name.
                // Both cases add 20 points of padding, so a widest word of 80 gives 100.
                if (subjectName.Contains(" "))
                    labelWidth = (float) this.method_92(subjectName, out width1) + 20f;
                else
                    labelWidth = (float) width + 20f;
                // Hiding the name removes the left column entirely, so the right-column text
                // starts at x 10.
                if (!cGlobalSettings.cDigitalSign_0.bShowName)
                    labelWidth = 0.0f;
                string name4 = subjectName;
                string issuerName = pdfCertificate.IssuerName;
                string reason = pdfSignature.Reason;
                string locationInfo = pdfSignature.LocationInfo;       
                DateTime now1 = DateTime.Now;

                // Day/month/year with time and UTC offset. This string is only measured; the drawn
                // date is formatted again further down.
                string str3 = now1.ToString("dd/MM/yyyy HH:mm:sszzz");
                // signatureWidth is the widest right-column line, and height1 is the summed height
                // of those lines.
                double signatureWidth = this.method_93(name4, issuerName, reason, locationInfo, str3, out height1);
                string text = subjectName;
                bool flag32 = true;
                // Builds the multi-line text for the large name. Under 40 characters, each word
                // goes on its own line, unless a word is longer than 12 characters; then the name
                // is cut into chunks of a third of its length. A single word stays whole.
                if (subjectName.Length < 40)
                {
                    name = subjectName;
                    strArray = name.Split(' ');
                    if ((System.Linq.Enumerable.Count<string>(strArray)) > 1)
                    {
                        foreach (string str4 in strArray)
                        {
                            if (str4.Length > 12)
                            {
                                flag32 = false;
                                break;
                            }
                        }
                        if (!flag32)
                        {
                            // Chunk length is a third of the name's length, so 30 characters gives
                            // 10. It is passed to ExtensionMethods.Split, and the pieces are
                            // joined with newlines.
                            int num22 = subjectName.Length / 3;
                            System.Collections.Generic.IEnumerable<string> strs = ExtensionMethods.Split(subjectName, num22);
                            text = string.Join(System.Environment.NewLine, strs);
                        }
                        else
                            text = string.Join(System.Environment.NewLine, strArray);
                    }
                    else
                        text = strArray[0];
                }
                else
                {
                    // Names of 40 or more characters always use third-length chunks; 45 characters
                    // gives 15.
                    int num23 = subjectName.Length / 3;
                    System.Collections.Generic.IEnumerable<string> strs = ExtensionMethods.Split(subjectName, num23);
                    text = string.Join(System.Environment.NewLine, strs);
                }

                float labelHeight = 0;
                // Box height is the taller of the stacked name words and the right column. width1
                // stays 0 for a name without spaces, so then the right column alone decides.
                if (width1 > height1)
                    height1 = (float)width1;

                pdfUnitConvertor = new Syncfusion.Pdf.Graphics.PdfUnitConvertor();
                // Undoes the viewer zoom before converting pixels to points; at 200% the 10-pixel
                // offset becomes 5 pixels.
                System.Drawing.PointF fromPixels = pdfUnitConvertor.ConvertFromPixels(new System.Drawing.PointF((float)location.X / (float)ucSingleThumbNailView_0.singleThumbDocViewer.ZoomPercentage * 100f, (float)location.Y / (float)ucSingleThumbNailView_0.singleThumbDocViewer.ZoomPercentage * 100f), Syncfusion.Pdf.Graphics.PdfGraphicsUnit.Point);
                sizeF2 = loadedDocument1.Pages[currentPageIndex].Size;
                // Keeps the box on the page, where total width is labelWidth + signatureWidth +
                // 20. Example: page width 612, X 7.5 and total 610 give 617.5, so X moves left by
                // 5.5 to 2.
                if ((double)fromPixels.X + (double) labelWidth + signatureWidth + 20.0 > (double) sizeF2.Width)
                    fromPixels.X -= (float) ((double) fromPixels.X + (double) labelWidth + signatureWidth + 20.0 - (double) sizeF2.Width);
                // The same shift is applied to the bottom edge against the page height.
                if ((double) fromPixels.Y + (double) height1 > (double) sizeF2.Height)
                    fromPixels.Y -= fromPixels.Y + (float)height1 - sizeF2.Height;
                // These first bounds set the appearance size used for drawing and for the ratios
                // computed below; smethod_1 receives the page and the rectangle.
                pdfSignature.Bounds = smethod_1((object)loadedDocument1.Pages[currentPageIndex] as Syncfusion.Pdf.PdfLoadedPage, new System.Drawing.RectangleF((float) fromPixels.X, (float) fromPixels.Y, (float)((double) labelWidth + signatureWidth + 20.0), (float) height1));
                pdfGraphics = pdfSignature.Appearance.Normal.Graphics;
                // On rotated pages the appearance graphics are translated and rotated so the drawn
                // text reads upright on the displayed page; unrotated pages get no transform. This
                // Save is paired with the Restore after the final bounds are set.
                Syncfusion.Pdf.PdfPageRotateAngle  rotation =  loadedDocument1.Pages[currentPageIndex].Rotation;
                pdfGraphics.Save();
                if (rotation != Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle90)
                {
                    if (rotation != Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle180)
                    {
                        if (rotation == Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle270)
                        {
                            pdfGraphics.TranslateTransform(pdfSignature.Bounds.Width, 0.0f);
                            pdfGraphics.RotateTransform(-270f);
                        }
                    }
                    else
                    {
                        pdfGraphics.TranslateTransform(pdfSignature.Bounds.Width, pdfSignature.Bounds.Height);
                        pdfGraphics.RotateTransform(-180f);
                    }
                }
                else
                {
                    pdfGraphics.TranslateTransform(0.0f, pdfSignature.Bounds.Height);
                    pdfGraphics.RotateTransform(-90f);
                }

                // White-filled background covering the whole box; with borders off, the white pen
                // makes the outline invisible.
                pdfSignature.Appearance.Normal.Graphics.DrawRectangle(black, Syncfusion.Pdf.Graphics.PdfBrushes.White, new System.Drawing.RectangleF(0.0f, 0.0f, (float)((double) labelWidth + signatureWidth + 20.0), (float) height1));
                // The logo is a square with sides of height1, drawn at half the left column width.
                if (cGlobalSettings.cDigitalSign_0.bShowLogo && flag2)
                    pdfSignature.Appearance.Normal.Graphics.DrawImage(pdfImage, (float) labelWidth / 2f, 0.0f, (float) height1, (float) height1);
                // The subject name's height in the label font is the line step for every
                // right-column line, whatever text that line holds.
                sizeF4 = labelFont.MeasureString(subjectName);
                // With labels on, the name takes two lines: "Digitally signed by" plus the first
                // word, then the remaining words. For example, Alpha Beta Gamma draws "Digitally
                // signed by Alpha" and then "Beta Gamma". A one-word name with labels gets only
                // the first line.
                if (cGlobalSettings.cDigitalSign_0.bShowLabels && cGlobalSettings.cDigitalSign_0.bShowName)
                {
                    if (subjectName.Contains(" "))
                    {
                        string str5 = subjectName.Split(' ')[0];
                        pdfSignature.Appearance.Normal.Graphics.DrawString("Digitally signed by " + str5, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    }
                    else
                        pdfSignature.Appearance.Normal.Graphics.DrawString("Digitally signed by " + subjectName, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    labelHeight += (float) sizeF4.Height;
                }
                if (cGlobalSettings.cDigitalSign_0.bShowName)
                {
                    // Without labels the full name is drawn as one line.
                    if (!cGlobalSettings.cDigitalSign_0.bShowLabels)
                    {
                        pdfSignature.Appearance.Normal.Graphics.DrawString(subjectName, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                        labelHeight += (float) sizeF4.Height;
                    }
                    else if (subjectName.Contains(" "))
                    {
                        // Rebuilds the words after the first, separated by single spaces.
                        string empty = string.Empty;
                        string[] strArray2 = subjectName.Split(' ');
                        for (int index = 0; index < strArray2.Length; ++index)
                        {
                            if (index != 0)
                                empty = empty + " " + strArray2[index];
                        }
                        string s = empty.Trim();
                        pdfSignature.Appearance.Normal.Graphics.DrawString(s, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                        labelHeight += (float) sizeF4.Height;
                    }
                }
                // Issuer lines follow the same split as the name. With labels it draws "Issued by"
                // plus the first word, then the rest. Without labels the full issuer goes on one
                // line.
                if (cGlobalSettings.cDigitalSign_0.bShowLabels && cGlobalSettings.cDigitalSign_0.bShowIssuer)
                {
                    if (!pdfCertificate.IssuerName.Contains(" "))
                        pdfSignature.Appearance.Normal.Graphics.DrawString("Issued by " + pdfCertificate.IssuerName, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    else
                        pdfSignature.Appearance.Normal.Graphics.DrawString("Issued by " + pdfCertificate.IssuerName.Split(' ')[0], labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    labelHeight += (float)(sizeF4.Height);
                }
                if (cGlobalSettings.cDigitalSign_0.bShowIssuer)
                {
                    if (cGlobalSettings.cDigitalSign_0.bShowLabels)
                    {
                        if (pdfCertificate.IssuerName.Contains(" "))
                        {
                            string empty = string.Empty;
                            string[] strArray2 = pdfCertificate.IssuerName.Split(' ');
                            for (int index = 0; index < strArray2.Length; ++index)
                            {
                                if (index != 0)
                                    empty = empty + " " + strArray2[index];
                            }
                            string s = empty.Trim();
                            pdfSignature.Appearance.Normal.Graphics.DrawString(s, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                            labelHeight += (float) sizeF4.Height;
                        }
                    }
                    else
                    {
                        pdfSignature.Appearance.Normal.Graphics.DrawString(pdfCertificate.IssuerName, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                        labelHeight += (float) sizeF4.Height;
                    }
                }
                // Location is drawn whenever bShowLocation is set. The prefix appears only with
                // labels, so an empty location with labels still draws the bare prefix.
                string str6 = string.Empty;
                if (cGlobalSettings.cDigitalSign_0.bShowLabels)
                {
                    str6 = "Location: ";
                }
                if (cGlobalSettings.cDigitalSign_0.bShowLocation)
                {
                    str6 += pdfSignature.LocationInfo;                  
                    pdfSignature.Appearance.Normal.Graphics.DrawString(str6, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    labelHeight += (float) sizeF4.Height;
                }
                string str7 = string.Empty;
                if (cGlobalSettings.cDigitalSign_0.bShowLabels)
                {
                    str7 = "Reason: ";
                }
                // A reason equal to the IDS_NOTAVAIL resource text counts as absent and is not
                // drawn; method_93 skips it with the same test.
                if (cGlobalSettings.cDigitalSign_0.bShowReason && pdfSignature.Reason != cResourceManager.GetString("IDS_NOTAVAIL"))
                {
                    str7 += pdfSignature.Reason;
                    pdfSignature.Appearance.Normal.Graphics.DrawString(str7, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    labelHeight += (float) sizeF4.Height;
                }
                // With labels the date takes two lines: "Date:" with the part before the space
                // (dd/MM/yyyy), then the time with its offset. Without labels the full timestamp
                // is one line. method_93 counts the labelled case as two line heights.
                if (cGlobalSettings.cDigitalSign_0.bShowLabels && cGlobalSettings.cDigitalSign_0.bShowSignedDate)
                {
                    now1 = DateTime.Now;
                    string s = now1.ToString("dd/MM/yyyy HH:mm:sszzz").Split(' ')[0];
                    pdfSignature.Appearance.Normal.Graphics.DrawString("Date: " + s, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    labelHeight += (float)sizeF4.Height;
                }
                if (cGlobalSettings.cDigitalSign_0.bShowSignedDate)
                {
                    if (!cGlobalSettings.cDigitalSign_0.bShowLabels)
                    {
                        now1 = DateTime.Now;
                        string str5 = now1.ToString("dd/MM/yyyy HH:mm:sszzz");
                        pdfSignature.Appearance.Normal.Graphics.DrawString(str5, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    }
                    else
                    {
                        now1 = DateTime.Now;
                        string str5 = now1.ToString("HH:mm:sszzz");
                        pdfSignature.Appearance.Normal.Graphics.DrawString(str5, labelFont, Syncfusion.Pdf.Graphics.PdfBrushes.Black, (float) labelWidth + 10f, labelHeight);
                    }
                    labelHeight += (float) sizeF4.Height;
                }
                // The large name is drawn last, in the left column at x 10. It is vertically
                // centred on half the total height of the right-column lines and uses the 22 pt
                // font with both pen and brush.
                if (cGlobalSettings.cDigitalSign_0.bShowName)
                {
                    pdfStringFormat = new Syncfusion.Pdf.Graphics.PdfStringFormat();
                    pdfStringFormat.LineSpacing = 0.0f;
                    pdfStringFormat.LineAlignment = Syncfusion.Pdf.Graphics.PdfVerticalAlignment.Middle;
                    labelFont.MeasureString(text);
                    float y1 = labelHeight / 2f;
                    pdfSignature.Appearance.Normal.Graphics.DrawString(text, pdfFont1, Syncfusion.Pdf.Graphics.PdfPens.Black, Syncfusion.Pdf.Graphics.PdfBrushes.Black, 10f, y1, pdfStringFormat);
                }
                // num27 is height divided by width, and num30 is width divided by height, of the
                // appearance client size.
                System.Drawing.SizeF sizeF3 = pdfSignature.Appearance.Normal.Graphics.ClientSize;
                float num25 =  (float) sizeF3.Height;
                sizeF3 = pdfSignature.Appearance.Normal.Graphics.ClientSize;
                float num27 = num25 / (float) sizeF3.Width;
                sizeF3 = pdfSignature.Appearance.Normal.Graphics.ClientSize;
                float num28 =  (float) sizeF3.Width;
                sizeF3 = pdfSignature.Appearance.Normal.Graphics.ClientSize;
                float num30 = num28 / (float) sizeF3.Height;
                float width2 =  cGlobalSettings.rectangleF_0.Width;
                float height2 =  cGlobalSettings.rectangleF_0.Height;
                // Fits the shared cGlobalSettings.rectangleF_0 to that ratio and centres it,
                // changing the global rectangle in place. Example: client 200x100 and rectangle
                // 300x100 give 300*0.5=150, which exceeds 100, so width becomes 200 and X moves
                // right by 50. If the needed height is smaller, height shrinks instead and Y moves
                // down by half the difference. Shifts of 2 points or less are skipped.
                if (cGlobalSettings.rectangleF_0.Width * num27 >= cGlobalSettings.rectangleF_0.Height)
                {

                    if (cGlobalSettings.rectangleF_0.Width * num27 > cGlobalSettings.rectangleF_0.Height)
                    {
                        cGlobalSettings.rectangleF_0.Width = num30 * cGlobalSettings.rectangleF_0.Height;
                        float num33 =  width2 - cGlobalSettings.rectangleF_0.Width;
                        if ((double) num33 > 0.0 && (double) num33 / 2.0 > 1.0)
                             cGlobalSettings.rectangleF_0.X += num33 / 2f;
                    }
                }
                else
                {
                    cGlobalSettings.rectangleF_0.Height =  cGlobalSettings.rectangleF_0.Width * num27;
                    float num33 =  height2 - cGlobalSettings.rectangleF_0.Height;
                    if ((double) num33 > 0.0 && (double) num33 / 2.0 > 1.0)
                        cGlobalSettings.rectangleF_0.Y += num33 / 2f;
                }
                // The final placement replaces the earlier bounds with the fitted rectangle.
                pdfSignature.Bounds = new System.Drawing.RectangleF( cGlobalSettings.rectangleF_0.X,  cGlobalSettings.rectangleF_0.Y,  cGlobalSettings.rectangleF_0.Width,  cGlobalSettings.rectangleF_0.Height);
                pdfGraphics.Restore();
                // The new file name is the original name plus "_Sign" in the same folder, passed
                // through GetFileNameWhenfilealreadyexist. It is only saved to when bool_1 is
                // clear.
                string str8 = System.IO.Path.GetFileNameWithoutExtension(ucSingleThumbNailView_0.method_2()) + "_Sign";
                string path1 = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ucSingleThumbNailView_0.method_2()), str8);
                string fileNameWhenfilealreadyexist = this.GetFileNameWhenfilealreadyexist(path1);
                // In-place case: saves over the open file, drops its tab from dictionary_0 and
                // MultiTabItems, then reopens the path through method_19 so a tab shows the signed
                // version.
                if (ucSingleThumbNailView_0.bool_1)
                {
                    // When smethod_101 returns true, the conformance level is cleared before
                    // saving, in both branches.
                    if (cGlobalSettings.smethod_101())
                        loadedDocument1.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                    loadedDocument1.Save(ucSingleThumbNailView_0.method_2());
                    AdvancedPDFEditor.ViewModel.TabItemModel tabItem = ((System.Collections.Generic.IEnumerable<AdvancedPDFEditor.ViewModel.TabItemModel>) App.AppViewModel.TabsViewModel.MultiTabItems).FirstOrDefault<AdvancedPDFEditor.ViewModel.TabItemModel>(tab => tab.TabContentControl == ucSingleThumbNailView_0);
                    cGlobalSettings.dictionary_0.Remove(tabItem.TabItemID);
                    App.AppViewModel.TabsViewModel.MultiTabItems.Remove(tabItem);
                    App.AppViewModel.TabsViewModel.method_19(ucSingleThumbNailView_0.method_2());
                }
                else
                {
                    if (cGlobalSettings.smethod_101())
                        loadedDocument1.Conformance = Syncfusion.Pdf.PdfConformanceLevel.None;
                    loadedDocument1.Save(fileNameWhenfilealreadyexist);
                    // New-file case: brings oMain in front of oHome by z-index and shows the
                    // header. It then opens the signed copy in a tab, creating the multi-tab view
                    // on first use.
                    Panel.SetZIndex((System.Windows.UIElement) ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).oMain, 101);
                    Panel.SetZIndex((System.Windows.UIElement) ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).oHome, 100);
                    ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).oHeader.stkMainHeaderPanel.Visibility = System.Windows.Visibility.Visible;
                    App.AppViewModel.TabsViewModel.method_19(fileNameWhenfilealreadyexist);
                    if (((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucMultiTabView_0 == null)
                    {
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucMultiTabView_0 = new ucMultiTabView();
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).oMain.grdTab.Children.Add((System.Windows.UIElement) ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucMultiTabView_0);
                    }
                    // A certification that forbids changes disables the editing and security
                    // actions for the new document.
                    if (pdfSignature.DocumentPermissions == Syncfusion.Pdf.Security.PdfCertificationFlags.ForbidChanges)
                    {
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnProtect.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnUnprotect.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnMark.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnApply.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnSrchRedact.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.cbBatchProcess.IsEnabled = false;
                        // Opens the saved file without a password. A PdfInvalidPasswordException
                        // means the file is encrypted, so unprotecting is offered instead of
                        // protecting.
                        try
                        {
                            new Syncfusion.Pdf.Parsing.PdfLoadedDocument(fileNameWhenfilealreadyexist).Close(true);
                        }
                        catch (Syncfusion.Pdf.PdfInvalidPasswordException)
                        {
                            ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnProtect.IsEnabled = false;
                            ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).ucAction_Security_0.btnUnprotect.IsEnabled = true;
                        }
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).oMain.btnBookmark.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).oMain.btnComment.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).btnMerge.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).menuDupPdf.IsEnabled = false;
                        ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).menuConvertTo.IsEnabled = false;
                    }
                }
                ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).Progress_Close(((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).frmWait_0, (System.Windows.Window)System.Windows.Application.Current.MainWindow);
                // The success path restores the main window's opacity, effect and enabled state,
                // and clears the global flags bool_1 and bool_2.
                ucSingleThumbNailView_0.singleThumbDocViewer.ForceCursor = false;
                cGlobalSettings.bool_1 = false;
                ((System.Windows.UIElement) System.Windows.Application.Current.MainWindow).Opacity = 1.0;
                ((System.Windows.UIElement) System.Windows.Application.Current.MainWindow).Effect = (System.Windows.Media.Effects.Effect)null;
                ((System.Windows.UIElement) System.Windows.Application.Current.MainWindow).IsEnabled = true;
                cGlobalSettings.bool_2 = false;
                result = true;
            }
            catch (System.Exception ex)
            {
                // The failure path closes the wait dialog and clears bool_1 and the cursor
                // setting. It leaves the window opacity, effect, enabled state and bool_2 as they
                // are.
                cGlobalSettings.cLogger_0.method_16("CreateDigitalSign:: ", ex, true);
                ((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).Progress_Close(((AdvancedPDFEditor.MainWindow) System.Windows.Application.Current.MainWindow).frmWait_0, (System.Windows.Window)System.Windows.Application.Current.MainWindow);
                ucSingleThumbNailView_0.singleThumbDocViewer.ForceCursor = false;
                cGlobalSettings.bool_1 = false;
                result = false;
            }
            finally
            {
                // The document is closed whether signing succeeded or threw, after any save has
                // run.
                if (loadedDocument1 != null)
                    loadedDocument1.Close(true);
                loadedDocument1 = (Syncfusion.Pdf.Parsing.PdfLoadedDocument)null;
                pdfGraphics = (Syncfusion.Pdf.Graphics.PdfGraphics)null;
                pdfUnitConvertor = (Syncfusion.Pdf.Graphics.PdfUnitConvertor)null;
                pdfImage = (Syncfusion.Pdf.Graphics.PdfImage)null;
            }
            return result;
        }

        /// <summary>
        /// Measures each space-separated word in the 22 pt font used for the large name. It returns
        /// the widest word and sums word heights into height, matching the one-word-per-line
        /// layout. For "Alpha Beta" it returns the wider word's width and the two heights added. An
        /// empty string still splits into one empty word, so Max has an element.
        /// </summary>
        private float method_92(string subjectName, out double height)
        {
            float num = 0.0f;
            height = 0.0;
            string s = subjectName;
            char[] chArray = new char[1] { ' ' };
            string[] words = s.Split(chArray);
            
            System.Collections.Generic.List<double> doubleList = new System.Collections.Generic.List<double>();
              
            foreach (string str in words)
            {
                Syncfusion.Pdf.Graphics.PdfFont labelFont = (Syncfusion.Pdf.Graphics.PdfFont)new Syncfusion.Pdf.Graphics.PdfTrueTypeFont(new System.Drawing.Font("Segoe UI", 22f));
                System.Drawing.SizeF  sizeF = labelFont.MeasureString(str);
                height += (double) Convert.ToDouble( sizeF.Height);
                doubleList.Add((double) sizeF.Width);
                
            }
            
            num = (float) Enumerable.Max((IEnumerable<double>) doubleList);
            return num;
        }

        /// <summary>
        /// Predicts the right-column layout in the 20 pt label font. For each line method_91 will
        /// draw under the cDigitalSign_0 flags, it adds the width to a list and the height to
        /// height, then returns the widest width. If every flag is off the list stays empty and Max
        /// throws, which method_91's catch turns into false.
        /// </summary>
        private float method_93(
          string subjectName,
          string issuerName,
          string reason,
          string location,
          string locTimeZone,
          out double height)
        {
            height = 0.0;
            float num = 0.0f;
            Syncfusion.Pdf.Graphics.PdfFont pdfFont = (Syncfusion.Pdf.Graphics.PdfFont)new Syncfusion.Pdf.Graphics.PdfTrueTypeFont(new System.Drawing.Font("Segoe UI", 20f));
            System.Collections.Generic.List<double> doubleList = new System.Collections.Generic.List<double>();
            string str1 = string.Empty;
            string text = "Digitally signed by ";

            // The labelled first name line uses only the first word, as the drawing code does.
            if (!subjectName.Contains(" "))
            {
                text += subjectName;
            }
            else
            {
                str1 = subjectName.Split(' ')[0];
                text += str1;
            }
            System.Drawing.SizeF  sizeF1 = pdfFont.MeasureString(text);
            if (cGlobalSettings.cDigitalSign_0.bShowLabels && cGlobalSettings.cDigitalSign_0.bShowName)
            {
                doubleList.Add((double) sizeF1.Width);
                height += (double) sizeF1.Height;
            }
            if (cGlobalSettings.cDigitalSign_0.bShowName && cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                if (subjectName.Contains(" "))
                {
                    // The rest of the name is found by removing the first word with Replace, which
                    // removes every occurrence and keeps the leading space, so "Alpha Beta"
                    // measures " Beta". Line breaks are removed as well.
                    string s = subjectName.Replace(str1, string.Empty);
                    s = s.Replace("\r\n", string.Empty);
                    System.Drawing.SizeF  sizeF2 = pdfFont.MeasureString(s);
                    doubleList.Add((double) sizeF2.Width);
                    height += (double) sizeF2.Height;
                }
            }
            else if (cGlobalSettings.cDigitalSign_0.bShowName && !cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                System.Drawing.SizeF  sizeF2 = pdfFont.MeasureString(subjectName);
                doubleList.Add((double) sizeF2.Width);
                height += (double) sizeF2.Height;
            }
            string str3 = string.Empty;
            string text2 = "Issued by ";
            if (issuerName.Contains(" "))
            {
                str3 = issuerName.Split(' ')[0];
                text2 += str3;
            }
            else
            {
                text2 += issuerName;
            }
            System.Drawing.SizeF  sizeF3 = pdfFont.MeasureString(text2);
            // The "Issued by" line is counted whenever the issuer is shown, with or without
            // labels.
            if (cGlobalSettings.cDigitalSign_0.bShowIssuer)
            {
                doubleList.Add((double) sizeF3.Width);
                height += (double) sizeF3.Height;
            }
            if (cGlobalSettings.cDigitalSign_0.bShowIssuer && cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                if (issuerName.Contains(" "))
                {
                    string s = issuerName.Replace(str3, string.Empty);
                    s = s.Replace("\r\n", string.Empty);
                    System.Drawing.SizeF  sizeF4 = pdfFont.MeasureString(s);
                    doubleList.Add((double) sizeF4.Width);
                    height += (double) sizeF4.Height;
                }
            }
            else if (cGlobalSettings.cDigitalSign_0.bShowIssuer)
            {
                System.Drawing.SizeF  sizeF4 = pdfFont.MeasureString(issuerName);
                doubleList.Add((double) sizeF4.Width);
                height += (double) sizeF4.Height;
            }

            // Reason and location are each measured with and without their prefix; the flags
            // decide which of the two is counted.
            System.Drawing.SizeF  sizeF5 = pdfFont.MeasureString("Reason: " + reason);
            if (cGlobalSettings.cDigitalSign_0.bShowReason && !(reason == cResourceManager.GetString("IDS_NOTAVAIL")) && cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                doubleList.Add((double) sizeF5.Width);
                height += (double) sizeF5.Height;
            }
            System.Drawing.SizeF  sizeF6 = pdfFont.MeasureString(reason);
            if (cGlobalSettings.cDigitalSign_0.bShowReason && !(reason == cResourceManager.GetString("IDS_NOTAVAIL")) && !cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                doubleList.Add((double) sizeF6.Width);
                height += (double) sizeF6.Height;
            }
            
            System.Drawing.SizeF  sizeF7 = pdfFont.MeasureString("Location: " + location);
            if (cGlobalSettings.cDigitalSign_0.bShowLocation && cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                doubleList.Add((double) sizeF7.Width);
                height += (double) sizeF7.Height;
            }
            System.Drawing.SizeF  sizeF8 = pdfFont.MeasureString(location);
            if (cGlobalSettings.cDigitalSign_0.bShowLocation && !cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                doubleList.Add((double) sizeF8.Width);
                height += (double) sizeF8.Height;
            }

            // The full timestamp width stands for both date lines; with labels its height counts
            // twice, for the separate date and time lines.
            System.Drawing.SizeF  sizeF9 = pdfFont.MeasureString(locTimeZone);
            if (cGlobalSettings.cDigitalSign_0.bShowSignedDate && !cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                doubleList.Add((double) sizeF9.Width);
                height += (double) sizeF9.Height;
            }
            if (cGlobalSettings.cDigitalSign_0.bShowSignedDate && cGlobalSettings.cDigitalSign_0.bShowLabels)
            {
                doubleList.Add((double) sizeF9.Width);
                height += (double) (sizeF9.Height * 2f);
            }
            num = (float) Enumerable.Max((IEnumerable<double>) doubleList);
            return num;
        }

        /// <summary>
        /// ComputeHash handler for external signing. It wraps the bytes the library supplies in
        /// e.Data, builds a CMS signature with cGlobalSettings.x509Certificate2_1 and returns the
        /// encoded result in e.SignedData. It signs with that global certificate, not the one
        /// passed to method_91.
        /// </summary>
        private void method_94(object sender, Syncfusion.Pdf.Security.PdfSignatureEventArgs e)
        {
            byte[] data = e.Data;
            // The true argument makes the signature detached, so the encoded result holds the
            // signature without e.Data itself.
            System.Security.Cryptography.Pkcs.SignedCms signedCms = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(data), true);
            X509Certificate2 x509Certificate2 = cGlobalSettings.x509Certificate2_1;
            // Without a certificate only a message is shown, and e.SignedData is left unset.
            if (x509Certificate2 != null)
            {
                System.Security.Cryptography.Pkcs.CmsSigner cmsSigner = new System.Security.Cryptography.Pkcs.CmsSigner(x509Certificate2);
                // The digest algorithm is set by object identifier before ComputeSignature runs.
                cmsSigner.DigestAlgorithm = new System.Security.Cryptography.Oid("2.16.840.1.101.3.4.2.1");
                signedCms.ComputeSignature(cmsSigner);
                e.SignedData = signedCms.Encode();
            }
            else
                System.Windows.MessageBox.Show("Certificate not found");
        }
    }
}
