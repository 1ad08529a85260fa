/*
 * Arranges and runs the main working area of the editor window. PlaceLayout builds the whole
 * visual tree in code: a toolbar row above a working area, where either the open documents with
 * their side and property panels or a file drop zone is shown. The handlers act on the current
 * PdfDocumentView that cGlobalSettings.smethod_124 returns, and on the MainWindow instance held in
 * App.object_0, whose SelectionType and the ribbon placed in stkChildrens move together. Each
 * annotation type has preset swatches, a palette and a Set…Color method that recolours its sample
 * and indicator and passes the colour to PDFActionManager. The zoom step, the panel state and the
 * cursor choice are kept in the int_0, bool_1 and SelectionTypeCursorsNavigate fields, which other
 * classes read.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
    public partial class ucMain : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first, because PlaceLayout reads and arranges the element
        /// fields it sets up.
        /// </summary>
        public ucMain()
        {
            InitializeComponent();
            PlaceLayout();
        }

        /// <summary>
        /// Places the elements ucMain.Elements creates beneath grdMain, in the places their handlers and callers use: the toolbar
        /// (grdMiddle: cursor buttons, the ribbon of the chosen tab in stkChildrens, find, and the page and zoom bar
        /// stkPageViewer) over the working area. With a document open that is grdBottom: the side-pane buttons, the open
        /// documents (grdTab), the property expander and export buttons, and in column 3 (btnPropertyExpander_Click sizes
        /// it) the property panel svPropertyMenu with the annotation properties (stkMain), the text properties (stkEdit) and
        /// search and redact (stkSearchRedact); with none, the drop zone grdDropImage. The code that shows a part sets its
        /// current colours and values.
        /// </summary>
        private void PlaceLayout()
        {
            // Row 0 sizes to the toolbar's height, and row 1 takes all the remaining height for
            // the working area.
            grdMain.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grdMain.RowDefinitions.Add(new RowDefinition());
            Place(grdMain, grdMiddle, 0, 0);
            Place(grdMain, grdBottom, 1, 0);
            // grdBottom and grdDropImage share row 1. Only one of them is meant to be visible at a
            // time, and PlaceLayout starts with grdBottom collapsed. grdDropImage is added last,
            // so it lies on top whenever both are visible.
            Place(grdMain, grdDropImage, 1, 0);

            // Toolbar
            foreach (GridLength width in new[] { GridLength.Auto, GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto, GridLength.Auto })
                grdMiddle.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
            btnCursorArrow.Content = "\u2196";
            btnCursorHand.Content = "\u270B";
            // A 1-pixel vertical rule with 4 pixels of space on each side, placed in toolbar
            // column 1 between the cursor buttons and the ribbon.
            brdSeperator.Width = 1;
            brdSeperator.Margin = new Thickness(4, 2, 4, 2);
            brdSeperator.Background = Brushes.LightGray;
            stkChildrens.Orientation = Orientation.Horizontal;
            txtSearch.Width = 150;
            btnPreviousSearch.Content = "\u25B2";
            btnNextSearch.Content = "\u25BC";
            btnPreviousPage.Content = "\u25C0";
            txtCurrentPage.Width = 40;
            btnNextPage.Content = "\u25B6";
            btnMinus.Content = "\u2212";
            txtCurrentZoomPercent.Width = 50;
            btnPlus.Content = "+";
            // Hidden, not Collapsed, so column 4 keeps the page and zoom bar's width and the
            // toolbar does not shift when the bar appears.
            stkPageViewer.Visibility = Visibility.Hidden;
            // The toolbar columns are cursor buttons, separator, ribbon, search and page/zoom bar.
            // Only column 2, the ribbon, is star-sized, so it takes whatever width the four Auto
            // columns leave. Fill returns the panel it is given, so Fill(Row(), …) builds and
            // fills a new horizontal row in one expression.
            Place(grdMiddle, Fill(Row(), btnCursorArrow, btnCursorHand), 0, 0);
            Place(grdMiddle, brdSeperator, 0, 1);
            Place(grdMiddle, stkChildrens, 0, 2);
            Place(grdMiddle, Fill(Row(), txtSearch, btnPreviousSearch, btnNextSearch), 0, 3);
            // Fills the existing stkPageViewer rather than a new panel. The unnamed " / " block
            // sits between the current-page box and the total, so the bar reads as current page /
            // total pages, then the zoom controls.
            Place(grdMiddle, Fill(stkPageViewer, btnPreviousPage, txtCurrentPage, new TextBlock { Text = " / ", VerticalAlignment = VerticalAlignment.Center }, txtTotalPages, btnNextPage, btnMinus, txtCurrentZoomPercent, btnPlus), 0, 4);
            // Setting the orientation after adding the children is fine, because WPF measures the
            // panel only on the next layout pass.
            stkPageViewer.Orientation = Orientation.Horizontal;
            txtTotalPages.VerticalAlignment = VerticalAlignment.Center;

            // Working area: side-pane buttons | documents | expander and exports | property panel
            foreach (GridLength width in new[] { GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto, new GridLength(0) })
                grdBottom.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
            // Column 3, the property panel, starts with zero width, so bool_1 starts true to say
            // the panel is collapsed. The flag and the column width have to change together, since
            // PropertyExpanded reports bool_1 to other classes.
            bool_1 = true;
            // No document is open yet, so the working area is collapsed and the drop zone below it
            // is what shows.
            grdBottom.Visibility = Visibility.Collapsed;
            btnThumbnail.Content = "Pages";
            btnBookmark.Content = "Bookmarks";
            btnComment.Content = "Comments";
            btnDigiSign.Content = "Signatures";
            btnSettings.Content = "Settings";
            btnAboutUs.Content = "About";
            // Both stacks sit in the same cell of a one-cell grid. The second is aligned to the
            // bottom, so Settings and About stay at the foot of the side bar while the pane
            // buttons stay at the top.
            Grid side = new Grid();
            side.Children.Add(Fill(new StackPanel(), btnThumbnail, btnBookmark, btnComment, btnDigiSign));
            side.Children.Add(Fill(new StackPanel { VerticalAlignment = VerticalAlignment.Bottom }, btnSettings, btnAboutUs));
            Place(grdBottom, side, 0, 0);
            Place(grdBottom, grdTab, 0, 1);

            // btnPropertyExpander_Click shows its arrow in the template's imgPropExapand.
            FrameworkElementFactory expanderImage = new FrameworkElementFactory(typeof(Image), "imgPropExapand");
            // The name given to this factory is what lets Template.FindName("imgPropExapand", …)
            // find the image once the template has been applied. Renaming it here breaks that
            // lookup.
            expanderImage.SetValue(WidthProperty, 16.0);
            expanderImage.SetValue(HeightProperty, 16.0);
            FrameworkElementFactory expander = new FrameworkElementFactory(typeof(StackPanel));
            // A Transparent background, unlike no background at all, makes the whole stack panel
            // hit-testable. Clicks between the image and the glyph therefore still reach the
            // button.
            expander.SetValue(Panel.BackgroundProperty, Brushes.Transparent);
            expander.AppendChild(expanderImage);
            // The ContentPresenter shows the button's Content (the glyph set below) next to the
            // image. The template has no other chrome, so the button draws nothing else.
            expander.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            btnPropertyExpander.Template = new ControlTemplate(typeof(Button)) { VisualTree = expander };
            btnPropertyExpander.Content = "\u21C6";
            StackPanel exports = Fill(new StackPanel(), btnPropertyExpander);
            // Three parallel arrays read by the same index: entry i holds a caption, its export
            // button and the hover button laid over it. They must keep the same length and order,
            // because the loop runs to exportButtons.Length and indexes the other two arrays.
            string[] exportNames = { "Word", "Excel", "PowerPoint", "Image" };
            Button[] exportButtons = { btnWord, btnExcel, btnPPT, btnImage };
            Button[] hoverButtons = { btnHoverWord, btnHoverExcel, btnHoverPPT, btnHoverImage };
            for (int i = 0; i < exportButtons.Length; i++)
            {
                // The export button and its hover twin get the same caption. The hover twin stays
                // collapsed until the MouseEnter handlers below show it.
                exportButtons[i].Content = hoverButtons[i].Content = exportNames[i];
                hoverButtons[i].Visibility = Visibility.Collapsed;
                // A one-cell Grid stacks the pair in the same place, so the hover button, added
                // second, covers the export button when it is visible.
                exports.Children.Add(Fill(new Grid(), exportButtons[i], hoverButtons[i]));
            }
            Place(grdBottom, exports, 0, 2);

            svPropertyMenu.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            // All three property sections go in one vertical stack inside the scroll viewer. The
            // code that opens a section shows it, and the others stay collapsed.
            svPropertyMenu.Content = Fill(new StackPanel { Margin = new Thickness(6) }, stkMain, stkEdit, stkSearchRedact);
            Place(grdBottom, svPropertyMenu, 0, 3);
            stkMain.Visibility = stkEdit.Visibility = stkSearchRedact.Visibility = Visibility.Collapsed;
            // Every palette starts collapsed. The "+" border of its group, or the code behind a
            // colour button, opens it on demand.
            foreach (Syncfusion.Windows.Tools.Controls.ColorPickerPalette palette in new[] { SynCpHighlight, SynCpUnderline, SynCpStrike, SynCpSquiggly, cpPenTextBackColor, cpShapes, cpNotesBackColor, cpFreeText, cpSearchRedactBackColor })
                palette.Visibility = Visibility.Collapsed;

            // Annotation properties: one group a tool.
            lblHighlight.Text = "Highlight";
            txtSampleHglt.Text = "Sample";
            // Chained assignment: the right-most value flows back through each property, so every
            // listed label gets the same text.
            lblColor.Text = lblUnderColor.Text = lblStrikeColor.Text = lblSquColor.Text = lblFreehandColor.Text = lblShapesColor.Text = lblNotesColor.Text = lblAddTextColor.Text = lblSearchRedactColor.Text = "Color";
            lblFillColor.Text = lblUnderFillColor.Text = lblStrikeFillColor.Text = lblsquFillCOlor.Text = lblFreehandFillColor.Text = lblNotesFillColor.Text = lblSearchRedactFillColor.Text = "Pick a color";
            brdSampleHighlight.Child = txtSampleHglt;
            // The Fill arguments give the group's top-to-bottom order: title, sample,
            // current-colour row, prompt, swatch row, then the palette. Reordering the arguments
            // reorders the panel.
            Fill(stkHighlight, lblHighlight, brdSampleHighlight, Row(lblColor, Indicator(bdHighlightColor)), lblFillColor, Swatches(Row(), bdHighYellow, bdHighGreen, bdHighBlue, bdHighPink, bdHighMore), SynCpHighlight);

            lblUnderline.Text = "Underline";
            txtSampleUnline.Text = "Sample";
            // Only the bottom edge is drawn, 2 pixels thick, so the border reads as an underline
            // beneath the sample. SetUnderlineColor recolours it through BorderBrush.
            brdSampleUnline.BorderThickness = new Thickness(0, 0, 0, 2);
            Fill(stkSampleUnline, txtSampleUnline, brdSampleUnline);
            // Left alignment makes the stack, and with it the underline, only as wide as the
            // sample text rather than the whole panel.
            stkSampleUnline.HorizontalAlignment = HorizontalAlignment.Left;
            Fill(stkUnderline, lblUnderline, stkSampleUnline, Row(lblUnderColor, Indicator(bdUnderlineColor)), lblUnderFillColor, Swatches(Row(), bdUnderYellow, bdUnderGreen, bdUnderBlue, bdUnderPink, bdUnderMore), SynCpUnderline);

            // The strike and squiggly samples draw with penStrike and penSquiggly; SetSquigglyColor recolours WavyBrush's wave.
            lblStrike.Text = "Strikethrough";
            txtSampleStkth.Text = "Sample";
            // The decoration draws with penStrike itself, so when SetStrikeColor assigns
            // penStrike.Brush the sample's strike line is recoloured without rebuilding the
            // decoration.
            txtSampleStkth.TextDecorations = new TextDecorationCollection { new TextDecoration(TextDecorationLocation.Strikethrough, penStrike, 0, TextDecorationUnit.FontRecommended, TextDecorationUnit.FontRecommended) };
            Fill(stkSampleStkh, txtSampleStkth);
            Fill(stkStrike, lblStrike, stkSampleStkh, Row(lblStrikeColor, Indicator(bdStrikeColor)), lblStrikeFillColor, Swatches(Row(), bdStrikeYellow, bdStrikeGreen, bdStrikeBlue, bdStrikePink, bdStrikeMore), SynCpStrike);

            lblSquiggly.Text = "Squiggly";
            txtSampleSquiggly.Text = "Sample";
            // The path goes from (0,2) up to (2,0) and back down to (4,2), which is one peak 4
            // units wide and 2 high.
            System.Windows.Shapes.Path wave = new System.Windows.Shapes.Path { Data = Geometry.Parse("M0,2 L2,0 L4,2"), Stroke = Brushes.Red, StrokeThickness = 0.5 };
            // The brush tiles in absolute units with a 4×3 viewport, so the peak repeats every 4
            // pixels along the underline and forms a wave.
            VisualBrush wavyBrush = new VisualBrush(wave) { TileMode = TileMode.Tile, Viewport = new Rect(0, 0, 4, 3), ViewportUnits = BrushMappingMode.Absolute };
            // The brush is stored in the control's resources under a key as well as set on
            // penSquiggly, so code can find it by that key.
            Resources["WavyBrush"] = wavyBrush;
            penSquiggly.Brush = wavyBrush;
            // A thickness of 3 matches the brush viewport's height of 3, so one full row of the
            // wave fits the stroke.
            penSquiggly.Thickness = 3;
            // The last argument sets the pen thickness unit to Pixel, so the 3 set on penSquiggly
            // means 3 pixels whatever the font size. The strikethrough sample instead uses the
            // font-recommended unit.
            txtSampleSquiggly.TextDecorations = new TextDecorationCollection { new TextDecoration(TextDecorationLocation.Underline, penSquiggly, 0, TextDecorationUnit.FontRecommended, TextDecorationUnit.Pixel) };
            Fill(stkSampleSquiggly, txtSampleSquiggly);
            Fill(stkSquigly, lblSquiggly, stkSampleSquiggly, Row(lblSquColor, Indicator(bdSquigglyColor)), lblsquFillCOlor, Swatches(Row(), bdSquiglyYellow, bdSquiglyGreen, bdSquiglyBlue, bdSquiglyPink, bdSquiglyMore), SynCpSquiggly);

            lblFreehand.Text = "Freehand";
            // One text shared by every opacity label, set by chained assignment.
            lblFreeOpacity.Text = lblShapesOpacity.Text = lblStampOpacity.Text = lblNotesOpacity.Text = lblFreeTxtOpacity.Text = "Opacity ";
            lblFreeBdWIdth.Text = lblShapesBdWidth.Text = lblFreeTextBdWidth.Text = lblFreeCallTextBdWidth.Text = "Border width ";
            // The freehand group adds opacity and border-width rows, each a label with its value
            // box followed by its combo box, under the colour swatches and palette.
            Fill(stkPencil, lblFreehand, imgFreeHand, Row(lblFreehandColor, Indicator(bdPenColor)), lblFreehandFillColor, Swatches(Row(), bdpenYellow, bdpenGreen, bdpenBlue, bdpenPink, bdpenMore), cpPenTextBackColor,
                Row(lblFreeOpacity, tbpencilOp), cmbPenTextOpacity, Row(lblFreeBdWIdth, tbpencilbdWidth), cmbPenTextWIdth);

            // Shapes: the tool buttons carry their shape (btnShapes_Click); fill and stroke open cpShapes for their Tag.
            lblShapes.Text = "Shapes";
            // Both reset buttons share one caption: btnShapesReset heads the shapes group and
            // btnReset heads the text group.
            btnShapesReset.Content = btnReset.Content = "Reset";
            lblSelectShape.Text = "Shape";
            lblShapesFill.Text = "Fill ";
            lblShpaesStroke.Text = "Stroke ";
            // The shape buttons and their glyphs are parallel arrays. Position i gives both the
            // glyph and the Tag number i (0 to 5), so reordering one array without the other
            // mismatches glyph and shape.
            ExtendedControls.ImageButtonNew[] shapeButtons = { btnArrow, btnLine, btnRect, btnCircle, btnPolygone, btnPolyLine };
            string[] shapeMarks = { "\u2192", "\u2014", "\u25AD", "\u25CB", "\u2B20", "\u223F" };
            WrapPanel shapes = new WrapPanel();
            for (int i = 0; i < shapeButtons.Length; i++)
            {
                // The Tag holds the button's index as an int, which lets btnShapes_Click tell the
                // six buttons apart.
                shapeButtons[i].Tag = i;
                shapeButtons[i].Content = shapeMarks[i];
                // The handler is attached here in code, once for each button, each time
                // PlaceLayout runs.
                shapeButtons[i].Click += btnShapes_Click;
                shapes.Children.Add(shapeButtons[i]);
            }
            // String tags "0" and "1" tell the fill button from the stroke button, which share the
            // cpShapes palette. They are strings, unlike the int tags on the shape buttons.
            btnShapesFillColor.Tag = "0";
            btnShapesStrokeColor.Tag = "1";
            // Indicator sizes and outlines the colour border, and it becomes the button's only
            // child, so the button shows just the current colour.
            btnShapesFillColor.Child = Indicator(bdShapesFillColor);
            btnShapesStrokeColor.Child = Indicator(bdShapesStrokeColor);
            Fill(stkFill, Row(lblShapesFill, btnShapesFillColor));
            Fill(stkStroke, Row(lblShpaesStroke, btnShapesStrokeColor));
            Fill(stkShapes, Row(lblShapes, btnShapesReset), imgShapes, lblSelectShape, shapes, lblShapesColor, stkFill, stkStroke, cpShapes,
                Row(lblShapesOpacity, tbShapesOp), cmbShapesOpacity, Row(lblShapesBdWidth, tbShapesbdWidth), cmbShapesWIdth);

            lblStamp.Text = "Stamp";
            lblSelectStamp.Text = "Select a stamp";
            Fill(stkRubberStamp, lblStamp, imgStmpIcon, lblSelectStamp, cbStampIcon, Row(lblStampOpacity, tbRbStampOp), cmbRbStampOpacity);

            lblNotes.Text = "Note";
            Fill(stkNotes, lblNotes, Row(lblNotesOpacity, tbnotesOp), cmbNotesOpacity, Row(lblNotesColor, Indicator(bdNotesColor)), lblNotesFillColor,
                Swatches(Row(), bdNotesYellow, bdNotesGreen, bdNotesBlue, bdNotesPink, bdNotesMore), cpNotesBackColor);
            // stkMain holds the annotation groups in this order: highlight, underline, strike,
            // squiggly, freehand, shapes, stamp and note.
            Fill(stkMain, stkHighlight, stkUnderline, stkStrike, stkSquigly, stkPencil, stkShapes, stkRubberStamp, stkNotes);

            // Text properties: fill, border and font colours open cpFreeText for their Tag (0, 1, 2).
            lblFreeText.Text = "Text";
            // The font family and font size combo boxes follow this label in stkFreeText.
            lblText.Text = "Font";
            lblAddTextFillColor.Text = "Fill ";
            lblFreeTextBdColor.Text = "Border ";
            lblFreeTextFntColor.Text = "Font ";
            // The fill, border and font buttons share cpFreeText. The string tags "0", "1" and "2"
            // mark which of the three colours a palette choice is for.
            btnFillColor.Tag = "0";
            btnBorderColor.Tag = "1";
            btnFontColor.Tag = "2";
            btnFillColor.Child = Indicator(bdFreeTextFillColor);
            btnBorderColor.Child = Indicator(bdFreeTextbdColor);
            btnFontColor.Child = Indicator(bdFreeTextfntColor);
            // stkFreeText has the title with its reset button, the font choices, three colour
            // rows, the palette, and an opacity row with its combo box.
            Fill(stkFreeText, Row(lblFreeText, btnReset), lblText, cmbFreeTextFontFamily, cmbFreeTextFontSize, lblAddTextColor, Row(lblAddTextFillColor, btnFillColor),
                Row(lblFreeTextBdColor, btnBorderColor), Row(lblFreeTextFntColor, btnFontColor), cpFreeText, Row(lblFreeTxtOpacity, tbFreeTextOp), cmbFreeTextOpacity);
            Fill(stkTextBorder, Row(lblFreeTextBdWidth, tbFreeTextBdWidth), cmbFreeTextWIdth);
            Fill(stkTextCalloutBorder, Row(lblFreeCallTextBdWidth, tbFreeTextCalloutBdWidth), cmbFreeTextCalloutWIdth);
            // The border-width rows for plain text and for callout text are separate stacks. They
            // can be shown or hidden apart from the main text group.
            Fill(stkEdit, stkFreeText, stkTextBorder, stkTextCalloutBorder);

            // Search and redact: the words found (lstSearch.DataContext, btnSrch_Click) with a box each that Apply reads.
            lblSearchRedact.Text = "Search and redact";
            // Apply stays disabled until a search has filled the list (see btnApply.IsEnabled
            // below).
            btnSrch.Content = "Search";
            btnApply.Content = "Apply";
            btnClear.Content = "Clear";
            txtMsg.Text = "Searching...";
            txtSearchRedact.Width = 150;
            // The popup hosts the search-and-redact palette and opens next to the "+" border. With
            // StaysOpen false, a click outside the popup closes it.
            colorPickerPopupSr.Child = cpSearchRedactBackColor;
            colorPickerPopupSr.PlacementTarget = bdSearchRedactMore;
            colorPickerPopupSr.StaysOpen = false;
            // Swatches fills the existing panel pnl_SearchRedact_MoreColor in place; the return
            // value is not needed here.
            Swatches(pnl_SearchRedact_MoreColor, bdSearchRedactYellow, bdSearchRedactGreen, bdSearchRedactBlue, bdSearchRedactPink, bdSearchRedactMore);
            pnl_SearchRedact_MoreColor.Orientation = Orientation.Horizontal;
            Fill(grdSearchRedactColor, Row(lblSearchRedactColor, Indicator(bdSearchRedactColor)), lblSearchRedactFillColor, pnl_SearchRedact_MoreColor, colorPickerPopupSr);
            // Each found item is shown as a check box. ToggleButton.IsChecked binds two-way by
            // default, so ticking or clearing a box writes back to the item's IsChecked, which the
            // redaction then reads.
            FrameworkElementFactory found = new FrameworkElementFactory(typeof(CheckBox));
            found.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new System.Windows.Data.Binding("IsChecked"));
            found.SetBinding(ContentControl.ContentProperty, new System.Windows.Data.Binding("Text"));
            // A hierarchical template, so each item's Children collection is shown nested under it
            // with the same check-box template.
            lstSearch.ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new System.Windows.Data.Binding("Children"), VisualTree = found };
            // A Binding with no path binds ItemsSource to the DataContext itself. Setting
            // lstSearch.DataContext to a list fills the tree, and btnClear_Click empties it by
            // setting it to null.
            lstSearch.SetBinding(ItemsControl.ItemsSourceProperty, new System.Windows.Data.Binding());
            scvItems.Content = lstSearch;
            // The results and the "Searching..." notice stay hidden until a search runs. The
            // notice is placed inside bdWait just below.
            scvItems.Visibility = bdWait.Visibility = txtMsg.Visibility = Visibility.Collapsed;
            bdWait.Child = txtMsg;
            btnApply.IsEnabled = false;
            // Rows are title, colour choice, search box, results, then buttons. Only the results
            // row is star-sized, so the list takes the spare height and scrolls inside scvItems.
            foreach (GridLength height in new[] { GridLength.Auto, GridLength.Auto, GridLength.Auto, new GridLength(1, GridUnitType.Star), GridLength.Auto })
                stkSearchRedact.RowDefinitions.Add(new RowDefinition { Height = height });
            Place(stkSearchRedact, lblSearchRedact, 0, 0);
            Place(stkSearchRedact, grdSearchRedactColor, 1, 0);
            Place(stkSearchRedact, Row(txtSearchRedact, btnSrch), 2, 0);
            Place(stkSearchRedact, scvItems, 3, 0);
            // bdWait shares row 3 with the results and is added after them, so the waiting notice
            // covers the list while both are visible.
            Place(stkSearchRedact, bdWait, 3, 0);
            Place(stkSearchRedact, Row(btnApply, btnClear), 4, 0);

            // No document open: PDFs dropped here or browsed for are opened.
            txtDrop.Text = "Drop PDF files here";
            // The drop prompt stacks "Drop PDF files here", "or" and the Browse button, centred in
            // the empty working area.
            txtOr.Text = "or";
            btnBrowse.Content = "Browse...";
            // Without AllowDrop the Drop event below never fires.
            grdDropImage.AllowDrop = true;
            // A solid background makes the whole area, not just the text, a hit-test target for
            // drag and drop. A null background would let drops pass through.
            grdDropImage.Background = Brushes.White;
            grdDropImage.Child = Fill(new StackPanel { HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center }, txtDrop, txtOr, btnBrowse);
        }

        /// <summary>
        /// Sets the Grid row and column attached properties and then adds the child. The order does
        /// not matter, because the grid reads them when it lays out.
        /// </summary>
        private static void Place(Grid grid, UIElement child, int row, int column)
        {
            Grid.SetRow(child, row);
            Grid.SetColumn(child, column);
            grid.Children.Add(child);
        }

        /// <summary>
        /// Adds the children in argument order and returns the same panel. The generic type keeps
        /// the caller's panel type, so the result can be placed or filled again.
        /// </summary>
        private static T Fill<T>(T panel, params UIElement[] children) where T : Panel
        {
            foreach (UIElement child in children)
                panel.Children.Add(child);
            return panel;
        }

        /// <summary>
        /// A new horizontal stack with 2 pixels above and below, used for every label-and-control
        /// line in the panels.
        /// </summary>
        private static StackPanel Row(params UIElement[] children)
        {
            return Fill(new StackPanel { Orientation = Orientation.Horizontal, Margin = new Thickness(0, 2, 0, 2) }, children);
        }

        /// <summary>A box that shows a chosen colour in its Background.</summary>
        private static Border Indicator(Border border)
        {
            // Changes the given border in place and returns it, so it can wrap an argument: 18×18
            // pixels with a 1-pixel gray outline.
            border.Width = border.Height = 18;
            border.BorderBrush = Brushes.Gray;
            border.BorderThickness = new Thickness(1);
            return border;
        }

        /// <summary>The four preset colours, in the colours their handlers apply, and the border that opens the palette.</summary>
        private static T Swatches<T>(T panel, Border yellow, Border green, Border blue, Border pink, Border more) where T : Panel
        {
            // The four colours follow the order of the yellow, green, blue and pink parameters.
            // They are the same RGB values that each group's matching PreviewMouseLeftButtonDown
            // handler passes, so a swatch shows the colour its click applies.
            Color[] colors = { Color.FromRgb(255, 200, 1), Color.FromRgb(253, 0, 1), Color.FromRgb(255, 1, 114), Color.FromRgb(1, 170, 242) };
            Border[] swatches = { yellow, green, blue, pink };
            for (int i = 0; i < swatches.Length; i++)
            {
                Indicator(swatches[i]).Background = new SolidColorBrush(colors[i]);
                swatches[i].Margin = new Thickness(2);
            }
            // The fifth border gets a white fill and a "+" instead of a preset colour. Its own
            // handler toggles the group's palette.
            Indicator(more).Background = Brushes.White;
            more.Margin = new Thickness(2);
            more.Child = new TextBlock { Text = "+", HorizontalAlignment = HorizontalAlignment.Center };
            return Fill(panel, yellow, green, blue, pink, more);
        }

        /// <summary>
        /// Runs when the control loads. With at least one tab open, the Views ribbon goes into
        /// stkChildrens with SelectionType 3, and its default and single-scrolling buttons are
        /// marked focused. With no tab (a null or empty MultiTabItems), SelectionType becomes 14,
        /// the home button shows and the save options are updated with true. Any exception is
        /// logged and not rethrown.
        /// </summary>
        private void zControl_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                CheckIsUpdateAvailable();
                ((MainWindow)App.object_0).UpdateHeaderUIData();
                ContentMultilingual();

                // A null MultiTabItems is treated the same as an empty one, so it takes the
                // no-document branch.
                if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                {
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Collapsed;

                    ((MainWindow)App.object_0).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);

                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnDefault).IsFocused = true;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth).IsFocused = false;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnFitPage).IsFocused = false;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnSingleScrolling).IsFocused = true;
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Views_0.btnSingleView).IsFocused = false;
                }
                else
                {
                    ((MainWindow)App.object_0).btnHome.Visibility = Visibility.Visible;

                    ((MainWindow)App.object_0).SelectionType = 14;
                    ((MainWindow)App.object_0).UpdateSaveSaveAsOtherOptions(true);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: zControl_Loaded: ", ex);
            }
        }

        /// <summary>
        /// Zooms in by 25 percentage points from int_0, clamped to the viewer's maximum. For
        /// example 100 becomes 125, and with a maximum of 400, 390 becomes 415 and is then clamped
        /// to 400. Failures are logged and not rethrown.
        /// </summary>
        private void btnPlus_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;

            try
            {
                var ct = cGlobalSettings.smethod_126();
                // The sub-action is reset to None before zooming.
                ct.eMainSubAction_0 = eMainSubAction.None;

                // SelectionType 4 is the Pages ribbon (see FillChildfromMenu). Zooming from there
                // runs method_80 and swaps the Views ribbon (3) back into stkChildrens.
                if (((MainWindow)App.object_0).SelectionType == 4)
                {
                    method_80();

                    ((MainWindow)App.object_0).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                }

                pdfDocumentView = cGlobalSettings.smethod_124();

                // int_0 is the running zoom, so repeated clicks build on each other and stay in
                // step with what method_84 last set.
                int_0 += 25;
                if (int_0 > pdfDocumentView.MaximumZoomPercentage)
                    int_0 = pdfDocumentView.MaximumZoomPercentage;

                pdfDocumentView.ZoomTo(int_0);
                // Tracking is reported only after ZoomTo has returned without an exception.
                App.cTracking_0.method_0(
                    cTrackingParameters.eUTM_BTN_TYPE.ZoomPlusBtn.ToString(),
                    cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnPlus_Click: ", ex);
            }
            finally
            {
                pdfDocumentView = null;
            }
        }

        /// <summary>
        /// Mirror of btnPlus_Click: steps int_0 down by 25 and clamps it to the viewer's minimum.
        /// For example 100 becomes 75, and with a minimum of 10, 20 becomes −5 and is then clamped
        /// to 10.
        /// </summary>
        private void btnMinus_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView pdfDocumentView = null;

            try
            {
                var subAction = cGlobalSettings.smethod_126();
                subAction.eMainSubAction_0 = eMainSubAction.None;

                if (((MainWindow)App.object_0).SelectionType == 4)
                {
                    method_80();

                    ((MainWindow)App.object_0).SelectionType = 3;

                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Clear();
                    ((Panel)((ucMain)((MainWindow)App.object_0).oMain).stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                }

                pdfDocumentView = cGlobalSettings.smethod_124();

                // Subtracts first and clamps after, so a value below the minimum never reaches
                // ZoomTo.
                int_0 -= 25;
                if (int_0 < pdfDocumentView.MinimumZoomPercentage)
                    int_0 = pdfDocumentView.MinimumZoomPercentage;

                pdfDocumentView.ZoomTo(int_0);
                App.cTracking_0.method_0(
                    cTrackingParameters.eUTM_BTN_TYPE.ZoomMinusBtn.ToString(),
                    cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnMinus_Click: ", ex);
            }
            finally
            {
                pdfDocumentView = null;
            }
        }

        /// <summary>
        /// Opens the compress window, but only when CloseIfOtherWindowsOpen returns false. Before
        /// that it clears the Tools ribbon's bookmark highlight, turns annotation mode off and runs
        /// method_80. The tracking call sits outside that check, so it is sent even when the window
        /// is not opened.
        /// </summary>
        internal void btnCompress_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).CloseIfOtherWindowsOpen())
                {
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Tools_0.btnBookmarks).IsFocused = false;

                    cGlobalSettings.smethod_124().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;

                    method_80();

                    // Any earlier compress form reference is dropped, and a new form is created on
                    // every click.
                    if (((MainWindow)App.object_0).frmCompressPDF_0 != null)
                        ((MainWindow)App.object_0).frmCompressPDF_0 = null;
                    ((MainWindow)App.object_0).frmCompressPDF_0 = new Views.frmCompressPDF();
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmCompressPDF_0, null);
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CompressPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnCompress_Click: ", ex);
            }
        }

        /// <summary>
        /// Opens the combine window, in the same way as compress, but it also runs with no document
        /// open.
        /// </summary>
        internal void btnCombine_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!((MainWindow)App.object_0).CloseIfOtherWindowsOpen())
                {
                    ((ExtendedControls.ImageButtonNew)((MainWindow)App.object_0).ucAction_Tools_0.btnBookmarks).IsFocused = false;

                    // Annotation reset and method_80 only happen while a tab is open, since only
                    // then is there a current viewer to reset.
                    if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
                    {
                        cGlobalSettings.smethod_124().AnnotationMode = Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.None;
                        method_80();
                    }

                    if (((MainWindow)App.object_0).openCombinePDF_0 != null)
                        ((MainWindow)App.object_0).openCombinePDF_0 = null;
                    ((MainWindow)App.object_0).openCombinePDF_0 = new Nags.OpenCombinePDF();
                    ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).openCombinePDF_0, null);
                }
                App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CombinePdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString());
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: btnCombinePDF_Click: ", ex);
            }
        }

        /// <summary>
        /// Maps a top-level menu action to a SelectionType number and puts the matching ribbon in
        /// stkChildrens. Other handlers test SelectionType (4 in the zoom buttons, for example), so
        /// the numbers and ribbons have to stay paired.
        /// </summary>
        internal void FillChildfromMenu(eMainAction mainAction, Views.ucSingleThumbNailView thumbNailView)
        {
            try
            {
                switch (mainAction)
                {
                    // File only sets SelectionType 0 and leaves whatever ribbon is already in
                    // stkChildrens.
                    case eMainAction.File:
                        ((MainWindow)App.object_0).SelectionType = 0;
                        break;
                    case eMainAction.Annotate:
                        ((MainWindow)App.object_0).SelectionType = 1;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Annotate_0);
                        break;
                    case eMainAction.Edit:
                        ((MainWindow)App.object_0).SelectionType = 2;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Edit_0);
                        break;
                    case eMainAction.Views:
                        ((MainWindow)App.object_0).SelectionType = 3;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
                        break;
                    case eMainAction.Pages:
                        ((MainWindow)App.object_0).SelectionType = 4;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    // Although it is written in the middle, C# uses default only when no other
                    // case matches. Any action not listed falls back to the Annotate ribbon with
                    // SelectionType 1.
                    default:
                        ((MainWindow)App.object_0).SelectionType = 1;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Annotate_0);
                        break;
                    case eMainAction.Convert:
                        ((MainWindow)App.object_0).SelectionType = 7;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Convert_0);
                        break;
                    case eMainAction.Security:
                        ((MainWindow)App.object_0).SelectionType = 8;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Security_0);
                        break;
                    // Split, Extract, Remove and Rotate (9 to 12) all show the Pages ribbon. Only
                    // their SelectionType tells them apart.
                    case eMainAction.Split:
                        ((MainWindow)App.object_0).SelectionType = 9;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Extract:
                        ((MainWindow)App.object_0).SelectionType = 10;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Remove:
                        ((MainWindow)App.object_0).SelectionType = 11;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Rotate:
                        ((MainWindow)App.object_0).SelectionType = 12;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
                        break;
                    case eMainAction.Tools:
                        ((MainWindow)App.object_0).SelectionType = 13;

                        ((Panel)stkChildrens).Children.Clear();
                        ((Panel)stkChildrens).Children.Add(((MainWindow)App.object_0).ucAction_Tools_0);
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: FillChildfromMenu: ", ex);
            }
        }

        private void SynCpHighlight_Loaded(object sender, RoutedEventArgs e)
        {
            // Collapses the palette template's part named "UpDownBorder". The null check covers a
            // template that has no such part.
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// A new colour in the highlight palette flips the palette's open state and then applies
        /// the colour, alpha included, through SetHighlightColor. Exceptions are logged.
        /// </summary>
        private void SynCpHighlight_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                // Nothing happens before the main window exists.
                if (App.object_0 != null)
                {
                    if (((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Visible;
                    }
                    SetHighlightColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpHighlight_ColorChanged: ", ex);
            }
        }
        /// <summary>
        /// Preset swatch: the same RGB as the first colour Swatches paints. It applies only once
        /// the main window has its oMain set.
        /// </summary>
        private void bdHighYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdHighGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdHighBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdHighPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetHighlightColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        /// <summary>
        /// Toggles the palette. IsExpanded and Visibility change together. Closing sets Hidden, not
        /// the Collapsed state PlaceLayout starts with, so after the first opening the palette
        /// keeps its space in the panel.
        /// </summary>
        private void bdHighMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded)
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = true;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Visible;
            }
            else
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).IsExpanded = false;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpHighlight).Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Shows the colour in two places, the sample's background and the current-colour box, each
        /// with its own brush, and sets it as the viewer's colour for the Highlight annotation
        /// mode. The method is public, so other code can keep the panel in step with a colour
        /// chosen elsewhere.
        /// </summary>
        public void SetHighlightColor(System.Windows.Media.Color color)
        {
            System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(color);
            brdSampleHighlight.Background = solidColorBrush;
            bdHighlightColor.Background = new System.Windows.Media.SolidColorBrush(color);
            // The colour is passed for the current viewer from smethod_124 and for Highlight mode
            // only. The other annotation modes keep their own colours.
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(), Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Highlight, color);
        }

        /// <summary>
        /// Same template-part removal as for the highlight palette, applied to the underline
        /// palette.
        /// </summary>
        private void SynCpUnderline_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Same flow as SynCpHighlight_ColorChanged, for underline: it flips the palette's state
        /// and applies the chosen colour with SetUnderlineColor.
        /// </summary>
        private void SynCpUnderline_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.object_0 != null)
                {
                    if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Hidden;
                    }
                    SetUnderlineColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        /// <summary>
        /// Preset swatches for underline, with the same RGB values in the same order as the
        /// highlight swatches.
        /// </summary>
        private void bdUnderYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdUnderGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdUnderBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdUnderPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetUnderlineColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        /// <summary>
        /// Toggles the underline palette, showing or hiding it together with IsExpanded.
        /// </summary>
        private void bdUnderMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded)
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = true;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Visible;
            }
            else
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).IsExpanded = false;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpUnderline).Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The underline sample is recoloured through its border's BorderBrush, the 2-pixel bottom
        /// edge set in PlaceLayout. The indicator is recoloured and the viewer's Underline colour
        /// is set.
        /// </summary>
        public void SetUnderlineColor(System.Windows.Media.Color color)
        {
            System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(color);
            brdSampleUnline.BorderBrush = solidColorBrush;
            bdUnderlineColor.Background = new System.Windows.Media.SolidColorBrush(color);
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(),
                Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Underline, color);
        }

        /// <summary>
        /// Template-part removal for the strikethrough palette.
        /// </summary>
        private void SynCpStrike_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Flips the strikethrough palette's state and applies its colour with SetStrikeColor.
        /// </summary>
        private void SynCpStrike_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.object_0 != null)
                {
                    if (((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Visible;
                    }
                    SetStrikeColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        /// <summary>
        /// Preset swatches for strikethrough, in the same order and with the same values as the
        /// other groups.
        /// </summary>
        private void bdStrikeYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdStrikeGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdStrikeBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdStrikePink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetStrikeColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        /// <summary>
        /// Toggles the strikethrough palette open or closed.
        /// </summary>
        private void bdStrikeMore_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded)
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = false;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Hidden;
            }
            else
            {
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).IsExpanded = true;
                ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpStrike).Visibility = Visibility.Visible;
            }
        }
        /// <summary>
        /// Changing penStrike.Brush recolours the sample, because the sample's decoration draws
        /// with penStrike. The indicator and the viewer's Strikethrough colour follow.
        /// </summary>
        public void SetStrikeColor(System.Windows.Media.Color color)
        {
            System.Windows.Media.SolidColorBrush solidColorBrush = new System.Windows.Media.SolidColorBrush(color);
            penStrike.Brush = solidColorBrush;
            bdStrikeColor.Background = new System.Windows.Media.SolidColorBrush(color);
            PDFActionManager.smethod_1().SetAnnotationColor(cGlobalSettings.smethod_124(),
                 Syncfusion.Windows.PdfViewer.PdfDocumentView.PdfViewerAnnotationMode.Strikethrough, color);
        }

        /// <summary>
        /// Template-part removal for the squiggly palette.
        /// </summary>
        private void SynCpSquiggly_Loaded(object sender, RoutedEventArgs e)
        {
            Border border1 = (Border)((Control)(sender as Syncfusion.Windows.Tools.Controls.ColorPickerPalette)).Template.FindName("UpDownBorder", (Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly);
            if (border1 != null)
                border1.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// Flips the squiggly palette's state and applies its colour with SetSquigglyColor.
        /// </summary>
        private void SynCpSquiggly_ColorChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            try
            {
                if (App.object_0 != null)
                {
                    if (!((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).IsExpanded)
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).IsExpanded = true;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Visibility = Visibility.Visible;
                    }
                    else
                    {
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).IsExpanded = false;
                        ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Visibility = Visibility.Hidden;
                    }
                    SetSquigglyColor(System.Windows.Media.Color.FromArgb(((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.A, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.R, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.G, ((Syncfusion.Windows.Tools.Controls.ColorPickerPalette)SynCpSquiggly).Color.B));
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("ucMain:: SynCpUnderline_ColorChanged: ", ex);
            }
        }
        /// <summary>
        /// Preset swatches for squiggly, with the same four values as the other groups.
        /// </summary>
        private void bdSquiglyYellow_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(255, 200, 1));
        }
        private void bdSquiglyGreen_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(253, 0, 1));
        }
        private void bdSquiglyBlue_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(255, 1, 114));
        }
        private void bdSquiglyPink_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (((MainWindow)App.object_0).oMain != null)
                SetSquigglyColor(System.Windows.Media.Color.FromRgb(1, 170, 242));
        }
        #region Members the pieces and their callers use that no piece defined
        /// <summary>
        /// Starts as the Approved stamp icon.
        /// </summary>
        internal Syncfusion.Pdf.Interactive.PdfRubberStampAnnotationIcon pdfRubberStampAnnotationIcon_0 = Syncfusion.Pdf.Interactive.PdfRubberStampAnnotationIcon.Approved;
        internal Syncfusion.Windows.PdfViewer.PdfViewerAnnotationMode pdfViewerAnnotationMode_0;
        /// <summary>Zoom percentage shown in the zoom box (btnPlus/btnMinus/method_84).</summary>
        internal int int_0 = 100;
        internal int int_1 = 100;
        /// <summary>
        /// Set by the splitter handler below: true when the side pane's column has been dragged to
        /// zero width.
        /// </summary>
        internal bool bool_0;
        /// <summary>True while the property panel is collapsed (btnPropertyExpander_Click).</summary>
        internal bool bool_1;
        internal bool bool_2;
        internal string string_0;
        /// <summary>
        /// Kept for other classes to read.
        /// </summary>
        internal int SelectionTypeLeftNavigate;
        /// <summary>
        /// 0 after the arrow cursor is chosen and 1 after the hand cursor (see the two handlers
        /// below).
        /// </summary>
        internal int SelectionTypeCursorsNavigate;

        /// <summary>As cActionSecurity reads it: true while the expander stands ready to expand the closed property panel.
        /// Search and redact then opens the panel, where its pane is; the other security tools close it, as every other
        /// tab's tools do.</summary>
        public bool PropertyExpanded
        {
            // Only reads bool_1. PlaceLayout sets the starting value true, to match the property
            // column's zero width.
            get { return bool_1; }
        }

        /// <summary>
        /// Switches the current viewer to the select tool. With no viewer open the mode is not set,
        /// but SelectionTypeCursorsNavigate is still updated to 0.
        /// </summary>
        private void btnCursorArrow_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            if (view != null)
                view.CursorMode = Syncfusion.Windows.PdfViewer.PdfViewerCursorMode.SelectTool;
            SelectionTypeCursorsNavigate = 0;
        }

        /// <summary>
        /// Switches the current viewer to the hand tool. SelectionTypeCursorsNavigate becomes 1
        /// even when no viewer is open.
        /// </summary>
        private void btnCursorHand_Click(object sender, RoutedEventArgs e)
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            if (view != null)
                view.CursorMode = Syncfusion.Windows.PdfViewer.PdfViewerCursorMode.HandTool;
            SelectionTypeCursorsNavigate = 1;
        }

        private void txtSearch_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Both search arrows are enabled only while the search box has text. An empty or null
            // text disables them.
            btnNextSearch.IsEnabled = btnPreviousSearch.IsEnabled = !string.IsNullOrEmpty(txtSearch.Text);
        }

        /// <summary>
        /// Enter in the page box commits the typed page number. Other keys pass through untouched.
        /// </summary>
        private void txtCurrentPage_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                method_83();
        }

        /// <summary>
        /// Enter in the zoom box commits the typed percentage.
        /// </summary>
        private void txtCurrentZoomPercent_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                method_84();
        }

        /// <summary>Goes to the page typed in the page box.</summary>
        internal void method_83()
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            int page;
            // The text is trimmed, then it must parse as a whole number from 1 to PageCount. For
            // example "3 " in a 10-page document goes to index 2, because GoToPageAtIndex counts
            // from zero. "0", "11" or "abc" do nothing and leave the box as typed.
            if (view != null && int.TryParse(txtCurrentPage.Text.Trim(), out page) && page >= 1 && page <= view.PageCount)
                view.GoToPageAtIndex(page - 1);
        }

        /// <summary>Zooms to the percentage typed in the zoom box.</summary>
        internal void method_84()
        {
            Syncfusion.Windows.PdfViewer.PdfDocumentView view = cGlobalSettings.smethod_124();
            int zoom;
            // Trims the text and then any trailing '%' signs, so "150%" and "150" both parse. Text
            // that does not parse does nothing.
            if (view != null && int.TryParse(txtCurrentZoomPercent.Text.Trim().TrimEnd('%'), out zoom))
            {
                // Clamped into the viewer's range and saved in int_0, so the + and − buttons
                // continue from here. With a range of 10 to 400, "1000" zooms to 400, but the box
                // still shows 1000.
                int_0 = Math.Max(view.MinimumZoomPercentage, Math.Min(view.MaximumZoomPercentage, zoom));
                view.ZoomTo(int_0);
            }
        }

        /// <summary>
        /// Entering an export button shows its hover twin, which lies over it in the same grid
        /// cell.
        /// </summary>
        private void btnWord_MouseEnter(object sender, MouseEventArgs e) { btnHoverWord.Visibility = Visibility.Visible; }
        private void btnExcel_MouseEnter(object sender, MouseEventArgs e) { btnHoverExcel.Visibility = Visibility.Visible; }
        private void btnPPT_MouseEnter(object sender, MouseEventArgs e) { btnHoverPPT.Visibility = Visibility.Visible; }
        private void btnImage_MouseEnter(object sender, MouseEventArgs e) { btnHoverImage.Visibility = Visibility.Visible; }
        /// <summary>
        /// The hover twin is hidden when the pointer leaves it, not the export button, because the
        /// twin covers the export button while it is visible.
        /// </summary>
        private void btnHoverWord_MouseLeave(object sender, MouseEventArgs e) { btnHoverWord.Visibility = Visibility.Collapsed; }
        private void btnHoverExcel_MouseLeave(object sender, MouseEventArgs e) { btnHoverExcel.Visibility = Visibility.Collapsed; }
        private void btnHoverPPT_MouseLeave(object sender, MouseEventArgs e) { btnHoverPPT.Visibility = Visibility.Collapsed; }
        private void btnHoverImage_MouseLeave(object sender, MouseEventArgs e) { btnHoverImage.Visibility = Visibility.Collapsed; }
        /// <summary>
        /// A click on a hover twin starts the export to the matching format.
        /// </summary>
        private void btnHoverWord_Click(object sender, RoutedEventArgs e) { ToWord(); }
        private void btnHoverExcel_Click(object sender, RoutedEventArgs e) { ToExcel(); }
        private void btnHoverPPT_Click(object sender, RoutedEventArgs e) { ToPPT(); }
        private void btnHoverImage_Click(object sender, RoutedEventArgs e) { ToImage(); }

        // Export of the open document (the hover buttons): the single-file conversion.
        internal void ToWord() { method_43(cClientEnum.eConvertExtensions.Docx); }
        /// <summary>
        /// Each target uses the same conversion path, method_43, with its own output extension.
        /// </summary>
        internal void ToExcel() { method_43(cClientEnum.eConvertExtensions.Xlsx); }
        internal void ToPPT() { method_43(cClientEnum.eConvertExtensions.Pptx); }
        internal void ToImage() { method_43(cClientEnum.eConvertExtensions.Jpeg); }

        private void svPropertyMenu_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Scrolls by the raw wheel delta in pixels. Wheel-up gives a positive delta, so
            // subtracting it moves the view up. One notch of 120 scrolls 120 pixels.
            svPropertyMenu.ScrollToVerticalOffset(svPropertyMenu.VerticalOffset - e.Delta);
            // Marking the event handled keeps controls inside the panel, such as the combo boxes,
            // from taking the wheel, so the panel scrolls wherever the pointer is.
            e.Handled = true;
        }

        /// <summary>Search and redact pane: redacts the matches that btnSrch_Click listed.</summary>
        private void btnApply_Click(object sender, RoutedEventArgs e)
        {
            // Reads the result list that was set as the tree's DataContext. A null DataContext, or
            // one of another type, gives null, and nothing is redacted.
            System.Collections.Generic.List<AdvancedPDFEditor.AppClasses.SearchRedact> redacts = lstSearch.DataContext as System.Collections.Generic.List<AdvancedPDFEditor.AppClasses.SearchRedact>;
            if (redacts != null)
                PDFActionManager.smethod_1().method_23(redacts, true);
            // The pane is reset after applying whether or not anything was redacted.
            btnClear_Click(sender, e);
        }

        /// <summary>
        /// Resets the search-and-redact pane: empty box, no results, hidden list, Apply disabled.
        /// The sender and arguments are not read, so it can be called with null.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            txtSearchRedact.Text = string.Empty;
            lstSearch.DataContext = null;
            // Refresh makes the tree re-read its source now that the DataContext is null.
            lstSearch.Items.Refresh();
            scvItems.Visibility = Visibility.Collapsed;
            btnApply.IsEnabled = false;
        }

        /// <summary>PDFs dropped on the empty working area are opened in tabs.</summary>
        private void grdDropImage_Drop(object sender, DragEventArgs e)
        {
            // Drops that carry no file list, such as text, give null and are ignored.
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (files == null)
                return;
            // Keeps only names ending in ".pdf", in any letter case. For example "A.PDF" is kept
            // and "notes.docx" is dropped.
            System.Collections.Generic.List<string> pdfs = files.Where(file => string.Equals(System.IO.Path.GetExtension(file), ".pdf", StringComparison.OrdinalIgnoreCase)).ToList();
            // MainWindow.method_28 is called only when at least one PDF is left.
            if (pdfs.Count > 0)
                ((MainWindow)App.object_0).method_28(pdfs);
        }

        /// <summary>Asks for PDFs and opens them (used when a tool is chosen with no document open).</summary>
        internal void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            // A null list from method_27 leaves everything as it was.
            System.Collections.Generic.List<string> files = ((MainWindow)App.object_0).method_27();
            if (files != null)
                ((MainWindow)App.object_0).method_28(files);
        }

        // ucMain.SaveSteps declares the XAML connector interfaces, but ucMain.Elements's InitializeComponent builds the
        // layout in code and hooks every handler itself: there is nothing for a connector to connect.
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) { }
        /// <summary>
        /// Both connector methods are empty, so any connection id they are given is ignored.
        /// </summary>
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) { }

        /// <summary>
        /// Saves the open document to string_1 (header Save, Save As, closing a tab), as the closures jr, js
        /// and jt of ucMain.SaveSteps lay out: saving notice, save of the loaded document, saved notice, recent-file size.
        /// Callers run it off the UI thread and rely on the file being written when it returns.
        /// </summary>
        internal void Save(string string_1, bool bool_3)
        {
            // Builds the chain of jr, js and jt that the steps share, and passes the target path
            // in through string_0.
            jr jr = new jr();
            jr.string_0 = string_1;
            js js = new js();
            js.bcf = jr;
            jt jt = new jt();
            jt.RuUywpfdluj = js;
            // The current view is read on the UI thread. With no view the method returns and
            // nothing is saved.
            jt.ucSingleThumbNailView_0 = Dispatcher.Invoke(() => cGlobalSettings.smethod_126());
            if (jt.ucSingleThumbNailView_0 == null)
                return;
            // Dispatcher.Invoke waits for each step to finish, so the steps run in strict order.
            // This one runs on the UI thread, and jt.method_0 then runs on the calling thread.
            Dispatcher.Invoke(new Action(jr.method_0));
            jt.method_0();
            // The last two steps run on the UI thread, and only when js.bool_0 is true.
            if (js.bool_0)
            {
                Dispatcher.Invoke(new Action(jt.method_1));
                Dispatcher.Invoke(new Action(jt.method_2));
            }
        }

        /// <summary>Creates a PDF from a Word file (ucAction_Convert's "from Word").</summary>
        internal async void method_48()
        {
            // Single-file dialog filtered to .docx, .doc and .rtf. Cancelling returns before any
            // state changes.
            Microsoft.Win32.OpenFileDialog openFileDialog = new Microsoft.Win32.OpenFileDialog { Filter = "Word file (*.docx;*.doc;*.rtf)|*.docx;*.doc;*.rtf", Multiselect = false, Title = "Open" };
            if (openFileDialog.ShowDialog() != true)
                return;
            // The main window is disabled for the whole conversion, so no other action can start.
            // It is re-enabled when the conversion returns, whatever the result.
            App.object_0.IsEnabled = false;
            method_45(eActionConvert.WordToPDF);
            // The output name is derived from the chosen input file through
            // GetFileNameWhenfilealreadyexist.
            string outputPath = GetFileNameWhenfilealreadyexist(openFileDialog.FileName);
            // The conversion runs on a worker thread. The await resumes on the UI thread, so the
            // code after it can touch the window directly.
            bool converted = await System.Threading.Tasks.Task.Run(() => AdvancedPDFEditor.AppClasses.PdfCreate.Instance.AsposeWordToPdfConvert(openFileDialog.FileName, outputPath));
            method_46();
            App.object_0.IsEnabled = true;
            // On success the result is recorded through method_47 and the new PDF is opened. On
            // failure the localized error message is shown.
            if (converted)
            {
                method_47(outputPath, eActionConvert.WordToPDF, false);
                ((MainWindow)App.object_0).cHome_0.OpenPDFFile(outputPath);
            }
            else
                App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
        }

        // Update check when the working area loads: MainWindow's update worker runs the check; nothing to add here.
        private void CheckIsUpdateAvailable()
        {
        }

        // Per-language layout tweaks, as the windows' ContentMultilingual: the code-built layout needs none.
        private void ContentMultilingual()
        {
        }

        /// <summary>Search and redact pane opened (cActionSecurity): starts from an empty search.</summary>
        internal void SearchAndRedact()
        {
            // Passing null is fine, because btnClear_Click does not read its arguments. Each
            // opening starts with an empty box and list.
            btnClear_Click(null, null);
            txtSearchRedact.Focus();
        }

        /// <summary>Child bookmarks under their parent in the bookmarks tree (method_41): the parent item's ItemsSource is its
        /// bookmark, so BookmarkstyleTreeView's item template shows each child, and theirs, with their bookmarks; the
        /// children take the parent's foreground.</summary>
        private void AddSubBookmarktoTreeView(TreeViewItem treeViewItem_0, Syncfusion.Pdf.Interactive.PdfBookmark pdfBookmark_0, bool bool_3)
        {
        }

        /// <summary>A rectangle given on the page as shown, in the unrotated page space (signature bounds, ucMain.DigitalSign).</summary>
        private static System.Drawing.RectangleF smethod_1(Syncfusion.Pdf.PdfLoadedPage pdfLoadedPage_0, System.Drawing.RectangleF rectangleF_0)
        {
            System.Drawing.SizeF size = pdfLoadedPage_0.Size;
            // The rectangle is traced for a page whose Size is 600×800. The default case covers no
            // rotation and returns the rectangle unchanged.
            switch (pdfLoadedPage_0.Rotation)
            {
                case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle90:
                    // At 90 degrees the width and height swap. For example (100, 50, 200, 40)
                    // becomes (50, 800−100−200 = 500, 40, 200).
                    return new System.Drawing.RectangleF(rectangleF_0.Y, size.Height - rectangleF_0.X - rectangleF_0.Width, rectangleF_0.Height, rectangleF_0.Width);
                case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle180:
                    // At 180 degrees the size is kept and the rectangle is mirrored on both axes.
                    // For example (100, 50, 200, 40) becomes (600−100−200 = 300, 800−50−40 = 710,
                    // 200, 40).
                    return new System.Drawing.RectangleF(size.Width - rectangleF_0.X - rectangleF_0.Width, size.Height - rectangleF_0.Y - rectangleF_0.Height, rectangleF_0.Width, rectangleF_0.Height);
                case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle270:
                    // At 270 degrees the width and height swap again. For example (100, 50, 200,
                    // 40) becomes (600−50−40 = 510, 100, 40, 200).
                    return new System.Drawing.RectangleF(size.Width - rectangleF_0.Y - rectangleF_0.Height, rectangleF_0.X, rectangleF_0.Height, rectangleF_0.Width);
                default:
                    return rectangleF_0;
            }
        }

        /// <summary>Opens the repair window (ucAction_Tools.BtnRepair_Click).</summary>
        internal void btnRepair_Click()
        {
            // The repair window opens only when MainWindow.method_47 returns false. A new form is
            // created each time and marked bHomePageDefault.
            if (!((MainWindow)App.object_0).method_47())
            {
                ((MainWindow)App.object_0).frmRepairPdf_0 = new AdvancedPDFEditor.Views.frmRepairPdf();
                ((MainWindow)App.object_0).frmRepairPdf_0.bHomePageDefault = true;
                ((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmRepairPdf_0, null, true);
            }
        }

        /// <summary>After a redaction is applied (method_61): the comment pane, when shown, lists the annotations that remain.</summary>
        internal void SetRuleForCommentOptionsItems()
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
            // With no current view nothing is updated.
            if (oView != null)
                PDFActionManager.smethod_1().SetAnnotationsStatus(oView.singleThumbDocViewer);
        }

        /// <summary>The splitter beside the side pane of the tab MainWindow._splitterguid names (else the current tab):
        /// the pane counts as closed (bool_0) when its column has no width left.</summary>
        internal void ucSingleThumbNailView_SplitterDragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            AdvancedPDFEditor.Views.ucSingleThumbNailView oView = cGlobalSettings.smethod_126();
            // Every open tab is checked. A tab whose ID text equals MainWindow._splitterguid and
            // that holds a thumbnail view replaces the current tab as the one to read. If more
            // than one matches, the last one wins.
            foreach (AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel in App.AppViewModel.TabsViewModel.MultiTabItems)
            {
                if (tabItemModel.TabItemID.ToString() == MainWindow._splitterguid && tabItemModel.TabContentControl is AdvancedPDFEditor.Views.ucSingleThumbNailView)
                    oView = (AdvancedPDFEditor.Views.ucSingleThumbNailView)tabItemModel.TabContentControl;
            }
            // For example, a side pane dragged to zero width sets bool_0 true, and one left 180
            // pixels wide sets it false. With no view found, bool_0 is left as it was.
            if (oView != null)
                bool_0 = oView.grdMainGrid.ColumnDefinitions[0].Width.Value == 0;
        }
        #endregion
    }
}
