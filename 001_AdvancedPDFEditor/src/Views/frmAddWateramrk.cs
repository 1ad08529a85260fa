/*
 * Runs a WPF dialog that stamps a text or image watermark onto chosen pages of the open PDF and
 * previews it on one page first. The controls write their choices (position 0 to 8, rotation,
 * font, colour, opacity, image scale, tile mode) into one shared WatermarkData object, and most of
 * them then call setWatermatkPreview, which redraws the current preview page and reloads the
 * viewer. The Add button turns the page choice into 1-based page numbers in
 * cGlobalSettings.list_2. WatermarkProcess then reopens the source file, draws on those pages in a
 * background task, and saves a new file that is opened in a tab.
 */
using AdvancedPDFEditor.UserControls;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.PdfViewer;
using System.IO;
using Microsoft.Win32;
using System.Threading.Tasks;
using RectangleF = System.Drawing.RectangleF;
using Rectangle = System.Drawing.Rectangle;
using SizeF = System.Drawing.SizeF;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
	/// <summary>
	/// Interaction logic for frmAddWateramrk.xaml
	/// </summary>
	public partial class frmAddWateramrk : Window
	{
		/// <summary>
		/// Holds the integer of the chosen position button. The default of -1 marks no button until
		/// the Loaded handler sets 4. Because it is a dependency property, a change raises WPF
		/// property-change notifications that XAML bindings or triggers can react to.
		/// </summary>
		internal static readonly DependencyProperty SelectedPositionOnButtonProperty =
			DependencyProperty.Register("SelectedPositionOnButton", typeof(int), typeof(frmAddWateramrk), new PropertyMetadata(-1));
		public int SelectedPositionOnButton
		{
			get
			{
				return (int)GetValue(SelectedPositionOnButtonProperty);
			}
			set
			{
				SetValue(SelectedPositionOnButtonProperty, value);
			}
		}
		/// <summary>
		/// Holds the index of the chosen rotation button, not the angle. The handlers below set 0
		/// for 0°, 1 for 45°, 2 for 90°, 3 for -45° and 4 for -90°. The registered default is -1,
		/// and the Loaded handler sets 0.
		/// </summary>
		internal static readonly DependencyProperty SelectedRotationPositionOnButtonProperty =
			DependencyProperty.Register("SelectedRotationPositionOnButton", typeof(int), typeof(frmAddWateramrk), new PropertyMetadata(-1));
		public int SelectedRotationPositionOnButton
		{
			get
			{
				return (int)GetValue(SelectedRotationPositionOnButtonProperty);
			}
			set
			{
				SetValue(SelectedRotationPositionOnButtonProperty, value);
			}
		}
		/// <summary>
		/// Holds the index of the chosen font style button: 0 for bold, 1 for italic, and -1 (the
		/// default, also set again in the Loaded handler) when neither is chosen.
		/// </summary>
		internal static readonly DependencyProperty SelectedFontWeightPropertyOnButtonProperty =
			DependencyProperty.Register("SelectedFontWeightPropertyOnButton", typeof(int), typeof(frmAddWateramrk), new PropertyMetadata(-1));
		public int SelectedFontWeightPropertyOnButton
		{
			get
			{
				return (int)GetValue(SelectedFontWeightPropertyOnButtonProperty);
			}
			set
			{
				SetValue(SelectedFontWeightPropertyOnButtonProperty, value);
			}
		}
		/// <summary>
		/// PageCount and PageRange are read in the Loaded handler, so the caller must set them
		/// before the window loads. PageCount is the upper bound for every page-range check and the
		/// end of the all, even and odd loops.
		/// </summary>
		public int PageCount { get; set; } = 0;
		public eCustomPageRangeProcess CustomProcess { get; set; }
		public string PageRange { get; set; }


		/// <summary>
		/// Holds the last position chosen by a position button. Its integer value becomes the
		/// switch case used by the apply and preview drawing methods.
		/// </summary>
		public ePosition positionValue = ePosition.Bottom_Center;
		System.Drawing.PointF location = new System.Drawing.PointF(0f, 0f);
		private bool _IsLoaded = false;
		private bool _IsOkClick = false;
		/// <summary>
		/// Holds the source view captured in PreviewLoadk. LoadFlattenedDocument later reads its
		/// string_1 when it reopens preview streams, so PreviewLoadk must have run before any
		/// preview redraw.
		/// </summary>
		private ucSingleThumbNailView _SettingsView;
		/// <summary>
		/// Mirrors the viewer's 1-based CurrentPageIndex and is kept up to date by
		/// previewDocview_CurrentPageChanged. Each preview rebuild jumps back to page_Index - 1
		/// after it reloads the viewer.
		/// </summary>
		private int page_Index;
		/// <summary>
		/// The single settings object read by all preview and apply code. It stays null until the
		/// Loaded handler creates it, which is why several change handlers test it for null first.
		/// </summary>
		private WatermarkData _watermarkData = null;

		#region Constructor
		public frmAddWateramrk()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Fills the dialog's labels, buttons and tooltips from cResourceManager string resources.
		/// It must run before SetMultiLingualContent, which copies some of this content into
		/// tooltips.
		/// </summary>
		private void SetControlsContent()
		{
			this.txtHeader.Text = cResourceManager.GetString("IDS_WATERAMRK_ADD");
			this.rdoAll.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ALL");
			this.rdoEven.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_EVEN");
			this.rdoOdd.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_ODD");
			this.rdoCustom.Content = cResourceManager.GetString("IDS_CUSTOM_PAGE_SETTINGS_PAGERANGE");
			this.lblPosition.Text = cResourceManager.GetString("IDS_IPN_Position") + ":";
			this.lblRotation.Text = cResourceManager.GetString("IDS_WATERMARK_ROTATION") + ":";
			this.lblScaling.Text = cResourceManager.GetString("IDS_WATERMARK_IMAGE_SCALING") + ":";
			this.tbEnterNumber.Text = cResourceManager.GetString("IDS_WATERMARK_TEXT_TOOLTIP");
			this.chkTile.Content = cResourceManager.GetString("IDS_TILE");
			this.lblWatermark.Text = cResourceManager.GetString("IDS_WATERAMRK") + ":";
			this.lblFont.Text = cResourceManager.GetString("IDS_FORMS_FNTSIZE") + ":";
			this.lblPrefix.Text = cResourceManager.GetString("IDS_Text") + ":";
			this.lblOpacity.Text = cResourceManager.GetString("IDS_OPACITY") + ":";
			this.lblPath.Text = cResourceManager.GetString("IDS_WATERMARK_IMAGE_FILEPATH") + ":";
			this.lblPreview.Text = cResourceManager.GetString("IDS_PREVIEW") + ":";
			this.btnOK.Content = cResourceManager.GetString("IDS_Add_BTN").ToUpper();
			this.btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL").ToUpper();
			this.btnInfo.Content = cResourceManager.GetString("IDS_EXAMPLE");
			this.btnBrowse.Content = cResourceManager.GetString("IDS_BROWSE") + "...";
			this.rdoText.Content = cResourceManager.GetString("IDS_Text");
			this.rdoImage.Content = cResourceManager.GetString("IDS_IMAGE_TEXT");

			//Alignments
			this.btnTopLeft.Content = cResourceManager.GetString("IDS_IPM_TOPLEFT");
			this.btnTopMiddle.Content = cResourceManager.GetString("IDS_IPM_TOPCENTER");
			this.btnTopRight.Content = cResourceManager.GetString("IDS_IPM_TOPRIGHT");
			this.btnMidLeft.Content = cResourceManager.GetString("IDS_IPM_MIDLEFT");
			this.btnMidMiddle.Content = cResourceManager.GetString("IDS_IPM_MIDCENTER");
			this.btnMidRight.Content = cResourceManager.GetString("IDS_IPM_MIDRIGHT");
			this.btnbottomLeft.Content = cResourceManager.GetString("IDS_IPM_BOTLEFT");
			this.btnBottomMiddle.Content = cResourceManager.GetString("IDS_IPM_BOTCENTER");
			this.btnBottomRight.Content = cResourceManager.GetString("IDS_IPM_BOTRIGHT");

			this.btnReset.ToolTip = cResourceManager.GetString("IDS_RESET_TOOLTIP");
			this.btnPrevious.ToolTip = cResourceManager.GetString("IDS_PREVIOUS");
			this.btnNext.ToolTip = cResourceManager.GetString("IDS_NEXT");
		}

		/// <summary>
		/// For the listed language codes, the custom-range radio button gets its own caption as a
		/// tooltip, the SettingsRadioButtonStyle_ML style, and a range box 50 units wide. The first
		/// group also puts the example button's caption on the info image as its tooltip.
		/// </summary>
		private void SetMultiLingualContent()
		{
			try
			{
				// method_16().method_0() is called again for each comparison. A code that matches
				// neither list leaves the default layout in place.
				if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "es" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "de" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "sv" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "nl" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ptbr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "ru" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "no" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fr" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "fi")
				{
					this.rdoCustom.ToolTip = this.rdoCustom.Content;
					this.rdoCustom.Style = FindResource("SettingsRadioButtonStyle_ML") as Style;
					this.txtPageRange.Width = 50;
					this.ImgInfo.ToolTip = btnInfo.Content;
				}
				if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "ja" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "it" || cGlobalSettings.cScanSettings_0.method_16().method_0() == "da")
				{
					this.rdoCustom.ToolTip = this.rdoCustom.Content;
					this.rdoCustom.Style = FindResource("SettingsRadioButtonStyle_ML") as Style;
					this.txtPageRange.Width = 50;
				}
			}
			catch (Exception ex)
			{
				// Failures here are logged and the dialog keeps its default layout. One such
				// failure is FindResource throwing when the style key is missing.
				cGlobalSettings.cLogger_0.method_16("ucAction_Pages:: contentMultiLingual: ", ex, true);
			}
		}
		#endregion

		#region View Load
		/// <summary>
		/// The order of steps matters. Captions come before the multilingual tweaks that copy them,
		/// the settings object is created before anything reads it, and PreviewLoadk sets
		/// _SettingsView for the later preview reloads.
		/// </summary>
		private void zControl_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				// txtTotalPages shows PageCount. A non-empty PageRange from the caller pre-fills
				// the custom range box; an empty one leaves the box as it is.
				this.txtTotalPages.Text = Convert.ToString(PageCount);
				if (!string.IsNullOrEmpty(PageRange))
					this.txtPageRange.Text = PageRange;
				SetControlsContent();
				SetMultiLingualContent();
				// These button indexes (rotation 0, position 4, no style) match the defaults that
				// InitializeWatemarkData stores right after, so the marked buttons agree with what
				// will be drawn.
				SelectedRotationPositionOnButton = 0;
				SelectedPositionOnButton = 4;
				SelectedFontWeightPropertyOnButton = -1;
				InitializeWatemarkData();
				PreviewLoadk();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmaddwatermark:: Window_Loaded: ", ex, true);
			}
		}

		/// <summary>
		/// to initialize the page
		/// </summary>
		private void PreviewLoadk()
		{
			try
			{
				// Opens a separate PdfLoadedDocument on the same file for the preview viewer.
				// Preview watermarks therefore change only this in-memory copy, while
				// WatermarkProcess reopens the file on its own.
				PdfLoadedDocument loadedDocument = null;

				// smethod_126 supplies the view. When its bool_0 is set, its string_1 is passed as
				// the password argument of PdfLoadedDocument; otherwise the file is opened with
				// the path from method_2 alone.
				_SettingsView = cGlobalSettings.smethod_126();
				if (!_SettingsView.bool_0)
					loadedDocument = new PdfLoadedDocument(_SettingsView.method_2());
				else
					loadedDocument = new PdfLoadedDocument(_SettingsView.method_2(), _SettingsView.string_1);

				this.previewDocview.Load(loadedDocument);
				// Only the local reference is cleared here; the viewer keeps the document it was
				// given.
				loadedDocument = null;
				this.lblTotalPage.Text = Convert.ToString(PageCount);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmaddwatermark:: PreviewLoadk: ", ex, true);
			}
		}

		/// <summary>
		/// Builds a fresh WatermarkData with these defaults: no rotation, 24-point regular text,
		/// black, 25% opacity, position 4 (the page-centre case in the drawing switches) and 100%
		/// image scale. WatermarkProcess overwrites opacity, text and font size from the controls
		/// again before drawing.
		/// </summary>
		private void InitializeWatemarkData()
		{
			_watermarkData = new WatermarkData();
			_watermarkData.SetRotationAngle(0f);
			_watermarkData.SetFontSize(24f);
			_watermarkData.SetFontStyle(PdfFontStyle.Regular);
			_watermarkData.SetTextColor(System.Windows.Media.Colors.Black);
			_watermarkData.SetOpacity(0.25f);
			_watermarkData.SetPosition(4);
			_watermarkData.SetImageScale(100f);
		}

		#endregion

		#region Button events
		/// <summary>
		/// Collects the selected pages as 1-based numbers in the shared cGlobalSettings.list_2 and
		/// then starts WatermarkProcess. The list is cleared first so numbers from an earlier click
		/// do not carry over. With PageCount 5, Even adds 2 and 4, Odd adds 1, 3 and 5, and All
		/// adds 1 to 5.
		/// </summary>
		private void btnOK_Click(object sender, RoutedEventArgs e)
		{
			bool CheckFormat = true;
			cGlobalSettings.list_2.Clear();

			// IsChecked is a nullable bool, so comparing it with true treats null as unchecked.
			// IsValid runs only when the custom option is checked, because && short-circuits, and
			// it fills list_2 while it validates. If it returns false, control moves on to the
			// even, odd and all tests below.
			if (rdoCustom.IsChecked == CheckFormat && IsValid())
				WatermarkProcess();
			else if (rdoEven.IsChecked == CheckFormat)
			{
				for (int i = 1; i <= PageCount; i++)
				{
					if (i % 2 == 0)
						cGlobalSettings.list_2.Add(i);
				}
				WatermarkProcess();
			}
			else if (rdoOdd.IsChecked == CheckFormat)
			{
				for (int i = 1; i <= PageCount; i++)
				{
					if (i % 2 != 0)
						cGlobalSettings.list_2.Add(i);
				}
				WatermarkProcess();
			}
			else if (rdoAll.IsChecked == CheckFormat) //All pages
			{
				for (int i = 1; i <= PageCount; i++)
					cGlobalSettings.list_2.Add(i);
				WatermarkProcess();
			}
			// The usage event is reported on every click, whether or not a watermark was started.
			App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SubmitBtn.ToString(), cTrackingParameters.eProductName.WatermarkWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
		}
		/// <summary>
		/// Applies the watermark to a freshly opened copy of the source file rather than the
		/// preview document, so preview annotations are not part of the output. Control values are
		/// read on the UI thread before the background task starts, because WPF controls belong to
		/// the thread that created them. After drawing, it saves under a new name, opens that file
		/// in a tab and closes the preview document.
		/// </summary>
		private async void WatermarkProcess()
		{
			PdfLoadedDocument pdfLoadedDocument = null;
			List<int> pageList = null;
			MemoryStream stream = null;
			PdfFont pdfFont = null;
			string strText = string.Empty;
			try
			{
				// Nothing happens without text in text mode or an image path in image mode. These
				// checks come before the wait dialog is shown, so an early return leaves no dialog
				// open.
				bool isText = rdoText.IsChecked.Value;
				if (isText && string.IsNullOrEmpty(txtPrefix.Text))
				{
					return;
				}
				if (!isText && string.IsNullOrEmpty(txtFilePath.Text))
				{
					return;
				}
				// Any earlier wait dialog reference is dropped, and a new one is shown over the
				// main window for the duration of the work.
				if (((MainWindow)App.object_0).frmWait_0 != null)
					((MainWindow)App.object_0).frmWait_0 = null;
				((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
				((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);
				// The source is reopened from its path, with the password argument when bool_0 is
				// set, in the same way as PreviewLoadk.
				ucSingleThumbNailView settingsView = cGlobalSettings.smethod_126();
				if (settingsView.bool_0)
					pdfLoadedDocument = new PdfLoadedDocument(settingsView.method_2(), settingsView.string_1);
				else
					pdfLoadedDocument = new PdfLoadedDocument(settingsView.method_2());
				// The file's PDF version is read before any change and written back just before
				// saving, so the output keeps the source version.
				PdfVersion version = pdfLoadedDocument.FileStructure.Version;
				// Distinct and OrderBy remove duplicates from overlapping ranges and sort the
				// rest. For example, the entry 1-3,2,5 fills list_2 with 1, 2, 3, 2, 5 and gives
				// pageList 1, 2, 3, 5.
				pageList = cGlobalSettings.list_2.Distinct().OrderBy(p => p).ToList();
				// Opacity and text are taken from the controls again here because typing in the
				// text box does not update WatermarkData by itself; only a redraw or
				// btnReset_Click does.
				_watermarkData.SetOpacity((float)OpacityControl.Value.Value); // get latest value
				_watermarkData.SetText(txtPrefix.Text); //get latest value;
				// The combo item's content is parsed as a number, so an item showing 36 becomes
				// 36f. The tile drawing ignores this value and uses a fixed 12-point font.
				ComboBoxItem selectedItem = (ComboBoxItem)fntSize.SelectedItem;
				string fontSize = selectedItem.Content.ToString();
				_watermarkData.SetFontSize((float)(Convert.ToDouble(fontSize)));

				// The page loop runs on a thread-pool thread, which leaves the UI thread free
				// while the wait dialog is shown. It works only with the captured isText, pageList
				// and _watermarkData, not with the controls.
				await Task.Run(() =>
				{
					try
					{
						// Pages are indexed from 0 but pageList holds 1-based numbers, hence the i
						// + 1 test. With pageList 2, 4, indexes 1 and 3 are stamped. Numbers above
						// the document's real page count are never matched.
						for (int i = 0; i < pdfLoadedDocument.Pages.Count; i++)
						{
							if (pageList.Contains(i + 1))
							{
								PdfLoadedPage pdfLoadedPage = pdfLoadedDocument.Pages[i] as PdfLoadedPage;

								// There are four drawing routes: text or image, each drawn either
								// as one placed copy or as a repeating tile pattern, chosen by the
								// tile check box through GetCheckTileMode.
								if (isText)
								{
									if (_watermarkData.GetCheckTileMode())
										ApplyTextTileWatermark(pdfLoadedPage, _watermarkData);
									else
										ApplyTextWatermark(pdfLoadedPage, _watermarkData);
								}
								else
								{
									if (_watermarkData.GetCheckTileMode())
										ApplyImageTileWatermark(pdfLoadedPage, _watermarkData);
									else
										ApplyImageWatermark(pdfLoadedPage, _watermarkData);
								}
							}
						}
					}
					catch (Exception ex)
					{
						// Failures inside the background work are logged here under their own tag,
						// separate from the outer handler.
						cGlobalSettings.cLogger_0.method_16("frmAddWatrmark:: WatermarkProcess_Inner: ", ex, true);

						((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
						((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAddWateramrk_0, null);
					}
				});

				// The output name is the source file name without its extension plus _Watermark,
				// in the same folder; a source named report.pdf gives report_Watermark.
				// GetFileNameWhenfilealreadyexist turns that into the final name passed to Save
				// and to the tab.
				string newProposedFileName = string.Concat(Path.GetFileNameWithoutExtension(settingsView.method_2()), "_Watermark");
				var proposedPath = Path.Combine(Path.GetDirectoryName(settingsView.method_2()), newProposedFileName);
				string NewfileName = ((ucMain)((MainWindow)App.object_0).oMain).GetFileNameWhenfilealreadyexist(proposedPath);
				// With IncrementalUpdate off, Save writes the whole document instead of appending
				// the changes to the original bytes. The version read before the edits is restored
				// just before saving.
				pdfLoadedDocument.FileStructure.IncrementalUpdate = false;
				pdfLoadedDocument.FileStructure.Version = version;
				if (cGlobalSettings.smethod_101())   // Added for PDF/A
					pdfLoadedDocument.Conformance = PdfConformanceLevel.None;
				pdfLoadedDocument.Save(NewfileName);

				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAddWateramrk_0, null);

				// The main view is raised above the home view (z-index 101 over 100) and the
				// header is made visible, so the main view is in front when the new file opens in
				// a tab.
				System.Windows.Controls.Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oMain, 101);
				System.Windows.Controls.Panel.SetZIndex((UIElement)((MainWindow)App.object_0).oHome, 100);
				((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
				//Tab
				App.AppViewModel.TabsViewModel.method_19(NewfileName);
				// The tab host is created and added to the main grid only when it does not exist
				// yet; later runs reuse it.
				if (((MainWindow)App.object_0).ucMultiTabView_0 == null)
				{
					((MainWindow)App.object_0).ucMultiTabView_0 = new ucMultiTabView();
					((ucMain)((MainWindow)App.object_0).oMain).grdTab.Children.Add(((MainWindow)App.object_0).ucMultiTabView_0);
				}

				// The preview document is closed only after the output has been saved, which
				// releases it. The viewer field is then set to null.
				if (previewDocview.LoadedDocument != null)
				{
					previewDocview.LoadedDocument.Close();
					previewDocview.LoadedDocument = null;
					previewDocview = null;
				}
			}
			catch (Exception ex)
			{
				// Errors from loading, reading controls, saving or opening the tab land here. They
				// are logged, and both the wait dialog and this window are closed.
				cGlobalSettings.cLogger_0.method_16("frmAddWatrmark:: WatermarkProcess: ", ex, true);

				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAddWateramrk_0, null);
			}
			finally
			{
				// The finally block clears the locals on every exit path, including the early
				// returns at the top.
				pageList = null;
				pdfLoadedDocument = null;
				stream = null;
				pdfFont = null;
			}
		}

		/// <summary>
		/// Closes this window through the main window's Progress_Close and records a cancel event.
		/// Errors from either call are only logged.
		/// </summary>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAddWateramrk_0, null);
				App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CancelBtn.ToString(), cTrackingParameters.eProductName.WatermarkWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWatermark:: btnCancel_Click: ", ex, true);
			}
		}
		/// <summary>
		/// Uses the same close path as Cancel but reports a close event with the Close reminder
		/// type, and has no try/catch around it.
		/// </summary>
		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmAddWateramrk_0, null);
			App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CloseBtn.ToString(), cTrackingParameters.eProductName.WatermarkWindow.ToString(), true, true, 0, eReminderEventType.Close, eReminderOfType.APO);
		}
		#endregion

		#region Textchanged Event's
		/// <summary>
		/// Key down event for the textbox
		/// to changed the page range value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void txtPageRange_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			// Lets through only top-row and keypad digits, keypad minus, the main minus and comma
			// keys, Backspace and Delete. Any other key is marked handled so it does not reach the
			// text box. Range syntax such as 1-3,5 is checked later, in IsValid.
			if (!((e.Key >= Key.D0 && e.Key <= Key.D9) || (e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || (e.Key == Key.Subtract) || (e.Key == Key.Back) || (e.Key == Key.Delete) || (e.Key == Key.OemComma) || (e.Key == Key.OemMinus)))
				e.Handled = true;
		}

		/// <summary>
		/// Typing in the range box triggers nothing; the range is read only when Add is clicked.
		/// </summary>
		private void txtPageRange_TextChanged(object sender, TextChangedEventArgs e)
		{

		}
		#endregion

		#region Radio Button Events

		/// <summary>
		/// Take the custom range type as all
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rdoAll_Click(object sender, RoutedEventArgs e)
		{
			// The range box is editable only while the custom option is chosen: the all, even and
			// odd handlers switch it off and rdoCustom_Click switches it on.
			txtPageRange.IsEnabled = false;
		}

		/// <summary>
		/// Take the custom range type as Even
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rdoEven_Click(object sender, RoutedEventArgs e)
		{
			txtPageRange.IsEnabled = false;
		}

		/// <summary>
		/// Take the custom range type as Odd
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rdoOdd_Click(object sender, RoutedEventArgs e)
		{
			txtPageRange.IsEnabled = false;
		}

		/// <summary>
		/// Take the custom range type as given page range
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void rdoCustom_Click(object sender, RoutedEventArgs e)
		{
			txtPageRange.IsEnabled = true;
		}
		#endregion

		#region private methods
		/// <summary>
		///  to validate the page range
		///  - [-]
		///  - [,]
		///  - blank value
		/// </summary>
		/// <returns></returns>
		private bool IsValid()
		{
			// Parses the custom range text and adds every page it names to cGlobalSettings.list_2
			// as it goes, returning false with an error message at the first bad part. Pages added
			// before a later part fails stay in the list until the next Add click clears it.
			// Accepted forms include 7, 2-4 and 1-3,6,8-9.
			try
			{
				if (!string.IsNullOrEmpty(txtPageRange.Text))
				{
					string pageRange = txtPageRange.Text.Trim();
					// Without a comma, the text is a single page or a single range. A single page
					// must lie between 1 and PageCount: with 10 pages, 0 and 11 are rejected and 4
					// adds page 4.
					if (!pageRange.Contains(","))
					{
						if (pageRange.Contains("-"))
						{
							if (!AddPageRange(pageRange.Trim()))
							{
								txtErrorMsg.Visibility = Visibility.Visible;
								txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
								return false;
							}
						}
						else
						{
							if (Convert.ToInt32(pageRange.Trim()) > PageCount || Convert.ToInt32(pageRange.Trim()) <= 0)
							{
								txtErrorMsg.Visibility = Visibility.Visible;
								txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
								return false;
							}
							cGlobalSettings.list_2.Add(Convert.ToInt32(pageRange.Trim()));
						}
					}
					else
					{
						// With commas, each non-empty piece is handled on its own, so a trailing
						// comma as in 2,5, adds 2 and 5 and skips the empty piece. Single numbers
						// above PageCount are rejected.
						string[] ranges = pageRange.Split(',');
						foreach (string value in ranges)
						{
							if (!string.IsNullOrEmpty(value))
							{
								if (value.Contains("-"))
								{
									if (!AddPageRange(value.Trim()))
									{
										txtErrorMsg.Visibility = Visibility.Visible;
										txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
										return false;
									}
								}
								else
								{
									if (Convert.ToInt32(value) > PageCount)
									{
										txtErrorMsg.Visibility = Visibility.Visible;
										txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
										return false;
									}
									cGlobalSettings.list_2.Add(Convert.ToInt32(value.Trim()));
								}
							}
						}
					}
					// Reaching this point means every part was accepted and list_2 holds all the
					// pages named.
					return true;
				}
				else
				{
					// Empty input is rejected with the enter-value message rather than the range
					// message.
					txtErrorMsg.Visibility = Visibility.Visible;
					txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
					return false;
				}
			}
			catch (Exception Exp)
			{
				// Non-numeric parts such as 1-a, or numbers too large for an int, make
				// Convert.ToInt32 throw. The exception lands here and shows the enter-value
				// message.
				cGlobalSettings.cLogger_0.method_16("frmaddwatermark:: IsValid: ", Exp, true);
				txtErrorMsg.Visibility = Visibility.Visible;
				txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
				return false;
			}
		}
		/// <summary>
		///  Pages Range set the value
		/// </summary>
		/// <param name="rangeText"></param>
		/// <returns></returns>
		private bool AddPageRange(string rangeText)
		{
			// Expands one start-end range into list_2 after IsValidString has accepted its shape.
			// For 3-6 with 10 pages it adds 3, 4, 5 and 6. For 8-12 with 10 pages it adds nothing
			// and returns false, because the end exceeds PageCount.
			string startPage = null;
			string endPage = null;
			if (!IsValidString(rangeText.Trim()))
				return false;

			startPage = rangeText.Trim().Split('-')[0];
			endPage = rangeText.Trim().Split('-')[1];
			// Only the upper bound is checked here; IsValidString has already enforced start >= 1
			// and start <= end. The conversions cannot fail at this point, because IsValidString
			// already converted both parts.
			if (Convert.ToInt32(startPage) <= PageCount && Convert.ToInt32(endPage) <= PageCount)
			{
				for (int i = Convert.ToInt32(startPage); i <= Convert.ToInt32(endPage); i++)
				{
					cGlobalSettings.list_2.Add(i);
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// the invalid scenario
		/// </summary>
		/// <param name="rangeText"></param>
		/// <returns></returns>
		internal bool IsValidString(string rangeText)
		{
			try
			{
				// Checks the shape of one range that callers know contains a dash: exactly one
				// dash, text on both sides, start not greater than end, and both at least 1. For
				// example, 1-2-3 fails the dash count, 5- and -5 fail the empty check, 6-3 fails
				// the order check and 0-4 fails the lower bound. It sets the error text itself, so
				// callers only return false.
				int Count = rangeText.Split('-').Count();
				if (Count > 2)
				{
					txtErrorMsg.Visibility = Visibility.Visible;
					txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
					return false;
				}
				// Callers pass only text containing a dash, and ranges with more than one dash
				// have already returned, so index 1 always exists here.
				string startPage = rangeText.Split('-')[0];
				string endPage = rangeText.Split('-')[1];
				if (string.IsNullOrEmpty(startPage) || string.IsNullOrEmpty(endPage))
				{
					txtErrorMsg.Visibility = Visibility.Visible;
					txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
					return false;
				}
				if (!string.IsNullOrEmpty(startPage) && !string.IsNullOrEmpty(endPage))
				{
					if (Convert.ToInt32(startPage) > Convert.ToInt32(endPage))
					{
						txtErrorMsg.Visibility = Visibility.Visible;
						txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
						return false;
					}
					if (Convert.ToInt32(startPage) <= 0 || Convert.ToInt32(endPage) <= 0)
					{
						txtErrorMsg.Visibility = Visibility.Visible;
						txtErrorMsg.Text = cResourceManager.GetString("IDS_INVAILD_RANGE");
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				// Non-numeric parts such as a-3 throw in Convert.ToInt32 and are reported with the
				// enter-value message instead of the range message.
				cGlobalSettings.cLogger_0.method_16("frmCustomPageRangeSettings:: IsValidString: ", ex, true);
				txtErrorMsg.Visibility = Visibility.Visible;
				txtErrorMsg.Text = cResourceManager.GetString("IDS_ENTER_VALUE");
				return false;
			}
			return true;
		}
		#endregion
		/// <summary>
		/// dispaly the infomrion
		/// for valid input
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImgInfo_MouseEnter(object sender, MouseEventArgs e)
		{
			// Hovering the info image shows the example button, and leaving the image collapses
			// the button again.
			btnInfo.Visibility = Visibility.Visible;
		}
		/// <summary>
		/// Hide the image information on page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ImgInfo_MouseLeave(object sender, MouseEventArgs e)
		{
			btnInfo.Visibility = Visibility.Collapsed;
		}

		#region Preview Edit
		/// <summary>
		/// Watermark for text based page
		/// </summary>
		/// <param name="pdfLoadedPage"></param>
		/// <param name="watermarkData"></param>
		private void ApplyTextWatermark(PdfLoadedPage pdfLoadedPage, WatermarkData watermarkData)
		{
			// Draws one copy of the watermark text on a page-sized PdfWatermarkAnnotation and adds
			// it to the page. The font is Helvetica at the size and style stored in WatermarkData.
			// The measured text width and height drive the offsets in the position switch, so the
			// text lands at the chosen corner, edge or centre.
			SizeF pageSize = pdfLoadedPage.Size;
			RectangleF cropSize = pdfLoadedPage.CropBox;

			PdfWatermarkAnnotation textWebLinkAnnotation = new PdfWatermarkAnnotation(new RectangleF(0, 0, pageSize.Width, pageSize.Height));

			PdfFont pdfFont = new PdfStandardFont(PdfFontFamily.Helvetica,
				watermarkData.GetFontSize(), watermarkData.GetFontStyle());

			// MeasureString gives the unrotated box of the text in points. For example, a 200 by
			// 30 box at position 8 with no rotation on a 612 by 792 page puts the text origin at
			// (412, 762), so its lower-right corner touches the page corner.
			SizeF sizef = pdfFont.MeasureString(watermarkData.GetText());

			float width = (float)(sizef.Width);

			float height = (float)(sizef.Height);

			// WatermarkData keeps a WPF colour. Its channels are copied into a System.Drawing
			// colour, which converts implicitly to the PdfColor used by the brush.
			PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
			PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);


			// The translations show how cases 0 to 8 follow the position grid: 0 to 2 along the
			// top (left, centre, right), 3 to 5 the middle row, and 6 to 8 the bottom row. Any
			// other value falls to default, which draws exactly like case 4. Each case saves the
			// graphics state, sets opacity, translates, rotates, draws and restores, so
			// transparency and transforms do not carry over into later drawing.
			switch (watermarkData.GetPosition())
			{
				case 0:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Translate comes before rotate, so the text turns around the translated
						// origin. The offsets assume that at 90° the turned text extends left of
						// the origin by its height, hence the shift right by height. At -90° it
						// extends above the origin by its width, hence the shift down by width.
						if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == 45)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, 0);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -45)
								{
									// At -45° the downward shift is the text width less a quarter
									// of it and 10 more points; for a 200-point-wide string that
									// is 200 - (50 + 10) = 140.
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, width - ((width / 4) + 10));
								}
								else
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, 0);
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

						// The layout rectangle starts at the translated origin and is page-sized,
						// so the string's top-left sits at that origin.
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();

						break;
					}
				case 1:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Top centre. Unrotated text is centred horizontally, for example at (612
						// - 200) / 2 = 206 on a 612-point page. At 90° the origin moves to the
						// page's horizontal middle before the turn.
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, 0);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								// At 45° the origin sits a quarter of the text width left of the
								// page middle; for 200-point text on a 612-point page that is 306
								// - 50 = 256.
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - width / 4, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2), width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										// This is a compound offset. With width 200, height 30 and
										// page width 612: x = (582 / 2) - 50 - 30 - 10 = 201 and y
										// = 200 - 60 = 140.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(((pageSize.Width - height) / 2) - (width / 4) - (height) - 10, width - ((width / 4) + 10));
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (width / 2), 0);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 2:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Top right. Unrotated text starts at page width minus text width, so its
						// right end meets the edge; 612 - 200 = 412 in the running example.
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, 0);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height, width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -45)
								{
									// For 200 by 30 text on a 612-point page: x = 582 - 200 + 50 =
									// 432 and y = 200 - 50 = 150.
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - height) - width + width / 4, width - width / 4);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == 45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - width) + width / 4, 0);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width, 0);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 3:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Middle left. Unrotated text is centred vertically at (pageHeight -
						// textHeight) / 2, for example (792 - 30) / 2 = 381. The 90° and -90°
						// forms centre the text's length instead, since the length runs vertically
						// after the turn.
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, (pageSize.Height - width) / 2);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, ((pageSize.Height - width) / 2) + width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, ((pageSize.Height - width) / 2) + width - width / 4);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == 45)
									{
										// For 200 by 30 text on a 792-point page, y = 396 - 50 -
										// 60 + 10 = 296, with x shifted right by the text height
										// as in the 90° form.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, pageSize.Height / 2 - width / 4 - 2 * height + 10);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, (pageSize.Height - height) / 2);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 4:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Page centre. The origin moves to the middle, the rotation pivots there,
						// and the draw rectangle starts at minus half the text size, so the text's
						// own centre sits on the pivot at every angle. A 200 by 30 string on a 612
						// by 792 page gets origin (306, 396) and draw point (-100, -15).
						textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(-(width / 2), -(height / 2), pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 5:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());

						// Middle right. The origin is placed at the right edge minus half the text
						// width and the text is drawn centred on it: 612 - 100 = 512, so the
						// unrotated text spans 412 to 612.
						if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height, pageSize.Height / 2);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height - (width / 4) - 10, pageSize.Height / 2);
							}
							else
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - (width / 2), pageSize.Height / 2);
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(-(width / 2), -(height / 2), pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 6:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Bottom left. Unrotated text starts at pageHeight - textHeight, for
						// example 792 - 30 = 762. The 90° and -90° forms are offset so the turned
						// text ends at the bottom edge.
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, pageSize.Height - width);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								// For 200-point text on a 792-point page, y = 792 - 200 + 50 - 20
								// = 622; the shift right by the height matches the 90° form.
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, pageSize.Height - width + (width / 4) - 20);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										// At -45° the origin is lifted only 20 points above the
										// bottom edge.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - 20);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - height);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 7:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Bottom centre. Unrotated text is centred horizontally on the bottom
						// line, for example ((612 - 200) / 2, 762) = (206, 762).
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - width);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								// For 200-point text on a 612 by 792 page: x = 306 - 50 = 256 and
								// y = 622.
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (width / 4), pageSize.Height - width + (width / 4) - 20);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - height) / 2, pageSize.Height);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (width / 4) - height, pageSize.Height - 20);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - width) / 2, pageSize.Height - height);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 8:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// Bottom right. This case combines the right-edge offsets of case 2 with
						// the bottom-edge offsets of case 6.
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - width);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width + height, pageSize.Height - width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height, pageSize.Height);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										// For 200-point text on a 612 by 792 page: x = 612 - 100 -
										// 50 - 20 = 442 and y = 772.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - (width / 2) - (width / 4) - 20, pageSize.Height - 20);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width, pageSize.Height - height);
									}
								}

							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				default:
					{
						// Positions outside 0 to 8 are drawn exactly as in case 4, centred on the
						// page.
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(-(width / 2), -(height / 2), pageSize.Width, pageSize.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
			}
			// The annotation is added to the page as it is; nothing in this method flattens it.
			pdfLoadedPage.Annotations.Add(textWebLinkAnnotation);
		}
		/// <summary>
		/// Text Watermark for Tile format 
		/// </summary>
		/// <param name="pdfPage"></param>
		/// <param name="watermarkData"></param>
		private void ApplyTextTileWatermark(PdfPageBase pdfPage, WatermarkData watermarkData)
		{
			// Fills the page with a repeating pattern of the text. One copy is drawn, rotated and
			// centred, into a small tiling-brush cell. The cell is painted across a page-sized
			// template, and the template becomes the appearance of a page-sized watermark
			// annotation. Text is measured and drawn at a fixed 12 points here, whatever size the
			// combo shows.
			PdfTemplate pdfTemplate = new PdfTemplate(pdfPage.Size);


			PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
			PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);

			PdfFont pdfFont = new PdfStandardFont(PdfFontFamily.Helvetica,
												 12, watermarkData.GetFontStyle());

			SizeF sizef = pdfFont.MeasureString(watermarkData.GetText());

			PdfTilingBrush pdfTilingBrush = null;

			// The cell size depends on the angle so the rotated text fits. At 0° it is the text
			// box plus 10; at ±90° width and height swap; at ±45° it is a square of text width
			// plus 20. A string measuring 80.4 by 13.9 gives a 90 by 23 cell at 0° after the int
			// casts, and a 100 by 100 cell at ±45°. The rotation buttons set only these five
			// angles.
			if (watermarkData.GetRotationAngle() == 0)
			{
				pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(sizef.Width + 10), (int)(sizef.Height + 10)));
			}
			else
			{
				if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
				{
					pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(sizef.Height + 10), (int)(sizef.Width + 10)));
				}
				else
				{
					if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
					{
						pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, ((int)sizef.Width + 20), ((int)sizef.Width + 20)));
					}
				}
			}
			// Save and Restore bracket the cell drawing. Opacity is set inside the cell, so every
			// repeated copy carries it.
			pdfTilingBrush.Graphics.Save();
			pdfTilingBrush.Graphics.SetTransparency(watermarkData.GetOpacity());
			// Moving the origin to the cell centre and drawing at minus half the text size keeps
			// the rotated text in the middle of each tile. The padding added to the cell size sets
			// the gap between copies.
			pdfTilingBrush.Graphics.TranslateTransform(pdfTilingBrush.Size.Width / 2, pdfTilingBrush.Size.Height / 2);
			pdfTilingBrush.Graphics.RotateTransform(watermarkData.GetRotationAngle());
			pdfTilingBrush.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new System.Drawing.PointF(-sizef.Width / 2, -sizef.Height / 2));
			pdfTilingBrush.Graphics.Restore();

			// Filling a page-sized rectangle with the tiling brush repeats the cell over the whole
			// template.
			pdfTemplate.Graphics.DrawRectangle(pdfTilingBrush, 0, 0, pdfPage.Size.Width, pdfPage.Size.Height);
			// The annotation matches the template's size, and the template is drawn at its origin,
			// so the pattern covers the page.
			PdfWatermarkAnnotation textWebLinkAnnotation1 = new PdfWatermarkAnnotation(new RectangleF(0, 0, pdfTemplate.Width, pdfTemplate.Height));
			textWebLinkAnnotation1.Appearance.Normal.Graphics.DrawPdfTemplate(pdfTemplate, new System.Drawing.PointF());
			pdfPage.Annotations.Add(textWebLinkAnnotation1);
		}
		/// <summary>
		/// Image Watermark for image based preview
		/// </summary>
		/// <param name="pdfPage"></param>
		/// <param name="watermarkData"></param>
		private void ApplyImageWatermark(PdfPageBase pdfPage, WatermarkData watermarkData)
		{
			// Image counterpart of ApplyTextWatermark. It uses the same position switch and
			// offsets, with the scaled image size in place of the measured text box. The scale
			// percentage becomes a ratio: a 400 by 300 image at 50 becomes 200 by 150.
			SizeF pageSize = pdfPage.Size;

			// PdfBitmap reads the file chosen in btnBrowse_Click; an unreadable path throws here,
			// and the exception reaches the caller's catch.
			PdfBitmap pdfBitmap = new PdfBitmap(watermarkData.GetImagePath());
			float scaleRatio = watermarkData.GetImageScale() / 100f;

			RectangleF imageRectangle = new RectangleF(0, 0, pdfBitmap.PhysicalDimension.Width * scaleRatio, pdfBitmap.PhysicalDimension.Height * scaleRatio);

			PdfWatermarkAnnotation textWebLinkAnnotation = new PdfWatermarkAnnotation(new RectangleF(0, 0, pageSize.Width, pageSize.Height));


			PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
			PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);


			// Cases map to the same grid as in the text version. For a 200 by 150 image on a 612
			// by 792 page, case 8 at 0° puts the image at (412, 642).
			switch (watermarkData.GetPosition())
			{

				case 0:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						// At the turned angles, the offsets use the image height and width the
						// same way the text version uses the text height and width.
						if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == 45)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, 0);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, imageRectangle.Width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -45)
								{
									// With a 200-wide scaled image: 200 - (50 + 10) = 140.
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, imageRectangle.Width - ((imageRectangle.Width / 4) + 10));
								}
								else
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, 0);
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 1:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());

						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, 0);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - imageRectangle.Width / 4, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2), imageRectangle.Width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(((pageSize.Width - imageRectangle.Height) / 2) - (imageRectangle.Width / 4) - (imageRectangle.Height) - 10, imageRectangle.Width - ((imageRectangle.Width / 4) + 10));
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (imageRectangle.Width / 2), 0);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();

						break;
					}
				case 2:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, 0);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height, imageRectangle.Width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Height) - imageRectangle.Width + imageRectangle.Width / 4, imageRectangle.Width - imageRectangle.Width / 4);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == 45)
									{
										// 612 - 200 + 50 = 462 for a 200-wide image on a 612-point
										// page.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Width) + imageRectangle.Width / 4, 0);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width, 0);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 3:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, (pageSize.Height - imageRectangle.Width) / 2);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, ((pageSize.Height - imageRectangle.Width) / 2) + imageRectangle.Width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, ((pageSize.Height - imageRectangle.Width) / 2) + imageRectangle.Width - imageRectangle.Width / 4);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == 45)
									{
										// For a 200 by 150 image on a 792-point page: y = 396 - 50
										// - 300 + 10 = 56.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, pageSize.Height / 2 - imageRectangle.Width / 4 - 2 * imageRectangle.Height + 10);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, (pageSize.Height - imageRectangle.Height) / 2);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 4:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						// The image rectangle starts at minus half its size around the page-centre
						// pivot; a 200 by 150 image gets (-100, -75) at origin (306, 396).
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(-(imageRectangle.Width / 2), -(imageRectangle.Height / 2), imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 5:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height, pageSize.Height / 2);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height - (imageRectangle.Width / 4) - 10, pageSize.Height / 2);
							}
							else
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width / 2, pageSize.Height / 2);
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(-(imageRectangle.Width / 2), -(imageRectangle.Width / 2), imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 6:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, pageSize.Height - imageRectangle.Width);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								// For a 200 by 150 image on a 792-point page: y = 792 - 200 - 37.5
								// = 554.5.
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, pageSize.Height - imageRectangle.Width - imageRectangle.Height / 4);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - imageRectangle.Width / 2);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - imageRectangle.Height);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 7:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - imageRectangle.Width);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (imageRectangle.Width / 4), pageSize.Height - imageRectangle.Width - imageRectangle.Height / 4);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Height) / 2, pageSize.Height);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										// For a 200-wide image on a 612 by 792 page: x = 306 - 100
										// = 206 and y = 792 - 100 = 692.
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (imageRectangle.Width / 2), pageSize.Height - imageRectangle.Width / 2);
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Width) / 2, pageSize.Height - imageRectangle.Height);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				case 8:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						if (watermarkData.GetRotationAngle() == 90)
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - imageRectangle.Width);
						}
						else
						{
							if (watermarkData.GetRotationAngle() == 45)
							{
								// For a 200 by 150 image on a 612 by 792 page: x = 612 - 200 + 50
								// = 462 and y = 554.5.
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width + imageRectangle.Width / 4, pageSize.Height - imageRectangle.Width - imageRectangle.Height / 4);
							}
							else
							{

								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height, pageSize.Height);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width - imageRectangle.Height / 4, pageSize.Height - imageRectangle.Width / 2);
									}
									else

									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width, pageSize.Height - imageRectangle.Height);
									}
								}
							}
						}
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
				default:
					{
						textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
						textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
						textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
						textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
						textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(-(imageRectangle.Width / 2), -(imageRectangle.Height / 2), imageRectangle.Width, imageRectangle.Height));
						textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
						break;
					}
			}
			// The image watermark is attached as an annotation to this page only; each call adds
			// one annotation.
			pdfPage.Annotations.Add(textWebLinkAnnotation);
		}
		/// <summary>
		/// Image Watermark for Tile format
		/// </summary>
		/// <param name="pdfPage"></param>
		/// <param name="watermarkData"></param>
		private void ApplyImageTileWatermark(PdfPageBase pdfPage, WatermarkData watermarkData)
		{
			// Tiles the image the way ApplyTextTileWatermark tiles text. The ratio is fixed at 1,
			// so tiles use the image's physical size, and the scaling combo (disabled in tile
			// mode) has no effect here.
			PdfTemplate pdfTemplate = new PdfTemplate(pdfPage.Size);
			PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
			PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);
			PdfTilingBrush pdfTilingBrush = null;

			PdfBitmap pdfBitmap = new PdfBitmap(watermarkData.GetImagePath());
			float scaleRatio = 1f;
			RectangleF imageRectangle = new RectangleF(0, 0, pdfBitmap.PhysicalDimension.Width * scaleRatio, pdfBitmap.PhysicalDimension.Height * scaleRatio);

			// Cell sizes follow the text tile rules: a 100 by 60 image gives a 110 by 70 cell at
			// 0°, 70 by 110 at ±90° and 120 by 120 at ±45°.
			if (watermarkData.GetRotationAngle() == 0)
			{
				pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(imageRectangle.Width + 10), (int)(imageRectangle.Height + 10)));
			}
			else
			{
				if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
				{
					pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(imageRectangle.Height + 10), (int)(imageRectangle.Width + 10)));
				}
				else
				{
					if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
					{
						pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, ((int)imageRectangle.Width + 20), ((int)imageRectangle.Width + 20)));
					}
				}
			}
			pdfTilingBrush.Graphics.Save();
			pdfTilingBrush.Graphics.SetTransparency(watermarkData.GetOpacity());
			pdfTilingBrush.Graphics.TranslateTransform(pdfTilingBrush.Size.Width / 2, pdfTilingBrush.Size.Height / 2);
			pdfTilingBrush.Graphics.RotateTransform(watermarkData.GetRotationAngle());
			pdfTilingBrush.Graphics.DrawImage(pdfBitmap, new System.Drawing.PointF(-(imageRectangle.Width / 2), -(imageRectangle.Height / 2)));
			pdfTilingBrush.Graphics.Restore();
			pdfTemplate.Graphics.DrawRectangle(pdfTilingBrush, 0, 0, pdfPage.Size.Width, pdfPage.Size.Height);
			PdfWatermarkAnnotation textWebLinkAnnotation1 = new PdfWatermarkAnnotation(new RectangleF(0, 0, pdfTemplate.Width, pdfTemplate.Height));
			textWebLinkAnnotation1.Appearance.Normal.Graphics.DrawPdfTemplate(pdfTemplate, new System.Drawing.PointF());
			pdfPage.Annotations.Add(textWebLinkAnnotation1);

		}
		#endregion

		#region Button Click Event

		/// <summary>
		/// Each position button stores its ePosition value three ways and then refreshes the
		/// preview: in positionValue, in SelectedPositionOnButton for the view, and in
		/// WatermarkData for drawing. The enum's integer value is the case number in the drawing
		/// switches.
		/// </summary>
		private void btnTopLeft_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Top_Left;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		private void btnTopMiddle_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Top_Center;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		private void btnTopRight_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Top_Right;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}


		private void btnMidLeft_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Middle_Left;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		private void btnMidMiddle_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Middle_Center;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}
		private void btnMidRight_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Middle_Right;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		private void btnbottomLeft_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Bottom_Left;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		private void btnBottomMiddle_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Bottom_Center;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		private void btnBottomRight_Click(object sender, RoutedEventArgs e)
		{
			positionValue = ePosition.Bottom_Right;
			SelectedPositionOnButton = (int)positionValue;

			_watermarkData.SetPosition((int)positionValue);
			setWatermatkPreview();
		}

		/// <summary>
		/// Clicking the colour swatch toggles the picker. When it is collapsed, the popup opens and
		/// the picker expands; when it is expanded, both are closed and hidden. Exceptions are
		/// swallowed without logging.
		/// </summary>
		private void bd_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (!SynCpHighlight.IsExpanded)
				{
					colorPickerPopup.IsOpen = true;
					SynCpHighlight.IsExpanded = true;
					SynCpHighlight.Visibility = Visibility.Visible;
				}
				else
				{
					colorPickerPopup.IsOpen = false;
					SynCpHighlight.IsExpanded = false;
					SynCpHighlight.Visibility = Visibility.Hidden;
				}
			}
			catch (Exception) { }
		}
		private void SynCpHighlight_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// Nothing happens while App.object_0 is null. Otherwise each colour change flips
				// the picker's expanded state, repaints the swatch and stores the colour before
				// redrawing the preview.
				if (App.object_0 != null)
				{
					if (SynCpHighlight.IsExpanded)
					{

						SynCpHighlight.IsExpanded = false;
						SynCpHighlight.Visibility = Visibility.Hidden;

					}
					else
					{
						SynCpHighlight.IsExpanded = true;
						SynCpHighlight.Visibility = Visibility.Visible;

					}

					// The same ARGB channels feed the swatch brush and the watermark colour, so
					// the picker's alpha also reaches the PDF colour.
					SolidColorBrush brush = new SolidColorBrush(Color.FromArgb(SynCpHighlight.Color.A, SynCpHighlight.Color.R, SynCpHighlight.Color.G, SynCpHighlight.Color.B));
					bdColor.Background = brush;

					_watermarkData.SetTextColor(Color.FromArgb(SynCpHighlight.Color.A, SynCpHighlight.Color.R, SynCpHighlight.Color.G, SynCpHighlight.Color.B));
					setWatermatkPreview();
				}
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWatermark:: SynCpHighlight_ColorChanged: ", Exp, true);
			}
		}

		/// <summary>
		/// Central refresh used by most controls. It checks that there is text or an image path,
		/// shows the wait dialog, draws on the current preview page through one of four preview
		/// methods chosen by text or image mode and the tile flag, then closes the dialog.
		/// Everything runs on the UI thread, so the dialog stays up for the whole redraw.
		/// </summary>
		private void setWatermatkPreview()
		{
			try
			{
				bool isText = this.rdoText.IsChecked.Value;
				if (isText && string.IsNullOrEmpty(txtPrefix.Text))
				{
					return;
				}
				if (!isText && string.IsNullOrEmpty(txtFilePath.Text))
				{
					return;
				}
				if (((MainWindow)App.object_0).frmWait_0 != null)
					((MainWindow)App.object_0).frmWait_0 = null;
				((MainWindow)App.object_0).frmWait_0 = new frmWait(cResourceManager.GetString("IDS_WAIT"), null);
				((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0, false);
				if (!isText)
				{
					if (!_watermarkData.GetCheckTileMode())
						SetWatermarkImagePreview(_watermarkData);
					else
						ImageTilePreviewProcess(_watermarkData);
				}
				else
				{
					if (_watermarkData.GetCheckTileMode())
						TextTilePreviewProcess(_watermarkData);
					else
						SetWatermarkTextPreview(_watermarkData);
				}
				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWatermark:: setWatermatkPreview:", Exp, true);
				((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
			}
		}

		//preview changes
		private void btnMinus90_Click(object sender, RoutedEventArgs e)
		{
			// The button index and the angle differ: this button is index 4 for -90°. The drawing
			// code compares only the angle, and these handlers together with the initial 0 are the
			// only places that set it, so it is always 0, ±45 or ±90.
			SelectedRotationPositionOnButton = 4;
			_watermarkData.SetRotationAngle(-90);
			setWatermatkPreview();
		}

		private void btnMinus45_Click(object sender, RoutedEventArgs e)
		{
			SelectedRotationPositionOnButton = 3;
			_watermarkData.SetRotationAngle(-45);
			setWatermatkPreview();
		}

		private void btnZero_Click(object sender, RoutedEventArgs e)
		{
			SelectedRotationPositionOnButton = 0;
			_watermarkData.SetRotationAngle(0);
			setWatermatkPreview();
		}

		private void btnPlus45_Click(object sender, RoutedEventArgs e)
		{
			SelectedRotationPositionOnButton = 1;
			_watermarkData.SetRotationAngle(45);
			setWatermatkPreview();
		}

		private void btnPlus90_Click(object sender, RoutedEventArgs e)
		{
			SelectedRotationPositionOnButton = 2;
			_watermarkData.SetRotationAngle(90);
			setWatermatkPreview();
		}

		/// <summary>
		/// Bold and italic each replace the stored style rather than adding to it, so the last
		/// button pressed decides; the index marks italic as 1 and bold as 0.
		/// </summary>
		private void btnItalic_Click(object sender, RoutedEventArgs e)
		{
			SelectedFontWeightPropertyOnButton = 1;
			_watermarkData.SetFontStyle(PdfFontStyle.Italic); // Value=2
			setWatermatkPreview();
		}

		private void btnBold_Click(object sender, RoutedEventArgs e)
		{
			SelectedFontWeightPropertyOnButton = 0;
			_watermarkData.SetFontStyle(PdfFontStyle.Bold); // Value=1
			setWatermatkPreview();
		}

		/// <summary>
		/// Tile mode locks the font size and image scaling, because the tile methods use a fixed
		/// 12-point font and the image's natural size. When the change of SelectedIndex actually
		/// changes the item, it raises fntSize_SelectionChanged, which stores the new size and
		/// redraws. This handler itself only sets the flag and the enabled states.
		/// </summary>
		private void chkTile_Click(object sender, RoutedEventArgs e)
		{
			if (chkTile.IsChecked == true)
			{
				_watermarkData.SetCheckTileMode(true);
				fntSize.IsEnabled = false;
				fntSize.SelectedIndex = 0;
				cbScaling.IsEnabled = false;
			}
			else
			{
				_watermarkData.SetCheckTileMode(false);
				fntSize.IsEnabled = true;
				fntSize.SelectedIndex = 6;
				cbScaling.IsEnabled = true;
			}
		}

		private void btnBrowse_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Picks the image file for image mode. Cancelling disables Add and keeps the
				// previous path in WatermarkData. Choosing a file stores it, shows it, enables Add
				// and redraws the preview.
				var filePath = string.Empty;
				bool? boolValue = false;

				var openFileDialog = new OpenFileDialog();
				openFileDialog.Filter = "Image Files|*.jpg;*.jpeg;*.png;*.gif;*.tiff;*.bmp;";
				openFileDialog.Title = "Select a file";
				boolValue = openFileDialog.ShowDialog();
				if (boolValue != true)
				{
					btnOK.IsEnabled = false;
					return;
				}
				else
					filePath = openFileDialog.FileName;


				_watermarkData.SetImagePath(filePath);
				txtFilePath.Text = filePath;
				btnOK.IsEnabled = true;
				setWatermatkPreview();
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: BtnBrowse_Click: ", Exp, true);
			}
		}

		private void rdoText_Click(object sender, RoutedEventArgs e)
		{
			// Switching to text shows the font and text panels and hides the path and scaling
			// panels. Clearing the text leaves Add disabled until something is typed, through
			// txtPrefix_TextChanged.
			gdFilePath.Visibility = Visibility.Collapsed;
			gdScaling.Visibility = Visibility.Collapsed;
			gdFont.Visibility = Visibility.Visible;
			gdText.Visibility = Visibility.Visible;
			txtPrefix.Text = string.Empty;
			btnOK.IsEnabled = false;
		}

		private void rdoImage_Click(object sender, RoutedEventArgs e)
		{
			// Switching to image mode clears the path box, so a file must be browsed before Add is
			// enabled again. WatermarkData keeps its old image path until then.
			gdFilePath.Visibility = Visibility.Visible;
			gdScaling.Visibility = Visibility.Visible;
			gdFont.Visibility = Visibility.Collapsed;
			gdText.Visibility = Visibility.Collapsed;
			txtFilePath.Text = string.Empty;
			btnOK.IsEnabled = false;
		}

		private void cbScaling_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// Item text such as 75% is split at the percent sign and parsed, giving a scale of
				// 75f, which ApplyImageWatermark divides by 100. The null checks cover calls
				// raised while the window is still being built, before _watermarkData exists.
				if (cbScaling != null && _watermarkData != null)
				{
					ComboBoxItem selectedItem = (ComboBoxItem)cbScaling.SelectedValue;
					if (selectedItem != null && selectedItem.Content != null)
					{
						var scalingText = selectedItem.Content.ToString().Split('%')[0];
						_watermarkData.SetImageScale((float)(Convert.ToDouble(scalingText)));
						setWatermatkPreview();
					}
				}
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: CbScaling_SelectionChanged: ", Exp, true);
			}
		}

		private void txtPrefix_TextChanged(object sender, TextChangedEventArgs e)
		{
			try
			{
				// Only the Add button state follows the typed text. The preview picks up new text
				// at the next redraw, because the text preview methods read the box themselves.
				if (string.IsNullOrEmpty(txtPrefix.Text))
					btnOK.IsEnabled = false;
				else
					btnOK.IsEnabled = true;
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: TxtPrefix_TextChanged: ", Exp, true);
			}
		}

		private void previewDocview_CurrentPageChanged(object sender, EventArgs e)
		{
			try
			{
				// CurrentPageIndex is 1-based. page_Index keeps it so the page can be restored
				// after preview reloads.
				this.lblCurrentPage.Text = Convert.ToString(previewDocview.CurrentPageIndex);
				page_Index = previewDocview.CurrentPageIndex;
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: PreviewDocview_CurrentPageChanged: ", Exp, true);
			}
		}

		private void previewDocview_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			try
			{
				// Turns wheel movement into page steps, where a Delta of 0 or less means scrolling
				// down. GoToPageAtIndex is zero-based while CurrentPageIndex is 1-based, so
				// passing the current number moves one page forward and number - 2 moves one page
				// back. On page 3, scrolling down goes to index 3 (page 4) and scrolling up to
				// index 1 (page 2).
				int number = (sender as PdfDocumentView).CurrentPageIndex;
				string txt = number.ToString();

				if (e.Delta <= 0)
				{
					if (Convert.ToInt32(txt) < (sender as PdfDocumentView).PageCount)
						(sender as PdfDocumentView).GoToPageAtIndex(Convert.ToInt32(txt));
				}
				else if (Convert.ToInt32(txt) > 1)
					(sender as PdfDocumentView).GoToPageAtIndex(Convert.ToInt32(txt) - 2);

			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: PreviewDocview_PreviewMouseWheel: ", Exp, true);
			}
		}

		private void btnPrevious_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				btnPrevious.IsEnabled = true;

				// Steps back one page and updates the arrow buttons: Next is re-enabled and
				// Previous is disabled on page 1. The preview is redrawn afterwards because the
				// preview methods draw only on the current page.
				ucSingleThumbNailView old = cGlobalSettings.smethod_126();
				if (old != null)
				{
					previewDocview.GoToPreviousPage();
					btnNext.IsEnabled = true;
					if (previewDocview.CurrentPageIndex <= 1)
						btnPrevious.IsEnabled = false;
				}
				setWatermatkPreview();
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: BtnPrevious_Click: ", Exp, true);
			}
		}

		private void btnNext_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				btnNext.IsEnabled = true;
				// Mirror of btnPrevious_Click: Next is disabled once the current page number
				// reaches PageCount, and the preview is redrawn for the new page.
				ucSingleThumbNailView old = cGlobalSettings.smethod_126();
				if (old != null)
				{
					previewDocview.GoToNextPage();
					btnPrevious.IsEnabled = true;

					if (previewDocview.PageCount <= previewDocview.CurrentPageIndex)
						btnNext.IsEnabled = false;
				}
				setWatermatkPreview();
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: BtnNext_Click: ", Exp, true);
			}
		}


		#region Code for Text Watermark
		/// <summary>
		/// Text watermark preview on the current page
		/// </summary>
		/// <param name="watermarkData"></param>
		private void SetWatermarkTextPreview(WatermarkData watermarkData)
		{
			try
			{
				// Redraws the text watermark on the preview. Watermark annotations from earlier
				// previews are removed from the viewer's document, and a new one is drawn on the
				// current page with the same geometry as ApplyTextWatermark. The document then
				// passes through a memory stream into a fresh viewer load, which makes the change
				// visible.
				PdfLoadedDocument loadedDocument = previewDocview.LoadedDocument;
				for (int i = 0; i < loadedDocument.Pages.Count; i++)
				{
					PdfLoadedPage pdfLoadedPage = loadedDocument.Pages[i] as PdfLoadedPage;

					PdfLoadedAnnotationCollection annotationCollection = pdfLoadedPage.Annotations;

					for (int j = 0; j < annotationCollection.Count; j++)
					{
						PdfLoadedAnnotation pdfLoadedAnnotation = pdfLoadedPage.Annotations[j] as PdfLoadedAnnotation;

						// The removal is marshalled through the main window's Dispatcher.Invoke,
						// so it runs on that window's UI thread.
						if (pdfLoadedAnnotation != null && pdfLoadedAnnotation is PdfLoadedWatermarkAnnotation)
						{
							((System.Windows.Threading.DispatcherObject)App.object_0).Dispatcher.Invoke(new Action(() => { annotationCollection.RemoveAt(j); }));
						}
					}

				}

				// CurrentPageIndex is 1-based, hence the minus one; only this page gets the new
				// watermark.
				PdfPageBase pdfPage = loadedDocument.Pages[previewDocview.CurrentPageIndex - 1];
				SizeF pageSize = pdfPage.Size;

				PdfWatermarkAnnotation textWebLinkAnnotation = new PdfWatermarkAnnotation(new RectangleF(0, 0, pageSize.Width, pageSize.Height));
				// The text is re-read from the box here, so a redraw started by any control picks
				// up what was typed.
				watermarkData.SetText(txtPrefix.Text); //get latest value;
				PdfFont pdfFont = new PdfStandardFont(PdfFontFamily.Helvetica,
					watermarkData.GetFontSize(), watermarkData.GetFontStyle());

				SizeF sizef = pdfFont.MeasureString(watermarkData.GetText());

				float width = (float)(sizef.Width);

				float height = (float)(sizef.Height);

				PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
				PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);


				// The case bodies below repeat ApplyTextWatermark's cases one for one. A placement
				// change in one must also be made in the other, or the preview and the saved file
				// will differ.
				switch (watermarkData.GetPosition())
				{
					case 0:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == 45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, width - ((width / 4) + 10));
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, 0);
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();

							break;
						}
					case 1:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - width / 4, 0);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2), width);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(((pageSize.Width - height) / 2) - (width / 4) - (height) - 10, width - ((width / 4) + 10));
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (width / 2), 0);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 2:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height, width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - height) - width + width / 4, width - width / 4);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == 45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - width) + width / 4, 0);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width, 0);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 3:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, (pageSize.Height - width) / 2);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, (pageSize.Height - width) / 2 + width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, (pageSize.Height - width) / 2 + width - width / 4);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == 45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, pageSize.Height / 2 - width / 4 - 2 * height + 10);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, (pageSize.Height - height) / 2);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 4:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(-(width / 2), -(height / 2), pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 5:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());

							if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height, pageSize.Height / 2);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height - (width / 4) - 10, pageSize.Height / 2);
								}
								else
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width / 2, pageSize.Height / 2);
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(-(width / 2), -(height / 2), pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 6:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, pageSize.Height - width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(height, pageSize.Height - width + (width / 4) - 20);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - 20);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - height);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 7:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (width / 4), pageSize.Height - width + (width / 4) - 20);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - height) / 2, pageSize.Height);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (width / 4) - height, pageSize.Height - 20);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - width) / 2, pageSize.Height - height);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 8:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width + height, pageSize.Height - width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - height, pageSize.Height);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - (width / 2) - (width / 4) - 20, pageSize.Height - 20);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - width, pageSize.Height - height);
										}
									}

								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(0, 0, pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					// As in ApplyTextWatermark, an unknown position is drawn centred.
					default:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new RectangleF(-(width / 2), -(height / 2), pageSize.Width, pageSize.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}

				}
				pdfPage.Annotations.Add(textWebLinkAnnotation);
				// Saving to a stream and loading it again is how the viewer is made to show the
				// changed document. Unload releases the document currently shown, and the reload
				// goes through LoadFlattenedDocument.
				MemoryStream outputStream = new MemoryStream();
				loadedDocument.Save(outputStream);
				if (((FrameworkElement)previewDocview).IsLoaded)
					previewDocview.Unload();
				PdfLoadedDocument pd = LoadFlattenedDocument(outputStream);
				previewDocview.Load(pd);
				// After the reload, the viewer returns to the page it showed before, using the
				// stored 1-based page_Index minus one for the zero-based call.
				previewDocview.GoToPageAtIndex(page_Index - 1);
				outputStream = null;
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: SetWatermarkTextPreview: ", Exp, true);
			}
		}

		/// <summary>
		/// Image watermark preview on the current page
		/// </summary>
		/// <param name="watermarkData"></param>
		private void SetWatermarkImagePreview(WatermarkData watermarkData)
		{
			try
			{
				// Follows the same refresh cycle as SetWatermarkTextPreview, but draws the scaled
				// image using ApplyImageWatermark's switch. The two switches must stay in step for
				// the preview to match the output.
				PdfLoadedDocument loadedDocument = previewDocview.LoadedDocument;
				for (int i = 0; i < loadedDocument.Pages.Count; i++)
				{
					PdfLoadedPage pdfLoadedPage = loadedDocument.Pages[i] as PdfLoadedPage;

					PdfLoadedAnnotationCollection annotationCollection = pdfLoadedPage.Annotations;

					for (int j = 0; j < annotationCollection.Count; j++)
					{
						PdfLoadedAnnotation pdfLoadedAnnotation = pdfLoadedPage.Annotations[j] as PdfLoadedAnnotation;

						if (pdfLoadedAnnotation != null && pdfLoadedAnnotation is PdfLoadedWatermarkAnnotation)
						{
							((System.Windows.Threading.DispatcherObject)App.object_0).Dispatcher.Invoke(new Action(() => { annotationCollection.RemoveAt(j); }));
						}
					}
				}

				PdfPageBase pdfPage = loadedDocument.Pages[previewDocview.CurrentPageIndex - 1];
				SizeF pageSize = pdfPage.Size;

				// The image is read from disk again on every redraw and scaled by the current
				// percentage.
				PdfBitmap pdfBitmap = new PdfBitmap(watermarkData.GetImagePath());
				float scaleRatio = watermarkData.GetImageScale() / 100f;
				RectangleF imageRectangle = new RectangleF(0, 0, pdfBitmap.PhysicalDimension.Width * scaleRatio, pdfBitmap.PhysicalDimension.Height * scaleRatio);

				PdfWatermarkAnnotation textWebLinkAnnotation = new PdfWatermarkAnnotation(new RectangleF(0, 0, pageSize.Width, pageSize.Height));


				PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
				PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);


				// The case bodies below repeat ApplyImageWatermark's cases one for one.
				switch (watermarkData.GetPosition())
				{

					case 0:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == 45)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, imageRectangle.Width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, imageRectangle.Width - ((imageRectangle.Width / 4) + 10));
									}
									else
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, 0);
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 1:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());

							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - imageRectangle.Width / 4, 0);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2), imageRectangle.Width);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(((pageSize.Width - imageRectangle.Height) / 2) - (imageRectangle.Width / 4) - (imageRectangle.Height) - 10, imageRectangle.Width - ((imageRectangle.Width / 4) + 10));
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (imageRectangle.Width / 2), 0);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();

							break;
						}
					case 2:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, 0);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height, imageRectangle.Width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Height) - imageRectangle.Width + imageRectangle.Width / 4, imageRectangle.Width - imageRectangle.Width / 4);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == 45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Width) + imageRectangle.Width / 4, 0);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width, 0);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 3:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, (pageSize.Height - imageRectangle.Width) / 2);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == -90)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, ((pageSize.Height - imageRectangle.Width) / 2) + imageRectangle.Width);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -45)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, ((pageSize.Height - imageRectangle.Width) / 2) + imageRectangle.Width - imageRectangle.Width / 4);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == 45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, pageSize.Height / 2 - imageRectangle.Width / 4 - 2 * imageRectangle.Height + 10);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, (pageSize.Height - imageRectangle.Height) / 2);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 4:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(-(imageRectangle.Width / 2), -(imageRectangle.Height / 2), imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 5:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height, pageSize.Height / 2);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height - (imageRectangle.Width / 4) - 10, pageSize.Height / 2);
								}
								else
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width / 2, pageSize.Height / 2);
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(-(imageRectangle.Width / 2), -(imageRectangle.Width / 2), imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 6:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, pageSize.Height - imageRectangle.Width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(imageRectangle.Height, pageSize.Height - imageRectangle.Width - imageRectangle.Height / 4);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - imageRectangle.Width / 2);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(0, pageSize.Height - imageRectangle.Height);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());

							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));

							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 7:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - imageRectangle.Width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (imageRectangle.Width / 4), pageSize.Height - imageRectangle.Width - imageRectangle.Height / 4);
								}
								else
								{
									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Height) / 2, pageSize.Height);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width / 2) - (imageRectangle.Width / 2), pageSize.Height - imageRectangle.Width / 2);
										}
										else
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform((pageSize.Width - imageRectangle.Width) / 2, pageSize.Height - imageRectangle.Height);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					case 8:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							if (watermarkData.GetRotationAngle() == 90)
							{
								textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width, pageSize.Height - imageRectangle.Width);
							}
							else
							{
								if (watermarkData.GetRotationAngle() == 45)
								{
									textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width + imageRectangle.Width / 4, pageSize.Height - imageRectangle.Width - imageRectangle.Height / 4);
								}
								else
								{

									if (watermarkData.GetRotationAngle() == -90)
									{
										textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Height, pageSize.Height);
									}
									else
									{
										if (watermarkData.GetRotationAngle() == -45)
										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width - imageRectangle.Height / 4, pageSize.Height - imageRectangle.Width / 2);
										}
										else

										{
											textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width - imageRectangle.Width, pageSize.Height - imageRectangle.Height);
										}
									}
								}
							}
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(0, 0, imageRectangle.Width, imageRectangle.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
					default:
						{
							textWebLinkAnnotation.Appearance.Normal.Graphics.Save();
							textWebLinkAnnotation.Appearance.Normal.Graphics.SetTransparency(watermarkData.GetOpacity());
							textWebLinkAnnotation.Appearance.Normal.Graphics.TranslateTransform(pageSize.Width / 2, pageSize.Height / 2);
							textWebLinkAnnotation.Appearance.Normal.Graphics.RotateTransform(watermarkData.GetRotationAngle());
							textWebLinkAnnotation.Appearance.Normal.Graphics.DrawImage(pdfBitmap, new RectangleF(-(imageRectangle.Width / 2), -(imageRectangle.Height / 2), imageRectangle.Width, imageRectangle.Height));
							textWebLinkAnnotation.Appearance.Normal.Graphics.Restore();
							break;
						}
				}
				pdfPage.Annotations.Add(textWebLinkAnnotation);
				MemoryStream outputStream = new MemoryStream();
				loadedDocument.Save(outputStream);
				if (((FrameworkElement)previewDocview).IsLoaded)
					previewDocview.Unload();
				PdfLoadedDocument pd = LoadFlattenedDocument(outputStream);
				previewDocview.Load(pd);
				previewDocview.GoToPageAtIndex(page_Index - 1);
				outputStream = null;
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: SetWatermarkImagePreview: ", Exp, true);
			}
		}

		/// <summary>
		/// Member for textTilePreviewprocess.
		/// </summary>
		/// <param name="watermarkData"></param>
		private void TextTilePreviewProcess(WatermarkData watermarkData)
		{
			try
			{
				//create PdfTemplate from loaded document

				PdfLoadedDocument loadedDocument = previewDocview.LoadedDocument;
				// Preview form of ApplyTextTileWatermark. It clears earlier watermark annotations,
				// tiles the 12-point text over the current page, and reloads the viewer the same
				// way as the other preview methods.
				for (int i = 0; i < loadedDocument.Pages.Count; i++)
				{
					PdfLoadedPage pdfLoadedPage = loadedDocument.Pages[i] as PdfLoadedPage;

					PdfLoadedAnnotationCollection annotationCollection = pdfLoadedPage.Annotations;

					for (int j = 0; j < annotationCollection.Count; j++)
					{
						PdfLoadedAnnotation pdfLoadedAnnotation = pdfLoadedPage.Annotations[j] as PdfLoadedAnnotation;

						if (pdfLoadedAnnotation != null && pdfLoadedAnnotation is PdfLoadedWatermarkAnnotation)
						{
							((System.Windows.Threading.DispatcherObject)App.object_0).Dispatcher.Invoke(new Action(() => { annotationCollection.RemoveAt(j); }));
						}
					}
				}

				PdfPageBase pdfPage = loadedDocument.Pages[previewDocview.CurrentPageIndex - 1];
				PdfTemplate pdfTemplate = new PdfTemplate(pdfPage.Size);
				PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
				PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);
				// The text is read from the box before measuring, so the cell size matches the
				// text being drawn.
				watermarkData.SetText(txtPrefix.Text); //get latest value;
				PdfFont pdfFont = new PdfStandardFont(PdfFontFamily.Helvetica,
					12, watermarkData.GetFontStyle());

				SizeF sizef = pdfFont.MeasureString(watermarkData.GetText());

				PdfTilingBrush pdfTilingBrush = null;

				// These cell sizes match ApplyTextTileWatermark's; keep both in step so the
				// preview spacing matches the output.
				if (watermarkData.GetRotationAngle() == 0)
				{
					pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(sizef.Width + 10), (int)(sizef.Height + 10)));
				}
				else
				{
					if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
					{
						pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(sizef.Height + 10), (int)(sizef.Width + 10)));
					}
					else
					{
						if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
						{
							pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, ((int)sizef.Width + 20), ((int)sizef.Width + 20)));
						}
					}
				}
				pdfTilingBrush.Graphics.Save();
				pdfTilingBrush.Graphics.SetTransparency(watermarkData.GetOpacity());
				pdfTilingBrush.Graphics.TranslateTransform(pdfTilingBrush.Size.Width / 2, pdfTilingBrush.Size.Height / 2);
				pdfTilingBrush.Graphics.RotateTransform(watermarkData.GetRotationAngle());
				pdfTilingBrush.Graphics.DrawString(watermarkData.GetText(), pdfFont, pdfBrush, new System.Drawing.PointF(-sizef.Width / 2, -sizef.Height / 2));
				pdfTilingBrush.Graphics.Restore();

				pdfTemplate.Graphics.DrawRectangle(pdfTilingBrush, 0, 0, pdfPage.Size.Width, pdfPage.Size.Height);
				PdfWatermarkAnnotation textWebLinkAnnotation1 = new PdfWatermarkAnnotation(new RectangleF(0, 0, pdfTemplate.Width, pdfTemplate.Height));
				textWebLinkAnnotation1.Appearance.Normal.Graphics.DrawPdfTemplate(pdfTemplate, new System.Drawing.PointF());
				pdfPage.Annotations.Add(textWebLinkAnnotation1);
				MemoryStream outputStream = new MemoryStream();
				loadedDocument.Save(outputStream);
				if (((FrameworkElement)previewDocview).IsLoaded)
					previewDocview.Unload();
				PdfLoadedDocument pd = LoadFlattenedDocument(outputStream);
				previewDocview.Load(pd);
				previewDocview.GoToPageAtIndex(page_Index - 1);
				outputStream = null;
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: TextTilePreviewProcess: ", Exp, true);
			}
		}

		/// <summary>
		/// Image watermark preview in tile format
		/// </summary>
		/// <param name="watermarkData"></param>
		private void ImageTilePreviewProcess(WatermarkData watermarkData)
		{
			try
			{
				//create PdfTemplate from loaded document

				PdfLoadedDocument loadedDocument = previewDocview.LoadedDocument;
				// Preview form of ApplyImageTileWatermark. It tiles the image at its natural size
				// over the current page before reloading the viewer.
				for (int i = 0; i < loadedDocument.Pages.Count; i++)
				{
					PdfLoadedPage pdfLoadedPage = loadedDocument.Pages[i] as PdfLoadedPage;

					PdfLoadedAnnotationCollection annotationCollection = pdfLoadedPage.Annotations;

					for (int j = 0; j < annotationCollection.Count; j++)
					{
						PdfLoadedAnnotation pdfLoadedAnnotation = pdfLoadedPage.Annotations[j] as PdfLoadedAnnotation;

						if (pdfLoadedAnnotation != null && pdfLoadedAnnotation is PdfLoadedWatermarkAnnotation)
						{
							((System.Windows.Threading.DispatcherObject)App.object_0).Dispatcher.Invoke(new Action(() => { annotationCollection.RemoveAt(j); }));
						}
					}
				}

				PdfPageBase pdfPage = loadedDocument.Pages[previewDocview.CurrentPageIndex - 1];
				PdfTemplate pdfTemplate = new PdfTemplate(pdfPage.Size);
				PdfColor pdfcolor = System.Drawing.Color.FromArgb(watermarkData.GetTextColor().A, watermarkData.GetTextColor().R, watermarkData.GetTextColor().G, watermarkData.GetTextColor().B);
				PdfBrush pdfBrush = new PdfSolidBrush(pdfcolor);
				PdfTilingBrush pdfTilingBrush = null;

				PdfBitmap pdfBitmap = new PdfBitmap(watermarkData.GetImagePath());
				float scaleRatio = 1f;
				RectangleF imageRectangle = new RectangleF(0, 0, pdfBitmap.PhysicalDimension.Width * scaleRatio, pdfBitmap.PhysicalDimension.Height * scaleRatio);

				if (watermarkData.GetRotationAngle() == 0)
				{
					pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(imageRectangle.Width + 10), (int)(imageRectangle.Height + 10)));
				}
				else
				{
					if (watermarkData.GetRotationAngle() == 90 || watermarkData.GetRotationAngle() == -90)
					{
						pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, (int)(imageRectangle.Height + 10), (int)(imageRectangle.Width + 10)));
					}
					else
					{
						if (watermarkData.GetRotationAngle() == 45 || watermarkData.GetRotationAngle() == -45)
						{
							pdfTilingBrush = new PdfTilingBrush(new Rectangle(0, 0, ((int)imageRectangle.Width + 20), ((int)imageRectangle.Width + 20)));
						}
					}
				}
				pdfTilingBrush.Graphics.Save();
				pdfTilingBrush.Graphics.SetTransparency(watermarkData.GetOpacity());
				pdfTilingBrush.Graphics.TranslateTransform(pdfTilingBrush.Size.Width / 2, pdfTilingBrush.Size.Height / 2);
				pdfTilingBrush.Graphics.RotateTransform(watermarkData.GetRotationAngle());
				pdfTilingBrush.Graphics.DrawImage(pdfBitmap, new System.Drawing.PointF(-(imageRectangle.Width / 2), -(imageRectangle.Height / 2)));
				pdfTilingBrush.Graphics.Restore();
				pdfTemplate.Graphics.DrawRectangle(pdfTilingBrush, 0, 0, pdfPage.Size.Width, pdfPage.Size.Height);
				PdfWatermarkAnnotation textWebLinkAnnotation1 = new PdfWatermarkAnnotation(new RectangleF(0, 0, pdfTemplate.Width, pdfTemplate.Height));
				textWebLinkAnnotation1.Appearance.Normal.Graphics.DrawPdfTemplate(pdfTemplate, new System.Drawing.PointF());
				pdfPage.Annotations.Add(textWebLinkAnnotation1);
				MemoryStream outputStream = new MemoryStream();
				loadedDocument.Save(outputStream);
				if (((FrameworkElement)previewDocview).IsLoaded)
					previewDocview.Unload();
				PdfLoadedDocument pd = LoadFlattenedDocument(outputStream);
				previewDocview.Load(pd);
				previewDocview.GoToPageAtIndex(page_Index - 1);
				outputStream = null;
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: ImageTilePreviewProcess: ", Exp, true);
			}
		}

		private PdfLoadedDocument LoadFlattenedDocument(MemoryStream memoryStream)
		{
			// Reopens a saved preview stream with _SettingsView.string_1 as the password argument.
			// It then marks each watermark annotation on each page for flattening, which the
			// library applies when the document is next saved. The viewer shows the returned
			// document, and the next preview removes its watermark annotations before adding a new
			// one.
			PdfLoadedDocument loadedDocument = new PdfLoadedDocument(memoryStream, _SettingsView.string_1);

			for (int i = 0; i < loadedDocument.Pages.Count; i++)
			{
				for (int j = 0; j < loadedDocument.Pages[i].Annotations.Count; j++)
				{
					PdfLoadedAnnotation pdfLoadedAnnotation = loadedDocument.Pages[i].Annotations[j] as PdfLoadedAnnotation;

					if (pdfLoadedAnnotation is PdfLoadedWatermarkAnnotation)
						loadedDocument.Pages[i].Annotations[j].Flatten = true;
				}
			}
			return loadedDocument;
		}

		#endregion
		#endregion


		private void fntSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
				// Stores the chosen size and redraws. The handler can fire while the window is
				// being built, before _watermarkData exists, which the null test guards. The
				// item's text must parse as a number: 18 becomes 18f.
				if (_watermarkData != null)
				{
					ComboBoxItem selectedItem = (ComboBoxItem)fntSize.SelectedItem;

					string fontSize = selectedItem.Content.ToString();
					_watermarkData.SetFontSize((float)(Convert.ToDouble(fontSize)));
					setWatermatkPreview();
				}
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: FntSize_SelectionChanged: ", Exp, true);
			}
		}

		private void OpacityControl_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			try
			{
				// The slider value goes straight to SetOpacity and on to SetTransparency, which
				// takes a fraction, like the 0.25 default. Zero or null values are ignored and
				// cause no redraw.
				if (_watermarkData != null && OpacityControl.Value > 0)
				{
					_watermarkData.SetOpacity((float)OpacityControl.Value.Value);
					setWatermatkPreview();
				}
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: OpacityControl_ValueChanged: ", Exp, true);
			}
		}
		/// <summary>
		/// Ressting the text value
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnReset_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Copies the current text into WatermarkData and redraws. With an empty box
				// nothing happens, and the preview keeps its last text.
				if (!string.IsNullOrEmpty(txtPrefix.Text))
				{
					_watermarkData.SetText(txtPrefix.Text);
					setWatermatkPreview();
				}
			}
			catch (Exception Exp)
			{
				cGlobalSettings.cLogger_0.method_16("frmAddWateramrk:: BtnReset_Click: ", Exp, true);
			}
		}
	}
}
