/*
 * Runs a dialog for adding or editing a bookmark. Reason, and for edits also Title and Index, need
 * to be set before the window loads, because LoadStrings reads them. On load, LoadStrings fills
 * the labels and either seeds the page box from the current page (Add) or shows the stored title
 * with a locked page (Edit), and ContentMultilingual then resizes labels for some languages. The
 * page box takes only digit keys and is range-checked after a 300 ms pause. Add, Cancel and the
 * close image each set Action and pass this form to MainWindow.Progress_Close, leaving Title,
 * Index and Action as the result.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading.Tasks;
using TelveVio;
namespace AdvancedPDFEditor.Views
{
    /// <summary>
    /// Interaction logic for frmBookmarks.xaml
    /// </summary>
    public partial class frmBookmarks : Window
    {
        /// <summary>
        /// Declared without new, this Title hides Window.Title, so it stores the bookmark text and
        /// never changes the window caption.
        /// </summary>
        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
            }
        }
        /// <summary>
        /// Holds the destination page number, set by txtIndex_TextChanged after validation and
        /// again by btnAdd_Click from the box text.
        /// </summary>
        private int    _Index;
        public int Index
        {
            get { return _Index; }
            set
            {
                _Index = value;
            }
        }
        /// <summary>
        /// Backs Reason, not Action; LoadStrings reads it to pick Add or Edit mode, and any other
        /// value leaves the header, button text and page box untouched.
        /// </summary>
        private eBookmarkReason _Action;
        public eBookmarkReason Reason
        {
            get { return _Action; }
            set
            {
                _Action = value;
            }
        }
        /// <summary>
        /// Backs Action, the outcome: Add only from btnAdd_Click after a non-empty title, Close
        /// from Cancel or the close image.
        /// </summary>
        private eBookmarkAction _BookmarkAction;
        public eBookmarkAction Action
        {
            get { return _BookmarkAction; }
            set
            {
                _BookmarkAction = value;
            }
        }
        /// <summary>
        /// Null until Window_Loaded sets it; Window_MouseLeftButtonDown calls DragMove on it.
        /// </summary>
        internal Window window = null;
        public frmBookmarks()
        {
            InitializeComponent();
        }
        private void LoadStrings()
        {
            try
            {
                lblBookmark.Text = cResourceManager.GetString("IDS_BOOKMARK");
                lblDes.Text = cResourceManager.GetString("IDS_BOOKMARK_DESTINATION");
                // In Add mode the page box starts at the current page index; assigning its Text
                // raises txtIndex_TextChanged, which then validates that value.
                if (_Action == eBookmarkReason.Add)
                {
                    lblHeader.Text = cResourceManager.GetString("IDS_ADD_BOOKMARK");
                    btnAdd.Content = cResourceManager.GetString("IDS_Add_BTN");
                    txtIndex.IsEnabled = true;
                    int currentpage = cGlobalSettings.smethod_124().CurrentPageIndex;
                    txtIndex.Text = System.Convert.ToString(currentpage);
                }
                else if (_Action == eBookmarkReason.Edit)
                {
                    lblHeader.Text = cResourceManager.GetString("IDS_EDIT_BOOKMARK");
                    btnAdd.Content = cResourceManager.GetString("IDS_EDIT_BTN");
                    // Edit mode shows the stored Title and Index and disables the page box, so
                    // only the bookmark text can change.
                    txtBookmark.Text = this.Title;
                    this.txtIndex.Text = System.Convert.ToString(Index);
                    txtIndex.IsEnabled = false;
                }
                btnCancel.Content = cResourceManager.GetString("IDS_CLOSE");
                
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBookmarks.cs::LoadStrings()", ex, true);
            }
        }
        private void ContentMultilingual()
        {
            try
            {
                // The language code is read and trimmed again for each comparison; de, fr, fi, nl,
                // da, sv and it get 12-point labels only.
                if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "de"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "fr"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "fi"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "nl"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "da"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "sv"
                    || cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "it")
                {
                    lblBookmark.FontSize = 12;
                    lblDes.FontSize = 12;
                }
                else if (cGlobalSettings.cScanSettings_0.method_16().method_0().Trim() == "ru")
                {
                    // Russian also caps the destination label at 95 units with an ellipsis and
                    // puts the full text in a tooltip; this relies on LoadStrings having set
                    // lblDes.Text first, which is why Window_Loaded calls it second.
                    lblBookmark.FontSize = 12;
                    lblDes.FontSize = 12;
                    lblDes.MaxWidth = 95;
                    lblDes.TextTrimming = System.Windows.TextTrimming.CharacterEllipsis;
                    lblDes.ToolTip = lblDes.Text;
                }

            }
            catch
            {

            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LoadStrings();
                ContentMultilingual();
                txtTotalPages.Text = System.Convert.ToString(cGlobalSettings.smethod_124().PageCount);
                window = Window.GetWindow(this);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBookmarks.cs::Window_Loaded()", ex, true);
            }
        }

        private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // Closing through the image has the same effect as Cancel.
                _BookmarkAction = eBookmarkAction.Close;
                ((MainWindow)(App.object_0)).Progress_Close(((MainWindow)(App.object_0)).frmBookmarks_0, null);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBookmarks.cs:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
            }
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    window.DragMove();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBookmarks::Window_MouseLeftButtonDown:", ex, true);
            }
        }


        /// <summary>
        /// Debounces typing: the handler captures the box text, waits 300 ms, and validates only if
        /// the text is still the same, so every keystroke in a burst but the last is ignored.
        /// Because it is async void, its own try/catch is the only place its errors are handled.
        /// </summary>
        private async void txtIndex_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                TextBox txtIndex = (TextBox)sender;
                String initialText = txtIndex.Text;
                // Wait for a short duration to detect any further text changes
                await Task.Delay(300);

                // Check if the text has changed since the initial TextChanged event
                if (initialText == txtIndex.Text)
                {
                    // Text hasn't changed, so it means the user has finished typing the text
                    if (!string.IsNullOrEmpty(initialText))
                    {
                        // Example with PageCount 10: "15" or "0" is replaced with "1", which
                        // raises this handler again and sets Index to 1, while "7" stays and sets
                        // Index to 7. A value too large for Int32 throws OverflowException and is
                        // only logged.
                        if (Convert.ToInt32(initialText) <= 0 || Convert.ToInt32(initialText) > cGlobalSettings.smethod_124().PageCount)
                          this.txtIndex.Text = "1";        

                        this.Index = System.Convert.ToInt32((this.txtIndex.Text.Trim()));
                    }
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("txtCurrentPage_TextChanged:: frmInsertFromPdf: ", ex, true);
            }
        }

		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
                _BookmarkAction = eBookmarkAction.Close;
                ((MainWindow)(App.object_0)).Progress_Close(((MainWindow)(App.object_0)).frmBookmarks_0, null);
                
            }
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmBookmarks:: btnCancel_Click: ", ex, true);
			}
		}

        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // IsNullOrEmpty lets a whitespace-only title through; an empty one shows the error
                // and keeps the dialog open with Action unchanged.
                if (string.IsNullOrEmpty(txtBookmark.Text))
                {
                    txtErrorMsg.Text = cResourceManager.GetString("IDS_BOOKMARK_ERROR");
                    txtErrorMsg.Visibility = Visibility.Visible;
                    return;
                }
                else
                    txtErrorMsg.Visibility = Visibility.Collapsed;

                this.Title = txtBookmark.Text;
                // ToInt16 throws for page numbers above 32767, so the catch logs the error and the
                // dialog stays open without setting Action.
                this.Index = System.Convert.ToInt16(txtIndex.Text);
                _BookmarkAction = eBookmarkAction.Add;
                ((MainWindow)(App.object_0)).Progress_Close(((MainWindow)(App.object_0)).frmBookmarks_0, null);                
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmBookmarks:: BtnAdd_Click: ", ex, true);
            }
        }
        /// <summary>
        /// text box validation which accept only integer numbers. Also handled Backspace and delete keys.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtIndex_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Allows only top-row digits without Shift, keypad digits, Backspace and Delete. All other keys are
            // swallowed.
            if (((e.Key < Key.D0 || e.Key > Key.D9) && (e.Key < Key.NumPad0 || e.Key > Key.NumPad9) && e.Key != Key.Back && e.Key != Key.Delete)
                || ((Keyboard.Modifiers & ModifierKeys.Shift) == ModifierKeys.Shift && e.Key >= Key.D0 && e.Key <= Key.D9))
                e.Handled = true;
        }

    }
}
