/*
 * Shows a print preview of the open PDF and prints it with the settings chosen in the dialog. All
 * settings live in one PrintPreview object. SetDefaultValues fills it on load, and the combobox
 * and numeric box handlers edit it. After most edits, LoadPrintDocument rebuilds a Syncfusion
 * PdfDocument from the source file, either the original or a greyscale copy written with Aspose,
 * saves it to a memory stream and loads it into the preview viewer. In monochrome mode only the
 * page being viewed is greyed, so Previous and Next grey their target page and rebuild before they
 * move. Printing runs on a worker thread: GetPrintDocument builds a fresh document and viewer,
 * then Print applies orientation, scale, copies, page range, resolution and color and sends the
 * job to the default printer, with all viewer work marshalled to the UI thread.
 */
#region Using directives

using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using AdvancedPDFEditor.AppClasses;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.Windows.Shared;
using TelveVio;

#endregion

namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmPrintPreview.xaml
    /// </summary>
    public partial class frmPrintPreview : Window
    {
        /// <summary>
        /// Set in Window_Loaded from cGlobalSettings.smethod_126. Every rebuild reads the source
        /// file path (method_2) from it, the labels and range checks read its page count, and Print
        /// reads its resolution flags.
        /// </summary>
        ucSingleThumbNailView _ucSingleThumbNailView = null;
        /// <summary>
        /// Holds the stream being handed to the preview viewer during a rebuild. Each rebuild
        /// creates a new one, and the field is set back to null right after Load. The stream itself
        /// is not closed here.
        /// </summary>
        MemoryStream _memoryStream = null;
        /// <summary>
        /// The last PdfDocument built by LoadPrintDocument, kept as object and cast back before
        /// saving. Several handlers skip their work while it is null, so they do nothing until
        /// Window_Loaded has built the first preview.
        /// </summary>
        object _renderPage = null;
        /// <summary>
        /// Every print setting in one object, created by SetDefaultValues and changed by the
        /// handlers. LoadPrintDocument, GetPrintDocument and Print read it, and btnPrint_Click
        /// overwrites its FromPage and ToPage for each range before that range prints.
        /// </summary>
        PrintPreview _printPreview = null;
        /// <summary>
        /// The viewer that GetPrintDocument builds for the current print job. Print configures it
        /// and prints through it, and btnPrint_Click clears it after the last job.
        /// </summary>
        PdfDocumentView _pdfDocumentView = null;
        /// <summary>
        /// Path of the greyscale copy last written by GreyConversion(int, int), or empty after a
        /// failed conversion. LoadPrintDocument reads it whenever the color setting is monochrome.
        /// </summary>
        string _StrTargetFile = string.Empty;

        /// <summary>
        /// The page shown in the preview, starting at page 1. previewDocview_CurrentPageChanged
        /// keeps it equal to the viewer's CurrentPageIndex. It decides which page to grey and which
        /// page a rebuild returns to.
        /// </summary>
        int _currentPageIndex = 1;

        #region Constructors
        // ************************************************** Constructor *************************************
        public frmPrintPreview()
        {
            InitializeComponent();          
        }

        //Event is fired when window is loaded "Window_Loaded"
        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The main window shows a wait dialog and stays disabled for the whole load. Both the
            // success path and the catch close the dialog and re-enable the main window, so a
            // failure does not leave it locked.
            try
            {
                ((MainWindow)App.object_0).frmWait_0 = new frmWait("Preview Loaded, Please Wait...", null);
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);
                ((MainWindow)App.object_0).IsEnabled = false;

                // SetDefaultValues must run before LoadPrintDocument, which reads _printPreview.
                // The defaults select monochrome, so the first preview is built from the greyscale
                // copy rather than the source.
                SetDefaultValues();
                _memoryStream = new MemoryStream();

                // Must be assigned before the grey conversion, which reads the source path from
                // it. The conversion then runs on a worker thread and is awaited, so
                // _StrTargetFile is set before LoadPrintDocument reads it, and the window stays
                // responsive meanwhile.
                _ucSingleThumbNailView = cGlobalSettings.smethod_126();

                //Convert current page to grey
                await Task.Run(() => GreyConversion());

                //Create Print Document from source document
                _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                (_renderPage as PdfDocument).Save(_memoryStream);


                //Load print preview
                previewDocview.Load(_memoryStream);
                // The viewer already has the stream. Clearing the field lets the next rebuild
                // start with a new one.
                _memoryStream = null;

                //Set header
                lblHeader.Text = string.Format("Total: {0} sheet of paper", _ucSingleThumbNailView.singleThumbDocViewer.PageCount);
                // The count comes from the source document in the thumbnail viewer, not from the
                // built print document. LoadPrintDocument adds one print page per source page, so
                // the two counts match.
                txtTotalPages.Text = Convert.ToString(_ucSingleThumbNailView.singleThumbDocViewer.PageCount);
                lblTotalPage.Text = Convert.ToString(_ucSingleThumbNailView.singleThumbDocViewer.PageCount);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                ((MainWindow)App.object_0).IsEnabled = true;
            }
            catch (Exception ex)
            {
                // The failure is logged, the wait dialog closes and the main window is re-enabled.
                // The preview stays empty if a step above failed.
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: Window_Loaded: ", ex, true);
                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, null);
                ((MainWindow)App.object_0).IsEnabled = true;
            }
        }

        /// <summary>
        /// Converts pages FromPage through ToPage to DeviceGray and saves the whole document beside
        /// the source, adding "_grey" to its name: C:\Docs\report.pdf becomes
        /// C:\Docs\report_grey.pdf. The page numbers are one-based, as Aspose numbers its pages.
        /// Pages outside the range keep their colors. Returns the new path, or an empty string if
        /// any step fails.
        /// </summary>
        private string GreyConversion(int FromPage, int ToPage)
        {
            string Greyed = string.Empty;
            try
            {


                // The folder and the name both come from the path that method_2 returns, so the
                // copy always sits in the source's folder.
                var pdfDir = Path.GetDirectoryName(_ucSingleThumbNailView.method_2());
                var pdfFileNameWithoutExt = Path.GetFileNameWithoutExtension(_ucSingleThumbNailView.method_2());
                Greyed = Path.Combine(pdfDir, pdfFileNameWithoutExt + "_grey.pdf");
                // The using block disposes the Aspose document once the copy is saved.
                using (Aspose.Pdf.Document pdfDocument = new Aspose.Pdf.Document(_ucSingleThumbNailView.method_2()))
                {
                    // One strategy instance is reused for every page in the range.
                    Aspose.Pdf.RgbToDeviceGrayConversionStrategy grayConversionStrategy = new Aspose.Pdf.RgbToDeviceGrayConversionStrategy();
                    // The loop is inclusive: FromPage 3 and ToPage 3 convert only page 3. A
                    // FromPage greater than ToPage converts nothing, but the copy is still
                    // written.
                    for (int iPage = FromPage; iPage <= ToPage; iPage++)
                    {
                        // Aspose's Pages collection is indexed from 1, which matches the one-based
                        // numbers the callers pass.
                        Aspose.Pdf.Page pdfPage = pdfDocument.Pages[iPage];
                        grayConversionStrategy.Convert(pdfPage);
                    }

                    // Saving writes the whole document, converted and untouched pages alike.
                    pdfDocument.Save(Greyed);
                }

            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: ConvertColorToGrey: ", ex, true);
                // Callers receive an empty path when the conversion failed.
                Greyed = string.Empty;
            }
            return Greyed;
        }

        /// <summary>
        /// //Set default print settings
        /// </summary>
        void SetDefaultValues()
        {
            try
            {
                // Replaces any earlier settings object. Every handler edits this instance, so it
                // must exist before any rebuild or print.
                _printPreview = new PrintPreview();

                //Set orientation
                _printPreview.Orientation = new AppClasses.Orientation();               
                // Portrait with auto-rotate off: LoadPrintDocument builds portrait pages, and
                // Print sends Portrait to the printer.
                _printPreview.Orientation.AutoRotate = false;
                _printPreview.Orientation.IsPortrait = true;
                _printPreview.Orientation.IsLandscape = false;

                //Set color
                _printPreview.ColorType = new AppClasses.ColorType();
                // Monochrome is the default, which is why Window_Loaded greys the current page
                // before building the first preview.
                _printPreview.ColorType.IsMonochrome = true;
                _printPreview.ColorType.IsColor = false;

                //Set scale
                _printPreview.ScaleMode = new AppClasses.ScaleMode();
                // Only AutoRotateAndCenter is set, which matches the fit choice in
                // ScaleCombobox_SelectionChanged and maps to PdfViewerPrintSize.Fit in Print. The
                // 100 percent only counts once a custom scale is chosen.
                _printPreview.ScaleMode.AutoRotateAndCenter = true;
                _printPreview.ScaleMode.IsDefault = false;
                _printPreview.ScaleMode.UserDefined = false;
                _printPreview.ScaleMode.PercentageToScale = 100;

                //Set margin
                _printPreview.Margin = new AppClasses.Margin();
                // Zero margins let each source page fill the whole print page.
                _printPreview.Margin.Left = 0;
                _printPreview.Margin.Top = 0;
                _printPreview.Margin.Bottom = 0;
                _printPreview.Margin.Right = 0;

                //Set copies
                _printPreview.Copies = 1;

                //Set page size
                _printPreview.PageSize = PdfPageSize.A4;
            }
            catch (Exception ex)
            {
                // Only logged; the dialog goes on with whatever settings were assigned before the
                // failure.
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: SetDefaultValues: ", ex, true);
            }
        }

        /// <summary>
        /// //Create Print Document from source document
        /// </summary>
        /// <param name="thumbNailView"></param>
        /// <param name="printPreview"></param>
        /// <returns></returns>
        public PdfDocument LoadPrintDocument(ucSingleThumbNailView thumbNailView, PrintPreview printPreview)
        {
            PdfLoadedDocument loadedDocument;
            // printDocument stays null if the source cannot be read or flattened, and that null is
            // what callers receive.
            PdfDocument printDocument = null; loadedDocument = null;
            // Holds the scaled page width when a custom scale is set.
            float _StrechingFactor;
            try
            {

                // Every rebuild hides any range error that IsValid or IsValidString showed
                // earlier.
                txtErrorMsg.Visibility = Visibility.Collapsed;

                #region Load source PDF

                // Read whole, so that no file stays open: the caller saves the print document, which draws on these
                // pages, after this returns.
                if (!printPreview.ColorType.IsMonochrome)
                    loadedDocument = new PdfLoadedDocument(File.ReadAllBytes(thumbNailView.method_2()));
                else
                    loadedDocument = new PdfLoadedDocument(File.ReadAllBytes(_StrTargetFile));

                #endregion

                //Flatten  Acroform fields and annotations
                loadedDocument.FlattenAnnotations();
                // Flattening turns annotations and form fields into page content, so the templates
                // made below carry them onto the print pages. Form is null when the document has
                // no form, hence the check.
                if (loadedDocument.Form != null)
                    loadedDocument.Form.FlattenFields();

                #region Create Print Document
                //Create Print Document obeject
                printDocument = new PdfDocument();

                //Set document page size
                printDocument.PageSettings.Size = printPreview.PageSize;

                //Set document orientation
                if (printPreview.Orientation.AutoRotate || printPreview.Orientation.IsPortrait)
                    printDocument.PageSettings.Orientation = PdfPageOrientation.Portrait;
                else
                    printDocument.PageSettings.Orientation = PdfPageOrientation.Landscape;


                //Set document margin
                printDocument.PageSettings.Margins.Left = printPreview.Margin.Left;
                // Margins shrink the client area that each template is stretched over, so larger
                // margins give a smaller drawn page on the same paper.
                printDocument.PageSettings.Margins.Top = printPreview.Margin.Top;
                printDocument.PageSettings.Margins.Right = printPreview.Margin.Right;
                printDocument.PageSettings.Margins.Bottom = printPreview.Margin.Bottom;

                //Set custom scale
                if (printPreview.ScaleMode.UserDefined)
                {
                    // A custom scale changes the paper size, not the drawing. At 50 percent an A4
                    // page of 595 x 842 points becomes 297.5 x 421, and each template is still
                    // stretched over the whole new client area.
                    _StrechingFactor = printDocument.PageSettings.Size.Width * printPreview.ScaleMode.PercentageToScale / 100;
                    float _StrechingFactor1;
                    // The height is cast to whole points before scaling, while the width is not.
                    // For A4 the height of 842 is already whole, so nothing is lost.
                    _StrechingFactor1 = (int)printDocument.PageSettings.Size.Height * printPreview.ScaleMode.PercentageToScale / 100;
                    // Each source page then becomes a template drawn over the full client size of
                    // one new page, in source order. Page n of the source is therefore page n of
                    // the print document, and a source page whose shape differs from the paper is
                    // stretched unevenly to fill it.
                    printDocument.PageSettings.Size = new System.Drawing.SizeF(_StrechingFactor, _StrechingFactor1);
                }

                //Load pages to print document
                for (int i = 0; i < loadedDocument.Pages.Count; i++)
                {
                    //Create PDF Tempate
                    PdfTemplate template = loadedDocument.Pages[i].CreateTemplate();

                    //Create PDF Page
                    PdfPage page = printDocument.Pages.Add();

                    //Create Graphics
                    PdfGraphics graphics = page.Graphics;

                    //Draw Template
                    graphics.DrawPdfTemplate(template, new System.Drawing.PointF(0, 0), new System.Drawing.SizeF(page.GetClientSize().Width, page.GetClientSize().Height));
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure is only logged. What is returned is either null or a document with
                // only the pages added before the failure.
                cGlobalSettings.cLogger_0.method_16("MainWIndow:: loadPdfDocument: ", ex, true);
            }
            // Callers cast the result and save it straight into a preview stream.
            return printDocument;
        }


        #endregion

        #region Events

        //Event is fired when front scale combobox list is changed
        private void ScaleCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The check skips selection events raised while the window's XAML is still
                // loading, before this field is set.
                if (ScaleCombobox != null)
                {
                    // The custom scale box is hidden first and shown again only for the custom
                    // choice below.
                    CustomScaleNumericUpDown.Visibility = Visibility.Collapsed;
                    switch (ScaleCombobox.SelectedIndex)
                    {
                        // Index 0 is actual size: IsDefault makes Print use
                        // PdfViewerPrintSize.ActualSize, and the preview fits the whole page.
                        case 0:
                            if (previewDocview != null)
                                previewDocview.ZoomMode = ZoomMode.FitPage;

                            // Each case leaves exactly one of the three flags true. Print checks
                            // IsDefault first, then AutoRotateAndCenter, and treats anything else
                            // as custom.
                            _printPreview.ScaleMode.IsDefault = true;
                            _printPreview.ScaleMode.AutoRotateAndCenter = false;
                            _printPreview.ScaleMode.UserDefined = false;
                            break;

                        // Index 1 is fit: AutoRotateAndCenter makes Print use
                        // PdfViewerPrintSize.Fit, and the preview fits the page width.
                        case 1:
                            if (previewDocview != null)
                                previewDocview.ZoomMode = ZoomMode.FitWidth;

                            _printPreview.ScaleMode.IsDefault = false;
                            _printPreview.ScaleMode.AutoRotateAndCenter = true;
                            _printPreview.ScaleMode.UserDefined = false;
                            break;

                        // Any other index is a custom scale. UserDefined makes LoadPrintDocument
                        // resize the pages by PercentageToScale, and makes Print use
                        // PdfViewerPrintSize.CustomScale with the same percentage.
                        default:
                            if (previewDocview != null)
                                previewDocview.ZoomMode = ZoomMode.FitPage;

                            _printPreview.ScaleMode.IsDefault = false;
                            _printPreview.ScaleMode.AutoRotateAndCenter = false;
                            _printPreview.ScaleMode.UserDefined = true;
                            CustomScaleNumericUpDown.Visibility = Visibility.Visible;
                            break;
                    }
                    //Reload print preview
                    ReloadDocument();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: ScaleCombobox_SelectionChanged: ", ex, true);
            }
        }

        //Event is fired when paper size combobox list is changed
        private void sizeComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The check skips selection events raised while the XAML is still loading.
                if (sizeComboBox != null)
                {
                    // Indexes 0 to 17 map in order to A0 through A5, B0 through B4, Letter,
                    // HalfLetter, Letter11x17, Legal, Note, Flsa and Ledger. Each case stores the
                    // size in _printPreview and rebuilds _renderPage with it.
                    switch (sizeComboBox.SelectedIndex)
                    {
                        case 0:
                            _printPreview.PageSize = PdfPageSize.A0;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 1:
                            _printPreview.PageSize = PdfPageSize.A1;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 2:
                            _printPreview.PageSize = PdfPageSize.A2;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 3:
                            _printPreview.PageSize = PdfPageSize.A3;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 4:
                            _printPreview.PageSize = PdfPageSize.A4;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 5:
                            _printPreview.PageSize = PdfPageSize.A5;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 6:
                            _printPreview.PageSize = PdfPageSize.B0;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 7:
                            _printPreview.PageSize = PdfPageSize.B1;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 8:
                            _printPreview.PageSize = PdfPageSize.B2;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 9:
                            _printPreview.PageSize = PdfPageSize.B3;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 10:
                            _printPreview.PageSize = PdfPageSize.B4;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 11:
                            _printPreview.PageSize = PdfPageSize.Letter;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 12:
                            _printPreview.PageSize = PdfPageSize.HalfLetter;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 13:
                            _printPreview.PageSize = PdfPageSize.Letter11x17;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 14:
                            _printPreview.PageSize = PdfPageSize.Legal;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 15:
                            _printPreview.PageSize = PdfPageSize.Note;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 16:
                            _printPreview.PageSize = PdfPageSize.Flsa;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;

                        case 17:
                            _printPreview.PageSize = PdfPageSize.Ledger;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;
                        // The default also covers SelectedIndex -1, when nothing is selected, and
                        // falls back to A4.
                        default:
                            _printPreview.PageSize = PdfPageSize.A4;
                            _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                            break;
                    }



                    //Reload print preview
                    ReloadDocument();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: SizeComboBox_SelectionChanged: ", ex, true);
            }
        }

        //Event is fired when margin combobox list is changed
        private void marginComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (marginComboBox != null)
                {
                    // Any choice but the first opens the custom margin boxes and sets each to 0.
                    // Each box's ValueChanged handler copies a changed value into
                    // _printPreview.Margin and rebuilds the preview.
                    if (marginComboBox.SelectedIndex != 0)
                    {
                        stkCustomMargin.Visibility = Visibility.Visible;
                        LeftNumericUpDown.Value = 0;
                        RightNumericUpDown.Value = 0;
                        TopNumericUpDown.Value = 0;
                        BottomNumericUpDown.Value = 0;
                    }
                    else
                    {
                        // The first choice hides the boxes and replaces the margins with a new
                        // Margin object, which carries its own default values.
                        stkCustomMargin.Visibility = Visibility.Collapsed;
                        _printPreview.Margin = new AppClasses.Margin();
                    }

                    //Reload print preview
                    if (_renderPage != null)
                    {
                        // Rebuilt only once a first preview exists. Unlike ReloadDocument, this
                        // path does not move the viewer back to _currentPageIndex.
                        _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                        _memoryStream = new MemoryStream();
                        (_renderPage as PdfDocument).Save(_memoryStream);
                        // The previous document is unloaded before the new stream is loaded into
                        // the same viewer.
                        if (previewDocview.IsLoaded)
                            previewDocview.Unload();

                        previewDocview.Load(_memoryStream);
                        _memoryStream = null;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: MarginComboBox_SelectionChanged: ", ex, true);
            }
        }

        //Event is fired when user clicks close button
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmPrintPreview_0, null);
        }

        //Event is fired when user clicks cancel
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmPrintPreview_0, null);
        }

        //Event is fired when user clicks print
        private async void btnPrint_Click(object sender, RoutedEventArgs e)
        {           
            try
            {
                // For a range, the text is checked first. When IsValid fails it has already shown
                // its own message, and the dialog stays open.
                if (rdoRange.IsChecked == true && !IsValid())
                    return;

                ((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmPrintPreview_0, null);

                // By this point the preview window is closed. Printing all pages is one job from
                // page 1 to the source page count.
                if (rdoAll.IsChecked == true)
                {
                    _printPreview.FromPage = 1;
                    _printPreview.ToPage = _ucSingleThumbNailView.singleThumbDocViewer.PageCount;

                    await Task.Run(() => PrintAllPages());
                }
                else
                {
                    // Each comma-separated item becomes its own print job: "1-3,5" prints pages 1
                    // to 3, then page 5. A single number sets FromPage and ToPage to the same
                    // page.
                    var trimmed = txtPages.Text.Trim();
                    var ranges = trimmed.Split(',');
                    for (int i = 0; i < ranges.Length; i++)
                    {
                        if (ranges[i].Contains("-"))
                        {
                            // Both ends of a range are parsed as Int16 values.
                            _printPreview.FromPage = Convert.ToInt16(ranges[i].Split('-')[0]);
                            _printPreview.ToPage = Convert.ToInt16(ranges[i].Split('-')[1]);
                        }
                        else
                        {
                            _printPreview.FromPage = Convert.ToInt16(ranges[i]);
                            _printPreview.ToPage = Convert.ToInt16(ranges[i]);
                        }
                        // Each job is awaited, so the next range overwrites FromPage and ToPage of
                        // the shared _printPreview only after the previous job has finished.
                        await Task.Run(() => PrintPageRange());
                    }
                }
                // Cleared after the last job; each job builds its own viewer anyway.
                _pdfDocumentView = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: BtnPrint_Click: ", ex, true);
            }
        }

        //Create Print Document
        private PdfDocumentView GetPrintDocument(PrintPreview printPreview)
        {

            //Render Preview page

                PdfDocumentView pdfDocumentView = null;
                MemoryStream memoryStream = null;
                PdfDocument printDocument = null;
                PdfLoadedDocument loadedDocument = null;
                // This runs on a worker thread (Print is started through Task.Run). Creating and
                // loading the WPF viewer is therefore marshalled to the UI thread with
                // Dispatcher.Invoke, while the PDF building stays on the worker thread.
                try
                {

                    memoryStream = new MemoryStream();

                    // A new viewer is made for each job and is not placed in this window here; it
                    // only holds the document for printing.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Initialize the PDF viewer. 
                        if (pdfDocumentView == null)
                            pdfDocumentView = new PdfDocumentView();

                        pdfDocumentView.HorizontalAlignment = HorizontalAlignment.Left;
                        pdfDocumentView.HorizontalContentAlignment = HorizontalAlignment.Left;
                    });

                // Load the PDF document. 
                if (printPreview.ColorType.IsMonochrome)
                {
                    //Render Print Document
                    try
                    {
                        // In monochrome, pages FromPage to ToPage are greyed into a new copy, so
                        // exactly the pages about to print are grey. The copy, not the source, is
                        // loaded.
                        _StrTargetFile = GreyConversion(printPreview.FromPage, printPreview.ToPage);
                    }
                    catch (Exception ex)
                    {
                        cGlobalSettings.cLogger_0.method_16("Unable to convert greyscale:", ex, true);
                    }
                    // Loaded from the file path rather than from bytes, so the file stays in use
                    // until Close(true) in the finally block.
                    loadedDocument = new PdfLoadedDocument(_StrTargetFile);
                }
                else
                    loadedDocument = new PdfLoadedDocument(_ucSingleThumbNailView.method_2());

                    //Flatten pdf annotations
                    loadedDocument.FlattenAnnotations();

                    //Flatten pdf fields
                    if (loadedDocument.Form != null)
                        loadedDocument.Form.FlattenFields();

                    //Create Print Document
                    printDocument = new PdfDocument();

                    //Set print doc page size
                    printDocument.PageSettings.Size = printPreview.PageSize;


                    //Set print doc margins
                    printDocument.PageSettings.Margins.Left = printPreview.Margin.Left;
                    // Page size and margins match the preview, but orientation and custom scale
                    // are not applied here. Print hands those to the viewer's printer settings
                    // instead.
                    printDocument.PageSettings.Margins.Top = printPreview.Margin.Top;
                    printDocument.PageSettings.Margins.Right = printPreview.Margin.Right;
                    printDocument.PageSettings.Margins.Bottom = printPreview.Margin.Bottom;

                    //Load pages  into print doc
                    for (int i = 0; i < loadedDocument.Pages.Count; i++)
                    {
                        // Each source page is stretched over a whole print page, as in
                        // LoadPrintDocument. The print document keeps one page per source page, so
                        // FromPage and ToPage still point at the right pages.
                        PdfTemplate template = loadedDocument.Pages[i].CreateTemplate();
                        PdfPage page = printDocument.Pages.Add();
                        PdfGraphics graphics = page.Graphics;
                        graphics.DrawPdfTemplate(template, new System.Drawing.PointF(0, 0), new System.Drawing.SizeF(page.GetClientSize().Width, page.GetClientSize().Height));
                    }

                    //Set document to preview
                    Application.Current.Dispatcher.Invoke(() => { if (pdfDocumentView != null && pdfDocumentView.LoadedDocument != null) pdfDocumentView.Unload(true); });

                    // The document is saved only after any earlier document in the viewer has been
                    // unloaded, and the stream is then loaded on the UI thread.
                    printDocument.Save(memoryStream);

                    Application.Current.Dispatcher.Invoke(() => { pdfDocumentView.Load(memoryStream); });
                   
                }
                catch (Exception ex)
                {
                    cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: LoadPrintDocument: ", ex, true);
                }
                finally
                {
                    // The source or grey copy is closed completely once the print document has
                    // been saved, whether or not building succeeded.
                    if (loadedDocument != null)
                        loadedDocument.Close(true);
                    memoryStream = null;
                    printDocument = null;
                }
            

            // Returns the loaded viewer, or null if creating it failed.
            return pdfDocumentView;
        }

        //Print Docs
        private void Print(PrintPreview oPreview)
        {
            // Prints one job from oPreview's settings. It runs on a worker thread, waits while
            // GetPrintDocument builds the viewer, and then makes every viewer and printer call
            // inside one Dispatcher.Invoke.
            PageSettings pageSettings;
            PrinterResolution resolution;

            try
            {
                // Render Print Documents
                _pdfDocumentView = GetPrintDocument(oPreview);

                // The viewer belongs to the UI thread: it is set up and printed there.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    //Set orientation
                    if (!oPreview.Orientation.IsLandscape)
                    {
                        // Landscape wins. Otherwise the page prints portrait, and when neither
                        // flag is set (the auto-rotate layout) the viewer chooses the orientation
                        // itself.
                        if (oPreview.Orientation.IsPortrait)
                            _pdfDocumentView.PrinterSettings.PageOrientation = PdfViewerPrintOrientation.Portrait;
                        else
                            _pdfDocumentView.PrinterSettings.PageOrientation = PdfViewerPrintOrientation.Auto;
                    }
                    else
                        _pdfDocumentView.PrinterSettings.PageOrientation = PdfViewerPrintOrientation.Landscape;


                    //Set print size 
                    if (!oPreview.ScaleMode.IsDefault)
                    {
                        // IsDefault gives actual size and AutoRotateAndCenter gives fit. Anything
                        // else gives a custom scale at PercentageToScale, so 75 prints at 75
                        // percent.
                        if (oPreview.ScaleMode.AutoRotateAndCenter)
                            _pdfDocumentView.PrinterSettings.PageSize = PdfViewerPrintSize.Fit;
                        else
                        {
                            _pdfDocumentView.PrinterSettings.PageSize = PdfViewerPrintSize.CustomScale;
                            _pdfDocumentView.PrinterSettings.ScalePercentage = oPreview.ScaleMode.PercentageToScale;
                        }
                    }
                    else
                    {
                        _pdfDocumentView.PrinterSettings.PageSize = PdfViewerPrintSize.ActualSize;
                    }

                    //Set no of copies
                    _pdfDocumentView.PrinterSettings.Copies = oPreview.Copies;

                    //Set from page
                    _pdfDocumentView.PrintFromPage = oPreview.FromPage;

                    //Set to Page
                    _pdfDocumentView.PrintToPage = oPreview.ToPage;

                    // Turns off the viewer's own print status dialog for this job.
                    _pdfDocumentView.PrinterSettings.ShowPrintStatusDialog = false;

                    // A new PageSettings uses the default printer, whose name is passed to Print
                    // below.
                    pageSettings = new PageSettings();
                    // The resolution kind is low when bool_13 is set, otherwise high when bool_14
                    // is set, otherwise custom. Only the kind is set, with no explicit dots per
                    // inch.
                    resolution = new PrinterResolution();

                    //Set print resolution
                    if (_ucSingleThumbNailView.bool_13)
                        resolution.Kind = PrinterResolutionKind.Low;
                    else
                    if (_ucSingleThumbNailView.bool_14)
                        resolution.Kind = PrinterResolutionKind.High;
                    else
                        resolution.Kind = PrinterResolutionKind.Custom;

                    pageSettings.PrinterResolution = resolution;

                    // Color is requested only when color was chosen and the default printer
                    // reports color support. Monochrome always prints with Color off.
                    if (oPreview.ColorType.IsColor)
                    {
                        if (pageSettings.PrinterSettings.SupportsColor)
                            pageSettings.Color = true;
                        else
                            pageSettings.Color = false;
                    }
                    else
                        pageSettings.Color = false;


                    //Print the document
                    _pdfDocumentView.Print(pageSettings.PrinterSettings.PrinterName, pageSettings);
                });
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: Print: ", ex, true);
            }
        }

        // Event is fired when Left margin value is changed
        private void LeftNumericUpDown_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (_renderPage != null)
                {
                    // Copies the left margin into the settings and rebuilds the preview. It is
                    // skipped until the first preview exists, so values set while the window loads
                    // change nothing.
                    _printPreview.Margin.Left = (float)LeftNumericUpDown.Value.Value;
                    _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                    _memoryStream = new MemoryStream();
                    (_renderPage as PdfDocument).Save(_memoryStream);
                    // The old document is unloaded so the viewer holds only the rebuilt one.
                    if (previewDocview.IsLoaded)
                        previewDocview.Unload();

                    previewDocview.Load(_memoryStream);
                    _memoryStream = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: LeftNumericUpDown_ValueChanged: ", ex, true);
            }
        }

        //Event is fired when right margin value is changed
        private void RightNumericUpDown_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (_renderPage != null)
                {
                    // Same steps as the left margin: store the right value, rebuild, then swap the
                    // viewer's document.
                    _printPreview.Margin.Right = (float)RightNumericUpDown.Value.Value;
                    _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                    _memoryStream = new MemoryStream();
                    (_renderPage as PdfDocument).Save(_memoryStream);
                    if (previewDocview.IsLoaded)
                        previewDocview.Unload();

                    previewDocview.Load(_memoryStream);
                    _memoryStream = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: RightNumericUpDown_ValueChanged: ", ex, true);
            }
        }

        //Event is fired when top margin value changes
        private void TopNumericUpDown_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (_renderPage != null)
                {
                    // Stores the top margin and rebuilds; a larger top margin shrinks and lowers
                    // the drawn page.
                    _printPreview.Margin.Top = (float)TopNumericUpDown.Value.Value;
                    _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                    _memoryStream = new MemoryStream();
                    (_renderPage as PdfDocument).Save(_memoryStream);
                    if (previewDocview.IsLoaded)
                        previewDocview.Unload();

                    previewDocview.Load(_memoryStream);
                    _memoryStream = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: TopNumericUpDown_ValueChanged: ", ex, true);
            }
        }

        //Event is fired when bottom margin value is changed
        private void BottomNumericUpDown_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                if (_renderPage != null)
                {
                    // Stores the bottom margin and rebuilds the preview with it.
                    _printPreview.Margin.Bottom = (float)BottomNumericUpDown.Value.Value;
                    _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                    _memoryStream = new MemoryStream();
                    (_renderPage as PdfDocument).Save(_memoryStream);
                    if (previewDocview.IsLoaded)
                        previewDocview.Unload();

                    previewDocview.Load(_memoryStream);
                    _memoryStream = null;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: BottomNumericUpDown_ValueChanged: ", ex, true);
            }
        }

        //Event is fired when color combobox list si changed
        private void ColorCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // Ignored until the first preview exists.
                if (ColorCombobox != null && _renderPage != null)
                {
                    // Index 0 is monochrome and any other index is color; the two flags are always
                    // set as opposites.
                    if (ColorCombobox.SelectedIndex != 0)
                    {
                        _printPreview.ColorType.IsColor = true;
                        _printPreview.ColorType.IsMonochrome = false;
                    }
                    else
                    {
                        // No grey conversion runs here. A monochrome rebuild reads the copy in
                        // _StrTargetFile left by the last conversion.
                        _printPreview.ColorType.IsColor = false;
                        _printPreview.ColorType.IsMonochrome = true;
                    }

                    //Reload print preview
                    ReloadDocument();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: ColorCombobox_SelectionChanged: ", ex, true);
            }
        }

        //Event is fired when layout combobox list is changed
        private void layoutCombobox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                if (layoutCombobox != null && _renderPage != null)
                {
                    // Index 0 is auto-rotate, 1 is portrait and any other index is landscape; each
                    // branch leaves exactly one flag true.
                    if (layoutCombobox.SelectedIndex != 0)
                    {
                        if (layoutCombobox.SelectedIndex == 1)
                        {
                            _printPreview.Orientation.AutoRotate = false;
                            _printPreview.Orientation.IsPortrait = true;
                            _printPreview.Orientation.IsLandscape = false;
                        }
                        else
                        {
                            _printPreview.Orientation.AutoRotate = false;
                            _printPreview.Orientation.IsPortrait = false;
                            _printPreview.Orientation.IsLandscape = true;
                        }
                    }
                    else
                    {
                        // Auto-rotate still builds portrait preview pages in LoadPrintDocument,
                        // and Print sends Auto orientation to the printer for it.
                        _printPreview.Orientation.AutoRotate = true;
                        _printPreview.Orientation.IsPortrait = false;
                        _printPreview.Orientation.IsLandscape = false;
                    }

                    //Reload print preview
                    ReloadDocument();
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: LayoutCombobox_SelectionChanged: ", ex, true);
            }
        }

        //Custom scale value is changed
        private void CustomScaleNumericUpDown_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // The percentage is always stored but only used while the scale choice is custom:
                // LoadPrintDocument resizes the paper by it, and Print passes it as the print
                // scale.
                _printPreview.ScaleMode.PercentageToScale = (float)CustomScaleNumericUpDown.Value.Value;

                //Reload print preview
                ReloadDocument();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: CustomScaleNumericUpDown_ValueChanged: ", ex, true);
            }
        }

        //Event is fired when copy value changes
        private void CopiesNumericUpDown_ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                // Only the header changes; the preview is not rebuilt. Sheets are source pages
                // times copies, so 12 pages and 3 copies give 36. Print passes Copies to the
                // printer settings.
                _printPreview.Copies = (int)CopiesNumericUpDown.Value.Value;
                string _Sheets;
                _Sheets = (Convert.ToString(_ucSingleThumbNailView.singleThumbDocViewer.PageCount * _printPreview.Copies));
                lblHeader.Text = String.Format("Total: {0} sheet of paper", _Sheets);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPrintPreview:: CopiesNumericUpDown_ValueChanged: ", ex, true);
            }
        }

        //Print range radio button
        private void rdoRange_Click(object sender, RoutedEventArgs e)
        {
            // The range text can be typed only while the range option is chosen, and
            // btnPrint_Click reads txtPages only in that case.
            txtPages.IsEnabled = true;
        }

        //Print All Radio button
        private void rdoAll_Click(object sender, RoutedEventArgs e)
        {
            // Printing all pages ignores the range text, so the box is disabled.
            txtPages.IsEnabled = false;
        }

        //Only accept interger inputs
        private void TxtPages_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Blocks every key except the digit keys of both rows, Back, Delete, the comma key and
            // both minus keys, so only page numbers, commas and dashes can be typed. Marking the
            // event handled stops the key before the text box sees it.
            if ((e.Key < System.Windows.Input.Key.D0 || e.Key > System.Windows.Input.Key.D9) &&
                    (e.Key < System.Windows.Input.Key.NumPad0 || e.Key > System.Windows.Input.Key.NumPad9) &&
                    (e.Key != System.Windows.Input.Key.Subtract && e.Key != System.Windows.Input.Key.Back && e.Key != System.Windows.Input.Key.Delete && e.Key != System.Windows.Input.Key.OemComma && e.Key != System.Windows.Input.Key.OemMinus))
                e.Handled = true;
        }

        //Validate range
        private bool IsValid()
        {
            // Besides checking, this adds each accepted page number to cGlobalSettings.list_2 as
            // it goes. Pages from items accepted before a failing item have already been added
            // when it returns false.
            try
            {
                // Empty text fails with the prompt to enter a value.
                if (string.IsNullOrEmpty(txtPages.Text))
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                    return false;
                }

                string trimmed1 = txtPages.Text.Trim();
                // In a comma list, empty items such as the gap in "1,,3" are skipped. Plain
                // numbers are checked against the page count and added, and items with a dash go
                // to AddPageRange. On a 10-page document, "2-4,7" adds 2, 3, 4 and 7 and returns
                // true.
                if (trimmed1.Contains(","))
                {
                    var range1 = trimmed1.Split(',');

                    foreach (var item in range1)
                    {
                        if (!string.IsNullOrEmpty(item))
                        {
                            if (!item.Contains("-"))
                            {
                                if (Convert.ToInt32(item) > (_ucSingleThumbNailView.singleThumbDocViewer.PageCount))
                                {
                                    txtErrorMsg.Visibility = Visibility.Visible;
                                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                    return false;
                                }
                                else
                                {
                                    cGlobalSettings.list_2.Add(Convert.ToInt32(item.Trim()));
                                }

                            }
                            else if (AddPageRange(item.Trim()) == false)
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;

                            }
                        }

                    }
                    return true;
                }

                // A single number must lie from 1 to the page count: with 10 pages, "12" and "0"
                // both fail.
                if (!trimmed1.Contains("-"))
                {
                    if (Convert.ToInt32(trimmed1.Trim()) > (_ucSingleThumbNailView.singleThumbDocViewer.PageCount) || Convert.ToInt32(trimmed1.Trim()) <= 0)
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                    else
                    {
                        cGlobalSettings.list_2.Add(Convert.ToInt32(trimmed1.Trim()));
                        return true;
                    }
                }
                else
                {
                    // A single range is checked and expanded by AddPageRange.
                    if (AddPageRange(trimmed1.Trim()))
                    {

                        return true;
                    }
                }
                // Reached only when a single range was rejected.
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                return false;

            }
            catch (Exception ex)
            {
                // Non-numeric text makes Convert throw, which ends here with the prompt to enter a
                // value.
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: IsValid: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
                return false;
            }
        }

        //Validate range and add its pages
        private bool AddPageRange(string range)
        {
            // Called only with text that contains a dash. IsValidString checks the form and order
            // and shows its own message; here both ends are checked against the page count, and
            // every page from the first to the last is added. For example, "3-5" adds 3, 4 and 5.
            // Callers show the error when this returns false.
            string fromPage = null;
            string toPage = null;
            if (IsValidString(range.Trim()))
            {
                fromPage = range.Trim().Split('-')[0];
                toPage = range.Trim().Split('-')[1];
                // An end beyond the page count rejects the whole range: with 10 pages, "8-12"
                // fails and adds nothing.
                if (Convert.ToInt32(fromPage) > _ucSingleThumbNailView.singleThumbDocViewer.PageCount || Convert.ToInt32(toPage) > _ucSingleThumbNailView.singleThumbDocViewer.PageCount)
                    return false;
                else
                {
                    // Both ends are inclusive, so "2-2" adds page 2 once.
                    for (int page = Convert.ToInt32(fromPage); page <= Convert.ToInt32(toPage); page++)
                        cGlobalSettings.list_2.Add(page);
                    return true;
                }
            }
            else
                return false;
        }

        //Validate range
        internal bool IsValidString(string range)
        {
            try
            {
                // Callers pass only text with a dash, so the split gives at least two parts. More
                // than two, as in "1-2-3", is rejected.
                int totalCounter = range.Split('-').Count();
                if (totalCounter <= 2)
                {
                    var parameter1 = range.Split('-')[0];
                    var parameter2 = range.Split('-')[1];

                    // An empty side, as in "-3" or "4-", is rejected.
                    if (string.IsNullOrEmpty(parameter1) || string.IsNullOrEmpty(parameter2))
                    {
                        txtErrorMsg.Visibility = Visibility.Visible;
                        txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                        return false;
                    }
                    else
                    {
                        // The first number must not exceed the second, and both must be positive:
                        // "5-2" and "0-2" fail, while "2-2" passes.
                        if (Convert.ToInt32(parameter1) <= Convert.ToInt32(parameter2))
                        {
                            if (Convert.ToInt32(parameter1) > 0 && Convert.ToInt32(parameter2) > 0)
                            {
                                return true;
                            }
                            else
                            {
                                txtErrorMsg.Visibility = Visibility.Visible;
                                txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                                return false;
                            }
                        }
                        else
                        {
                            txtErrorMsg.Visibility = Visibility.Visible;
                            txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                            return false;
                        }
                    }
                }
                else
                {
                    txtErrorMsg.Visibility = Visibility.Visible;
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Non-numeric parts make Convert throw, which ends here with the prompt to enter a
                // value.
                cGlobalSettings.cLogger_0.method_16("frmInsertFromPdf:: IsValidString: ", ex, true);
                txtErrorMsg.Visibility = Visibility.Visible;
                txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");

                return false;
            }
        }
        //Event is fired when user clicks previous button
        private async void btnPrevious_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnPrevious.IsEnabled = true;
                if (_ucSingleThumbNailView != null)
                {
                    btnNext.IsEnabled = true;
                    // In monochrome only one page of the preview source is grey. Going back
                    // therefore greys the previous page on a worker thread, rebuilds the preview
                    // from that copy, and only then moves.
                    if (_printPreview.ColorType.IsMonochrome)
                    {
                        await Task.Run(() => GreyConversionPreviousPage());

                        //Render Preview page
                        _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                        _memoryStream = new MemoryStream();
                        (_renderPage as PdfDocument).Save(_memoryStream);
                        if (previewDocview.IsLoaded)
                            previewDocview.Unload();
                        previewDocview.Load(_memoryStream);
                        // ReloadDocument passes _currentPageIndex - 1 to stay on the current page;
                        // this passes one less, so it lands one page earlier. With
                        // _currentPageIndex 3 the call is GoToPageAtIndex(1).
                        previewDocview.GoToPageAtIndex(_currentPageIndex - 2);
                        _memoryStream = null;

                        // With _currentPageIndex 2 the view reaches page 1 and Previous is
                        // disabled.
                        if (_currentPageIndex <= 2)
                            btnPrevious.IsEnabled = false;
                    }
                    else
                    {
                        // In color the preview already holds every page as is, so plain viewer
                        // navigation is enough.
                        previewDocview.GoToPreviousPage();
                        if (previewDocview.CurrentPageIndex <= 1)
                            btnPrevious.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPreview:: BtnPrevious_Click: ", ex, true);
            }
        }
        //Event is fired when user clicks next button
        private async void btnNext_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnNext.IsEnabled = true;
                if (_ucSingleThumbNailView != null)
                {
                    btnPrevious.IsEnabled = true;
                    if (_printPreview.ColorType.IsMonochrome)
                    {
                        // Greys the next page on a worker thread before rebuilding, because only
                        // that page must be grey in the new preview.
                        await Task.Run(() => GreyConversionNextPage());

                        _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);
                        _memoryStream = new MemoryStream();
                        (_renderPage as PdfDocument).Save(_memoryStream);
                        if (previewDocview.IsLoaded)
                            previewDocview.Unload();
                        previewDocview.Load(_memoryStream);
                        // One more than ReloadDocument's offset, so the view lands on the
                        // following page: _currentPageIndex 3 gives GoToPageAtIndex(3).
                        previewDocview.GoToPageAtIndex(_currentPageIndex);
                        _memoryStream = null;

                        // With 5 pages and _currentPageIndex 4, the view moves to page 5, and
                        // since 5 <= 4 + 1, Next is disabled.
                        if (previewDocview.PageCount <= (_currentPageIndex + 1))
                            btnNext.IsEnabled = false;
                    }
                    else
                    {
                        // In color, plain viewer navigation; Next is disabled once the current
                        // page reaches the page count.
                        previewDocview.GoToNextPage();
                        if (previewDocview.PageCount <= previewDocview.CurrentPageIndex)
                            btnNext.IsEnabled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPreview:: BtnNext_Click: ", ex, true);
            }
        }

        //Event is fired when its current page index is changed
        private void previewDocview_CurrentPageChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the page label and _currentPageIndex in step with the viewer. Navigation,
                // grey conversion and reloads all rely on this field.
                lblCurrentPage.Text = Convert.ToString(previewDocview.CurrentPageIndex);
                _currentPageIndex = previewDocview.CurrentPageIndex;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: PreviewDocview_CurrentPageChanged: ", ex, true);
            }
        }
        //Reload print doc
        private void ReloadDocument()
        {
            // Rebuilds the print document from the current settings, replaces the viewer's
            // document, and returns to the page the user was on. It passes one less than
            // _currentPageIndex, so page 3 gives GoToPageAtIndex(2).
            try
            {
                //Create new print doc
                _renderPage = LoadPrintDocument(_ucSingleThumbNailView, _printPreview);

                //Save print doc as memory stream
                _memoryStream = new MemoryStream();
                (_renderPage as PdfDocument).Save(_memoryStream);
                // The old document is unloaded before the new one is loaded.
                if (previewDocview.IsLoaded)
                    previewDocview.Unload();

                //Load print doc to print preview
                previewDocview.Load(_memoryStream);
                previewDocview.GoToPageAtIndex(_currentPageIndex - 1);
                _memoryStream = null;
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmPreview:: ReloadDocument: ", ex, true);
            }
        }

        #endregion

        /// <summary>
        /// Greys only the page being viewed and stores the copy's path in _StrTargetFile.
        /// Window_Loaded runs it through Task.Run.
        /// </summary>
        private void GreyConversion()
        {
            try
            {
                _StrTargetFile = GreyConversion(_currentPageIndex, _currentPageIndex);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Unable to convert greyscale:", ex, true);
            }
        }

        /// <summary>
        /// Runs Print with the shared _printPreview on a worker thread for btnPrint_Click. FromPage
        /// and ToPage must be set before it starts.
        /// </summary>
        private void PrintAllPages()
        {
            try
            {
                Print(_printPreview);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnPrint_Click:", ex, true);
            }
        }

        /// <summary>
        /// Same as PrintAllPages; btnPrint_Click sets FromPage and ToPage for one range before each
        /// call.
        /// </summary>
        private void PrintPageRange()
        {
            try
            {
                Print(_printPreview);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("BtnPrint_Click:", ex, true);
            }
        }

        /// <summary>
        /// Greys the page before the current one; the one-based page number indexes Aspose's pages
        /// directly.
        /// </summary>
        private void GreyConversionPreviousPage()
        {
            try
            {
                _StrTargetFile = GreyConversion(_currentPageIndex - 1, _currentPageIndex - 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Unable to convert greyscale:", ex, true);
            }
        }

        /// <summary>
        /// Greys the page after the current one, so the rebuilt preview shows it in grey when Next
        /// moves there.
        /// </summary>
        private void GreyConversionNextPage()
        {
            try
            {
                _StrTargetFile = GreyConversion(_currentPageIndex + 1, _currentPageIndex + 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("Unable to convert greyscale:", ex, true);
            }
        }
    }
}
