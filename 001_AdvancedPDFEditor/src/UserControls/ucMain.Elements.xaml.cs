/*
 * Builds the ucMain user control's visual elements in code. Each field is created when the object
 * is constructed, and some are given starting colors, ranges or selections. The fields form
 * groups: a navigation and zoom toolbar, side-panel buttons, export buttons with hover twins, a
 * property panel for each annotation tool (highlight, underline, strike, squiggly, freehand,
 * shapes, stamp, notes, free text, search redaction), and a wait/drop area. InitializeComponent
 * makes grdMain the control's Content and subscribes the handlers defined in the other parts of
 * this partial class, so no UI event reaches those handlers until it has run.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using AdvancedPDFEditor.ExtendedControls;

namespace AdvancedPDFEditor.UserControls
{
    public partial class ucMain : UserControl
    {
        #region Layout Elements

        /// <summary>
        /// Set to this by InitializeComponent, which then subscribes its Loaded event through it;
        /// it stays null until that method runs.
        /// </summary>
        internal ucMain zControl;
        /// <summary>
        /// Becomes the control's Content in InitializeComponent.
        /// </summary>
        internal Grid grdMain = new Grid();
        internal Grid grdMiddle = new Grid();
        /// <summary>
        /// The two cursor buttons each get their own Click handler, btnCursorArrow_Click and
        /// btnCursorHand_Click.
        /// </summary>
        internal Button btnCursorArrow = new Button();
        internal Button btnCursorHand = new Button();
        internal StackPanel stkChildrens = new StackPanel();
        internal Button btnNextSearch = new Button();
        internal TextBox txtSearch = new TextBox();
        internal Button btnPreviousSearch = new Button();
        internal StackPanel stkPageViewer = new StackPanel();
        internal Button btnPreviousPage = new Button();
        /// <summary>
        /// Has both TextChanged and PreviewKeyDown handlers, so typing and key presses such as
        /// Enter can be handled separately; txtCurrentZoomPercent is wired the same way.
        /// </summary>
        internal TextBox txtCurrentPage = new TextBox();
        internal TextBlock txtTotalPages = new TextBlock();
        internal Button btnNextPage = new Button();
        internal Button btnMinus = new Button();
        internal TextBox txtCurrentZoomPercent = new TextBox();
        internal Button btnPlus = new Button();
        internal Border brdSeperator = new Border();
        internal Grid grdBottom = new Grid();
        internal Button btnComment = new Button();
        internal Button btnThumbnail = new Button();
        internal Button btnBookmark = new Button();
        internal Button btnDigiSign = new Button();
        internal Button btnSettings = new Button();
        internal Button btnAboutUs = new Button();
        internal Grid grdTab = new Grid();
        /// <summary>
        /// Each plain export button subscribes only MouseEnter, while its hover twin below
        /// subscribes MouseLeave and Click, so the export click is received by the hover button
        /// rather than this one.
        /// </summary>
        internal Button btnWord = new Button();
        internal Button btnExcel = new Button();
        internal Button btnPPT = new Button();
        internal Button btnImage = new Button();
        internal Button btnHoverWord = new Button();
        internal Button btnHoverExcel = new Button();
        internal Button btnHoverPPT = new Button();
        internal Button btnHoverImage = new Button();
        internal Button btnPropertyExpander = new Button();
        /// <summary>
        /// Its PreviewMouseWheel is subscribed, which lets svPropertyMenu_PreviewMouseWheel see
        /// wheel input before the scroll viewer's own handling.
        /// </summary>
        internal ScrollViewer svPropertyMenu = new ScrollViewer();
        internal StackPanel stkMain = new StackPanel();

        internal StackPanel stkHighlight = new StackPanel();
        internal TextBlock lblHighlight = new TextBlock();
        internal Border brdSampleHighlight = new Border();
        internal TextBlock txtSampleHglt = new TextBlock();
        internal TextBlock lblColor = new TextBlock();
        /// <summary>
        /// The current-color swatch starts at RGB(255, 200, 1); the underline, strike, squiggly,
        /// freehand and notes swatches start from the same value. Each uses its own
        /// SolidColorBrush, so replacing one swatch's Background leaves the others unchanged.
        /// </summary>
        internal Border bdHighlightColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblFillColor = new TextBlock();
        /// <summary>
        /// Each of the five swatches below has its own PreviewMouseLeftButtonDown handler, and the
        /// More swatch has one too; the underline, strike, squiggly, freehand, notes and
        /// search-redact groups follow the same pattern.
        /// </summary>
        internal Border bdHighYellow = new Border();
        internal Border bdHighGreen = new Border();
        internal Border bdHighBlue = new Border();
        internal Border bdHighPink = new Border();
        internal Border bdHighMore = new Border();
        /// <summary>
        /// Its ColorChanged goes to SynCpHighlight_ColorChanged; each annotation group has its own
        /// palette instance with its own handler.
        /// </summary>
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette SynCpHighlight = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();

        internal StackPanel stkUnderline = new StackPanel();
        internal TextBlock lblUnderline = new TextBlock();
        internal StackPanel stkSampleUnline = new StackPanel();
        internal TextBlock txtSampleUnline = new TextBlock();
        internal Border brdSampleUnline = new Border();
        internal TextBlock lblUnderColor = new TextBlock();
        internal Border bdUnderlineColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblUnderFillColor = new TextBlock();
        internal Border bdUnderYellow = new Border();
        internal Border bdUnderGreen = new Border();
        internal Border bdUnderBlue = new Border();
        internal Border bdUnderPink = new Border();
        internal Border bdUnderMore = new Border();
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette SynCpUnderline = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();

        internal StackPanel stkStrike = new StackPanel();
        internal TextBlock lblStrike = new TextBlock();
        internal StackPanel stkSampleStkh = new StackPanel();
        internal TextBlock txtSampleStkth = new TextBlock();
        /// <summary>
        /// A Pen, not a UI element; it starts as a default WPF Pen with no Brush and a Thickness of
        /// 1. penSquiggly starts the same way.
        /// </summary>
        internal Pen penStrike = new Pen();
        internal TextBlock lblStrikeColor = new TextBlock();
        internal Border bdStrikeColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblStrikeFillColor = new TextBlock();
        internal Border bdStrikeYellow = new Border();
        internal Border bdStrikeGreen = new Border();
        internal Border bdStrikeBlue = new Border();
        internal Border bdStrikePink = new Border();
        internal Border bdStrikeMore = new Border();
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette SynCpStrike = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();

        internal StackPanel stkSquigly = new StackPanel();
        internal TextBlock lblSquiggly = new TextBlock();
        internal StackPanel stkSampleSquiggly = new StackPanel();
        internal TextBlock txtSampleSquiggly = new TextBlock();
        internal Pen penSquiggly = new Pen();
        internal TextBlock lblSquColor = new TextBlock();
        internal Border bdSquigglyColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblsquFillCOlor = new TextBlock();
        internal Border bdSquiglyYellow = new Border();
        internal Border bdSquiglyGreen = new Border();
        internal Border bdSquiglyBlue = new Border();
        internal Border bdSquiglyPink = new Border();
        internal Border bdSquiglyMore = new Border();
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette SynCpSquiggly = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();

        internal StackPanel stkPencil = new StackPanel();
        internal TextBlock lblFreehand = new TextBlock();
        internal Image imgFreeHand = new Image();
        internal TextBlock lblFreehandColor = new TextBlock();
        internal Border bdPenColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblFreehandFillColor = new TextBlock();
        internal Border bdpenYellow = new Border();
        internal Border bdpenGreen = new Border();
        internal Border bdpenBlue = new Border();
        internal Border bdpenPink = new Border();
        internal Border bdpenMore = new Border();
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette cpPenTextBackColor = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();
        internal TextBlock lblFreeOpacity = new TextBlock();
        internal TextBlock tbpencilOp = new TextBlock();
        /// <summary>
        /// Minimum is left at the Slider default of 0, so the range is 0 to 100, and it starts at
        /// the maximum; its handler runs on PreviewMouseUp, meaning on release and not on every
        /// value change.
        /// </summary>
        internal Slider cmbPenTextOpacity = new Slider { Maximum = 100, Value = 100 };
        internal TextBlock lblFreeBdWIdth = new TextBlock();
        internal TextBlock tbpencilbdWidth = new TextBlock();
        /// <summary>
        /// Range 1 to 10, starting at 1; like the opacity slider, it is read through a
        /// PreviewMouseUp handler.
        /// </summary>
        internal Slider cmbPenTextWIdth = new Slider { Minimum = 1, Maximum = 10, Value = 1 };

        internal StackPanel stkShapes = new StackPanel();
        internal TextBlock lblShapes = new TextBlock();
        internal Button btnShapesReset = new Button();
        internal Image imgShapes = new Image();
        internal TextBlock lblSelectShape = new TextBlock();
        /// <summary>
        /// All six shape buttons share btnShapes_Click, and only their boxed int Tag values 0 to 5
        /// tell them apart; changing a Tag changes which shape that button stands for in the shared
        /// handler.
        /// </summary>
        internal ImageButtonNew btnArrow = new ImageButtonNew { Tag = 0 };
        internal ImageButtonNew btnLine = new ImageButtonNew { Tag = 1 };
        internal ImageButtonNew btnRect = new ImageButtonNew { Tag = 2 };
        internal ImageButtonNew btnCircle = new ImageButtonNew { Tag = 3 };
        internal ImageButtonNew btnPolygone = new ImageButtonNew { Tag = 4 };
        internal ImageButtonNew btnPolyLine = new ImageButtonNew { Tag = 5 };
        internal TextBlock lblShapesColor = new TextBlock();
        internal Grid stkFill = new Grid();
        internal TextBlock lblShapesFill = new TextBlock();
        /// <summary>
        /// The fill and stroke pickers share the one palette cpShapes; their string Tags "0" and
        /// "1" differ from the int Tags on the shape buttons, so reading them needs a string, not
        /// an int, cast.
        /// </summary>
        internal Border btnShapesFillColor = new Border { Tag = "0" };
        /// <summary>
        /// Fill starts at RGB(0, 232, 209) and stroke at RGB(244, 35, 109).
        /// </summary>
        internal Border bdShapesFillColor = new Border { Background = new SolidColorBrush(Color.FromRgb(0, 232, 209)) };
        internal Grid stkStroke = new Grid();
        internal TextBlock lblShpaesStroke = new TextBlock();
        internal Border btnShapesStrokeColor = new Border { Tag = "1" };
        internal Border bdShapesStrokeColor = new Border { Background = new SolidColorBrush(Color.FromRgb(244, 35, 109)) };
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette cpShapes = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();
        internal TextBlock lblShapesOpacity = new TextBlock();
        internal TextBlock tbShapesOp = new TextBlock();
        internal Slider cmbShapesOpacity = new Slider { Maximum = 100, Value = 100 };
        internal TextBlock lblShapesBdWidth = new TextBlock();
        internal TextBlock tbShapesbdWidth = new TextBlock();
        /// <summary>
        /// Same 1 to 10 range as the freehand width, but starting at 5 instead of 1.
        /// </summary>
        internal Slider cmbShapesWIdth = new Slider { Minimum = 1, Maximum = 10, Value = 5 };

        internal StackPanel stkRubberStamp = new StackPanel();
        internal TextBlock lblStamp = new TextBlock();
        internal Image imgStmpIcon = new Image();
        internal TextBlock lblSelectStamp = new TextBlock();
        /// <summary>
        /// Eighteen stamp names. ItemsSource is assigned before SelectedIndex in the initializer,
        /// so index 0 ("Approved") is valid when selected. This selection happens before
        /// InitializeComponent subscribes SelectionChanged, so it does not trigger
        /// cbStampIcon_SelectionChanged.
        /// </summary>
        internal ComboBox cbStampIcon = new ComboBox { ItemsSource = new[] { "Approved", "As Is", "Confidential", "Departmental", "Draft", "Experimental", "Expired", "Final", "For Comment", "For Public Release", "Not Approved", "Not For Public Release", "Sold", "Top Secret", "Completed", "Void", "Information Only", "Preliminary Results" }, SelectedIndex = 0 };
        internal TextBlock lblStampOpacity = new TextBlock();
        internal TextBlock tbRbStampOp = new TextBlock();
        internal Slider cmbRbStampOpacity = new Slider { Maximum = 100, Value = 100 };

        internal StackPanel stkNotes = new StackPanel();
        internal TextBlock lblNotes = new TextBlock();
        internal TextBlock lblNotesOpacity = new TextBlock();
        internal TextBlock tbnotesOp = new TextBlock();
        /// <summary>
        /// Range 0 to 100, starting at 100, and read through cmbNotesOpacity_PreviewMouseUp.
        /// </summary>
        internal Slider cmbNotesOpacity = new Slider { Maximum = 100, Value = 100 };
        internal TextBlock lblNotesColor = new TextBlock();
        internal Border bdNotesColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblNotesFillColor = new TextBlock();
        internal Border bdNotesYellow = new Border();
        internal Border bdNotesGreen = new Border();
        internal Border bdNotesBlue = new Border();
        internal Border bdNotesPink = new Border();
        internal Border bdNotesMore = new Border();
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette cpNotesBackColor = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();

        internal StackPanel stkEdit = new StackPanel();
        internal StackPanel stkFreeText = new StackPanel();
        internal TextBlock lblFreeText = new TextBlock();
        internal Button btnReset = new Button();
        internal TextBlock lblText = new TextBlock();
        /// <summary>
        /// The first family, "Helvetica", is selected before SelectionChanged is subscribed, so the
        /// starting choice does not call the handler.
        /// </summary>
        internal ComboBox cmbFreeTextFontFamily = new ComboBox { ItemsSource = new[] { "Helvetica", "Courier", "TimesRoman" }, SelectedIndex = 0 };
        /// <summary>
        /// The items are ComboBoxItem objects, so SelectedItem is a ComboBoxItem whose Content is a
        /// string such as "12", not a number; index 0 selects "10".
        /// </summary>
        internal ComboBox cmbFreeTextFontSize = new ComboBox { ItemsSource = new[] { new ComboBoxItem { Content = "10" }, new ComboBoxItem { Content = "12" }, new ComboBoxItem { Content = "14" }, new ComboBoxItem { Content = "16" }, new ComboBoxItem { Content = "18" }, new ComboBoxItem { Content = "24" }, new ComboBoxItem { Content = "36" } }, SelectedIndex = 0 };
        internal TextBlock lblAddTextColor = new TextBlock();
        internal TextBlock lblAddTextFillColor = new TextBlock();
        /// <summary>
        /// Fill, border and font color use the string Tags "0", "1" and "2", and all three share
        /// the cpFreeText palette; each picker has its own PreviewMouseLeftButtonDown handler.
        /// </summary>
        internal Border btnFillColor = new Border { Tag = "0" };
        /// <summary>
        /// The free-text fill starts at RGB(0, 232, 209), the border at RGB(255, 200, 1), and the
        /// font at RGB(255, 0, 114).
        /// </summary>
        internal Border bdFreeTextFillColor = new Border { Background = new SolidColorBrush(Color.FromRgb(0, 232, 209)) };
        internal TextBlock lblFreeTextBdColor = new TextBlock();
        internal Border btnBorderColor = new Border { Tag = "1" };
        internal Border bdFreeTextbdColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 200, 1)) };
        internal TextBlock lblFreeTextFntColor = new TextBlock();
        internal Border btnFontColor = new Border { Tag = "2" };
        internal Border bdFreeTextfntColor = new Border { Background = new SolidColorBrush(Color.FromRgb(255, 0, 114)) };
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette cpFreeText = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();
        internal TextBlock lblFreeTxtOpacity = new TextBlock();
        internal TextBlock tbFreeTextOp = new TextBlock();
        /// <summary>
        /// Range 0 to 100, starting at 100, read on PreviewMouseUp.
        /// </summary>
        internal Slider cmbFreeTextOpacity = new Slider { Maximum = 100, Value = 100 };
        internal StackPanel stkTextBorder = new StackPanel();
        internal TextBlock lblFreeTextBdWidth = new TextBlock();
        internal TextBlock tbFreeTextBdWidth = new TextBlock();
        /// <summary>
        /// Only Maximum is set, so this slider runs from 0 to 10 and starts at 0; the callout width
        /// slider below instead runs from 1 to 10 and starts at 1.
        /// </summary>
        internal Slider cmbFreeTextWIdth = new Slider { Maximum = 10 };
        internal StackPanel stkTextCalloutBorder = new StackPanel();
        internal TextBlock lblFreeCallTextBdWidth = new TextBlock();
        internal TextBlock tbFreeTextCalloutBdWidth = new TextBlock();
        internal Slider cmbFreeTextCalloutWIdth = new Slider { Minimum = 1, Maximum = 10, Value = 1 };

        internal Grid stkSearchRedact = new Grid();
        internal TextBlock lblSearchRedact = new TextBlock();
        internal StackPanel grdSearchRedactColor = new StackPanel();
        internal TextBlock lblSearchRedactColor = new TextBlock();
        internal Border bdSearchRedactColor = new Border();
        internal TextBlock lblSearchRedactFillColor = new TextBlock();
        internal StackPanel pnl_SearchRedact_MoreColor = new StackPanel();
        internal Border bdSearchRedactYellow = new Border();
        internal Border bdSearchRedactGreen = new Border();
        internal Border bdSearchRedactBlue = new Border();
        internal Border bdSearchRedactPink = new Border();
        internal Border bdSearchRedactMore = new Border();
        /// <summary>
        /// A Popup with no handler subscribed in InitializeComponent.
        /// </summary>
        internal Popup colorPickerPopupSr = new Popup();
        /// <summary>
        /// Its ColorChanged is subscribed to btnOpenRedactionsettings_Click.
        /// </summary>
        internal Syncfusion.Windows.Tools.Controls.ColorPickerPalette cpSearchRedactBackColor = new Syncfusion.Windows.Tools.Controls.ColorPickerPalette();
        internal TextBox txtSearchRedact = new TextBox();
        /// <summary>
        /// Subscribed to btnSrch_Click; txtSearchRedact itself has no handler attached in
        /// InitializeComponent.
        /// </summary>
        internal Button btnSrch = new Button();
        internal ScrollViewer scvItems = new ScrollViewer();
        internal TreeView lstSearch = new TreeView();

        internal Border bdWait = new Border();
        internal TextBlock txtMsg = new TextBlock();
        internal Button btnApply = new Button();
        internal Button btnClear = new Button();
        /// <summary>
        /// Its Drop event goes to grdDropImage_Drop, and btnBrowse has its own Click handler.
        /// </summary>
        internal Border grdDropImage = new Border();
        internal TextBlock txtDrop = new TextBlock();
        internal TextBlock txtOr = new TextBlock();
        internal Button btnBrowse = new Button();

        #endregion

        #region Layout Events
        /// <summary>
        /// Sets zControl, hooks Loaded, makes grdMain the Content, and then subscribes every
        /// handler with +=. Because += adds a new subscription on each call, running this method
        /// twice would make every handler fire twice per event.
        /// </summary>
        public void InitializeComponent()
        {
            zControl = this;
            zControl.Loaded += zControl_Loaded;
            Content = grdMain;

            btnCursorArrow.Click += btnCursorArrow_Click;
            btnCursorHand.Click += btnCursorHand_Click;
            btnNextSearch.Click += btnNextSearch_Click;
            txtSearch.TextChanged += txtSearch_TextChanged;
            btnPreviousSearch.Click += btnPreviousSearch_Click;
            btnPreviousPage.Click += BtnPreviousPage_Click;
            txtCurrentPage.TextChanged += Txt_pageNumber_TextChanged;
            txtCurrentPage.PreviewKeyDown += txtCurrentPage_PreviewKeyDown;
            btnNextPage.Click += BtnNextPage_Click;
            btnMinus.Click += btnMinus_Click;
            txtCurrentZoomPercent.TextChanged += Txt_ZoomPercent_TextChanged;
            txtCurrentZoomPercent.PreviewKeyDown += txtCurrentZoomPercent_PreviewKeyDown;
            btnPlus.Click += btnPlus_Click;
            btnComment.Click += btnComment_Click;
            btnThumbnail.Click += btnThumbnail_Click;
            btnBookmark.Click += btnBookmark_Click;
            btnDigiSign.Click += btnDigiSign_Click;
            btnSettings.Click += btnSettings_Click;
            btnAboutUs.Click += btnAboutUs_Click;
            btnWord.MouseEnter += btnWord_MouseEnter;
            btnExcel.MouseEnter += btnExcel_MouseEnter;
            btnPPT.MouseEnter += btnPPT_MouseEnter;
            btnImage.MouseEnter += btnImage_MouseEnter;
            btnHoverWord.MouseLeave += btnHoverWord_MouseLeave;
            btnHoverWord.Click += btnHoverWord_Click;
            btnHoverExcel.MouseLeave += btnHoverExcel_MouseLeave;
            btnHoverExcel.Click += btnHoverExcel_Click;
            btnHoverPPT.MouseLeave += btnHoverPPT_MouseLeave;
            btnHoverPPT.Click += btnHoverPPT_Click;
            btnHoverImage.MouseLeave += btnHoverImage_MouseLeave;
            btnHoverImage.Click += btnHoverImage_Click;
            btnPropertyExpander.Click += btnPropertyExpander_Click;
            svPropertyMenu.PreviewMouseWheel += svPropertyMenu_PreviewMouseWheel;

            bdHighYellow.PreviewMouseLeftButtonDown += bdHighYellow_PreviewMouseLeftButtonDown;
            bdHighGreen.PreviewMouseLeftButtonDown += bdHighGreen_PreviewMouseLeftButtonDown;
            bdHighBlue.PreviewMouseLeftButtonDown += bdHighBlue_PreviewMouseLeftButtonDown;
            bdHighPink.PreviewMouseLeftButtonDown += bdHighPink_PreviewMouseLeftButtonDown;
            bdHighMore.PreviewMouseLeftButtonDown += bdHighMore_PreviewMouseLeftButtonDown;
            SynCpHighlight.ColorChanged += SynCpHighlight_ColorChanged;

            bdUnderYellow.PreviewMouseLeftButtonDown += bdUnderYellow_PreviewMouseLeftButtonDown;
            bdUnderGreen.PreviewMouseLeftButtonDown += bdUnderGreen_PreviewMouseLeftButtonDown;
            bdUnderBlue.PreviewMouseLeftButtonDown += bdUnderBlue_PreviewMouseLeftButtonDown;
            bdUnderPink.PreviewMouseLeftButtonDown += bdUnderPink_PreviewMouseLeftButtonDown;
            bdUnderMore.PreviewMouseLeftButtonDown += bdUnderMore_PreviewMouseLeftButtonDown;
            SynCpUnderline.ColorChanged += SynCpUnderline_ColorChanged;

            bdStrikeYellow.PreviewMouseLeftButtonDown += bdStrikeYellow_PreviewMouseLeftButtonDown;
            bdStrikeGreen.PreviewMouseLeftButtonDown += bdStrikeGreen_PreviewMouseLeftButtonDown;
            bdStrikeBlue.PreviewMouseLeftButtonDown += bdStrikeBlue_PreviewMouseLeftButtonDown;
            bdStrikePink.PreviewMouseLeftButtonDown += bdStrikePink_PreviewMouseLeftButtonDown;
            bdStrikeMore.PreviewMouseLeftButtonDown += bdStrikeMore_PreviewMouseLeftButtonDown;
            SynCpStrike.ColorChanged += SynCpStrike_ColorChanged;

            bdSquiglyYellow.PreviewMouseLeftButtonDown += bdSquiglyYellow_PreviewMouseLeftButtonDown;
            bdSquiglyGreen.PreviewMouseLeftButtonDown += bdSquiglyGreen_PreviewMouseLeftButtonDown;
            bdSquiglyBlue.PreviewMouseLeftButtonDown += bdSquiglyBlue_PreviewMouseLeftButtonDown;
            bdSquiglyPink.PreviewMouseLeftButtonDown += bdSquiglyPink_PreviewMouseLeftButtonDown;
            bdSquiglyMore.PreviewMouseLeftButtonDown += bdSquiglyMore_PreviewMouseLeftButtonDown;
            SynCpSquiggly.ColorChanged += SynCpSquiggly_ColorChanged;

            bdpenYellow.PreviewMouseLeftButtonDown += bdpenYellow_PreviewMouseLeftButtonDown;
            bdpenGreen.PreviewMouseLeftButtonDown += bdpenRed_PreviewMouseLeftButtonDown;
            bdpenBlue.PreviewMouseLeftButtonDown += bdpenBlue_PreviewMouseLeftButtonDown;
            bdpenPink.PreviewMouseLeftButtonDown += bdpenPink_PreviewMouseLeftButtonDown;
            bdpenMore.PreviewMouseLeftButtonDown += bdpenMore_PreviewMouseLeftButtonDown;
            cpPenTextBackColor.ColorChanged += cpPenTextBackColor_ColorChanged;
            cmbPenTextOpacity.PreviewMouseUp += cmbPenTextOpacity_PreviewMouseUp;
            cmbPenTextWIdth.PreviewMouseUp += cmbPenTextWIdth_PreviewMouseUp;

            btnShapesReset.Click += btnShapesReset_Click;
            btnArrow.Click += btnShapes_Click;
            btnLine.Click += btnShapes_Click;
            btnRect.Click += btnShapes_Click;
            btnCircle.Click += btnShapes_Click;
            btnPolygone.Click += btnShapes_Click;
            btnPolyLine.Click += btnShapes_Click;
            btnShapesFillColor.PreviewMouseLeftButtonDown += btnShapesFillColor_PreviewMouseLeftButtonDown;
            btnShapesStrokeColor.PreviewMouseLeftButtonDown += btnShapesStrokeColor_PreviewMouseLeftButtonDown;
            cpShapes.ColorChanged += cpShapes_ColorChanged;
            cmbShapesOpacity.PreviewMouseUp += cmbShapesOpacity_PreviewMouseUp;
            cmbShapesWIdth.PreviewMouseUp += cmbShapesWIdth_PreviewMouseUp;

            cbStampIcon.DropDownClosed += cbStampIcon_DropDownClosed;
            cbStampIcon.SelectionChanged += cbStampIcon_SelectionChanged;
            cmbRbStampOpacity.PreviewMouseUp += cmbRbStampOpacity_PreviewMouseUp;

            cmbNotesOpacity.PreviewMouseUp += cmbNotesOpacity_PreviewMouseUp;
            bdNotesYellow.PreviewMouseLeftButtonDown += bdNotesYellow_PreviewMouseLeftButtonDown;
            bdNotesGreen.PreviewMouseLeftButtonDown += bdNotesGreen_PreviewMouseLeftButtonDown;
            bdNotesBlue.PreviewMouseLeftButtonDown += bdNotesBlue_PreviewMouseLeftButtonDown;
            bdNotesPink.PreviewMouseLeftButtonDown += bdNotesPink_PreviewMouseLeftButtonDown;
            bdNotesMore.PreviewMouseLeftButtonDown += bdNotesMore_PreviewMouseLeftButtonDown;
            cpNotesBackColor.ColorChanged += cpNotesBackColor_ActualSelectedColorChanged;

            btnReset.Click += btnReset_Click;
            cmbFreeTextFontFamily.SelectionChanged += cmbFreeTextFontFamily_SelectionChanged;
            cmbFreeTextFontSize.SelectionChanged += cmbFreeTextFontSize_SelectionChanged;
            btnFillColor.PreviewMouseLeftButtonDown += btnFillColor_PreviewMouseLeftButtonDown;
            btnBorderColor.PreviewMouseLeftButtonDown += btnBorderColor_PreviewMouseLeftButtonDown;
            btnFontColor.PreviewMouseLeftButtonDown += btnFontColor_PreviewMouseLeftButtonDown;
            cpFreeText.ColorChanged += cpFreeText_ActualSelectedColorChanged;
            cmbFreeTextOpacity.PreviewMouseUp += cmbFreeTextOpacity_PreviewMouseUp;
            cmbFreeTextWIdth.PreviewMouseUp += cmbFreeTextWIdth_PreviewMouseUp;
            cmbFreeTextCalloutWIdth.PreviewMouseUp += cmbFreeTextCalloutWIdth_PreviewMouseUp;

            bdSearchRedactYellow.PreviewMouseLeftButtonDown += bdSearchRedactYellow_PreviewMouseLeftButtonDown;
            bdSearchRedactGreen.PreviewMouseLeftButtonDown += bdSearchRedactGreen_PreviewMouseLeftButtonDown;
            bdSearchRedactBlue.PreviewMouseLeftButtonDown += bdSearchRedactBlue_PreviewMouseLeftButtonDown;
            bdSearchRedactPink.PreviewMouseLeftButtonDown += bdSearchRedactPink_PreviewMouseLeftButtonDown;
            bdSearchRedactMore.PreviewMouseLeftButtonDown += bdSearchRedactMore_PreviewMouseLeftButtonDown;
            cpSearchRedactBackColor.ColorChanged += btnOpenRedactionsettings_Click;
            btnSrch.Click += btnSrch_Click;

            btnApply.Click += btnApply_Click;
            btnClear.Click += btnClear_Click;
            grdDropImage.Drop += grdDropImage_Drop;
            btnBrowse.Click += btnBrowse_Click;
        }
        #endregion
    }
}
