/*
 * Handles the events of a single-page PDF viewer and its thumbnail list, updating the main
 * window's page counter, zoom text and save controls. setPdfPages rebuilds the view model's
 * pdfPages collection, and ExportAsImage renders thumbnail images lazily. Scrolling records a
 * start page in int_8 and a visible count in int_9, then restarts timer_0, whose tick calls
 * LoadImages. LoadImages starts a thread only when cGlobalSettings.dictionary_0 holds a non-null
 * entry under the method_0() key. Several handlers share one gate: when a flag is set and string_2
 * is empty, they run a refresh on the main window's dispatcher, and they stop early if the main
 * window's int_0 is then 3.
 */
using Syncfusion.Windows.PdfViewer;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TelveVio;

namespace AdvancedPDFEditor.Views
{
	public partial class ucSingleThumbNailView : UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// When bool_9 is set and string_2 is empty, RefreshTabSession runs synchronously on the
		/// main window's dispatcher. If the main window's int_0 is then 3, the wait form is closed
		/// and cGlobalSettings.smethod_127 is skipped; in every other case smethod_127 runs.
		/// </summary>
		private void SingleThumbDocViewer_FormFieldClicked(object sender, FormFieldClickedEventArgs e)
		{
			try
			{
				if (this.bool_9 && string.IsNullOrEmpty(this.string_2))
				{
					((MainWindow)App.object_0).Dispatcher.Invoke(this.RefreshTabSession);
					// int_0 is read after Invoke returns, so any change the refresh made to it is
					// already visible here.
					if (((MainWindow)App.object_0).int_0 == 3)
					{
						if (((MainWindow)App.object_0).frmWait_0 != null)
						{
							((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
						}
						return;
					}
				}
				cGlobalSettings.smethod_127();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("SingleThumbDocViewer_FormFieldClicked", ex, true);
			}
		}
		/// <summary>
		/// Acts only while bool_0 and bool_15 are both set; bool_15 is set by
		/// TextSelectionCompleted, so this gate can fire only after a selection has completed.
		/// </summary>
		private void SingleThumbDocViewer_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (this.bool_0 && this.bool_15)
			{
				if (this.bool_10 && string.IsNullOrEmpty(this.string_2))
				{
					((MainWindow)App.object_0).Dispatcher.Invoke(this.RefreshTabSessionOnReload);
					if (((MainWindow)App.object_0).int_0 == 3)
					{
						if (((MainWindow)App.object_0).frmWait_0 != null)
						{
							((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
						}
						// Marking the preview event handled keeps the click from reaching the
						// viewer while the wait state is being closed.
						e.Handled = true;
						return;
					}
					// Clearing bool_15 makes later mouse-downs skip this block until the next
					// completed selection sets it again.
					this.bool_15 = false;
				}
			}
		}
		/// <summary>
		/// Keyboard.Modifiers is compared for equality, so Ctrl+C, Ctrl+X or Ctrl+V qualify only
		/// when Control is the sole modifier; Ctrl+Shift+C does not.
		/// </summary>
		private void SingleThumbDocViewer_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			if (this.bool_0 && this.bool_15 && Keyboard.Modifiers == ModifierKeys.Control)
			{
				if (e.Key == Key.C || e.Key == Key.X || e.Key == Key.V)
				{
					if (this.bool_10 && string.IsNullOrEmpty(this.string_2))
					{
						((MainWindow)App.object_0).Dispatcher.Invoke(this.RefreshTabSessionOnRepair);
						if (((MainWindow)App.object_0).int_0 == 3)
						{
							if (((MainWindow)App.object_0).frmWait_0 != null)
							{
								((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
							}
							e.Handled = true;
							return;
						}
						this.bool_15 = false;
					}
				}
			}
		}
		/// <summary>
		/// bool_15 takes the value of bool_0 at the moment a selection completes, which arms or
		/// disarms the mouse and key gates above.
		/// </summary>
		private void SingleThumbDocViewer_TextSelectionCompleted(object sender, TextSelectionCompletedEventArgs e)
		{
			if (!this.bool_0)
			{
				this.bool_15 = false;
				return;
			}
			this.bool_15 = true;
		}
		/// <summary>
		/// The viewer fills the grid's height and its width less 16, and the zoom mode stored in
		/// zoomMode_0 is re-applied after every resize.
		/// </summary>
		private void UcMainPDFView_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			try
			{
				this.singleThumbDocViewer.Width = this.grdMainGrid.ActualWidth - 16.0;
				this.singleThumbDocViewer.Height = this.grdMainGrid.ActualHeight;
				this.singleThumbDocViewer.ZoomMode = this.zoomMode_0;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("UcMainPDFView_SizeChanged:: ", ex, true);
			}
		}
		/// <summary>
		/// Builds the thumbnail collection from ldoc, or from the viewer's loaded document when
		/// ldoc is null. Each page is handled by one synchronous dispatcher call. The finally block
		/// clears the document reference and calls the main window's method_85 on success and after
		/// a logged failure alike.
		/// </summary>
		internal void setPdfPages(Syncfusion.Pdf.Parsing.PdfLoadedDocument ldoc = null)
		{
			ucSingleThumbNailView.pc pageState = new ucSingleThumbNailView.pc();
			pageState.ucSingleThumbNailView_0 = this;
			pageState.pdfLoadedDocument_0 = null;
			pageState.int_0 = 0;
			pageState.int_1 = 0;
			pageState.int_2 = 0;
			try
			{
				if (ldoc != null)
				{
					pageState.pdfLoadedDocument_0 = ldoc;
					if (cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.First || cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.Duplicate || cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.None)
					{
						// The count is read before the collection is replaced below. For example,
						// with 5 existing thumbnails in First, Duplicate or None mode, int_0
						// becomes 5; in every other mode it is 0.
						pageState.int_0 = this.singleThumbNailViewModel_0.pdfPages.Count;
					}
					else
					{
						pageState.int_0 = 0;
					}
				}
				else
				{
					pageState.pdfLoadedDocument_0 = this.singleThumbDocViewer.LoadedDocument;
				}
				if (this.singleThumbNailViewModel_0.pdfPages != null)
				{
					this.singleThumbNailViewModel_0.pdfPages = null;
				}
				if (this.singleThumbNailViewModel_0.pdfPages == null)
				{
					// From here pdfPages is a new empty collection, so earlier items are not kept
					// in it.
					this.singleThumbNailViewModel_0.pdfPages = new System.Collections.ObjectModel.ObservableCollection<cPDFLoadDoc>();
				}
				ucSingleThumbNailView.pd pageLoop = new ucSingleThumbNailView.pd();
				pageLoop.bwe = pageState;
				pageLoop.int_0 = 0;
				// The bound re-reads Pages.Count on each pass, and because Invoke is synchronous,
				// the pages are processed one at a time in index order, with pageLoop.int_0 as the
				// current index.
				while (pageLoop.int_0 < pageLoop.bwe.pdfLoadedDocument_0.Pages.Count)
				{
					this.Dispatcher.Invoke(pageLoop.method_0);
					pageLoop.int_0++;
				}
				this.int_3 = 200;
				this.int_4 = 200;
				// Enumerable.All stops at the first item for which the predicate returns false, so
				// pageState.method_0 visits every item only if it returns true for each one.
				this.singleThumbNailViewModel_0.pdfPages.All(pageState.method_0);
				this.Dispatcher.Invoke(pageState.method_1);
				// For an 8-page document, int_1 goes from 0 to 1 and int_2 from 0 to 8.
				int pageCounter = pageState.int_1;
				pageState.int_1 = pageCounter + 1;
				pageState.int_2 += pageState.pdfLoadedDocument_0.Pages.Count;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("setPdfPages", ex, true);
			}
			finally
			{
				pageState.pdfLoadedDocument_0 = null;
				((MainWindow)App.object_0).method_85();
			}
		}
		/// <summary>
		/// The branch taken depends on the global insert mode. In Blank mode, pf receives the last
		/// thumbnail, or null when the list is empty, before its method_0 runs on the dispatcher.
		/// In fromPDF mode, pe.method_0 runs instead, and any other mode does nothing.
		/// </summary>
		private void InsertPages(int pageIndex)
		{
			ucSingleThumbNailView.pe insertState = new ucSingleThumbNailView.pe();
			insertState.int_0 = pageIndex;
			insertState.ucSingleThumbNailView_0 = this;

			ucSingleThumbNailView.pf blankInsertState;
			if (cGlobalSettings.eInsertMode_0 == cClientEnum.eInsertMode.Blank)
			{
				blankInsertState = new ucSingleThumbNailView.pf();
				blankInsertState.bwf = insertState;
				blankInsertState.cPDFLoadDoc_0 = System.Linq.Enumerable.LastOrDefault<cPDFLoadDoc>(this.singleThumbNailViewModel_0.pdfPages);
				this.Dispatcher.Invoke(blankInsertState.method_0);
				return;
			}
			if (cGlobalSettings.eInsertMode_0 == cClientEnum.eInsertMode.fromPDF)
			{
				this.Dispatcher.Invoke(insertState.method_0);
			}
		}
		/// <summary>
		/// Disabling the timer first makes each restart produce one tick. Because ScrollChanged
		/// calls Stop and then Start on every scroll event, images load only after scrolling pauses
		/// for the timer's interval.
		/// </summary>
		private void timer_0_Tick(object sender, EventArgs e)
		{
			this.timer_0.Enabled = false;
			this.LoadImages(false);
		}
		/// <summary>
		/// The reload flag is stored on ph before a new thread starts on ph.method_0. The method
		/// returns at once without waiting, and it does nothing when there is no non-null
		/// dictionary entry for this view's key.
		/// </summary>
		internal void LoadImages(bool reload = false)
		{
			ucSingleThumbNailView.ph loadState = new ucSingleThumbNailView.ph();
			loadState.ucSingleThumbNailView_0 = this;
			loadState.bool_0 = reload;
			try
			{
				if (cGlobalSettings.dictionary_0.ContainsKey(this.method_0()) && cGlobalSettings.dictionary_0[this.method_0()] != null)
				{
					new Thread(loadState.method_0).Start();
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPdfViewer:: LoadImages: ", ex, true);
			}
		}
		/// <summary>
		/// Renders thumbnails for pages int_8 through int_8 + int_9, clamped to the last page, and
		/// skips any item that already has an imgPage. If int_9 is 10 or less, it is first raised
		/// to 12. For example, with int_8 = 20, int_9 = 12 and 25 pages, lastPage = min(32, 24) =
		/// 24, so pages 20 to 24 are handled. A failure on one page is logged, and the loop moves
		/// on to the next page.
		/// </summary>
		private void ExportAsImage(bool reload)
		{
			try
			{
				if (this.int_9 <= 10)
				{
					this.int_9 = 12;
				}
				int lastPage = this.int_8 + this.int_9;
				if (lastPage >= this.singleThumbNailViewModel_0.pdfPages.Count)
				{
					lastPage = this.singleThumbNailViewModel_0.pdfPages.Count - 1;
				}
				Bitmap bitmap = null;
				Trace.WriteLine(string.Format("StartPage: {0}\r\nLength: {1}", this.int_8, lastPage));
				for (int i = this.int_8; i <= lastPage; i++)
				{
					try
					{
						if (cGlobalSettings.dictionary_0.ContainsKey(this.method_0()))
						{
							if (cGlobalSettings.dictionary_0[this.method_0()].Pages[i] != null)
							{
								_ = (int)((float)cGlobalSettings.dictionary_0[this.method_0()].Pages[i].Size.Height / 4f);
								_ = (int)((float)cGlobalSettings.dictionary_0[this.method_0()].Pages[i].Size.Width / 4f);
							}
							if (this.singleThumbNailViewModel_0 == null)
							{
								break;
							}
							if (this.singleThumbNailViewModel_0.pdfPages.Count == 0)
							{
								break;
							}
							if (this.singleThumbNailViewModel_0.pdfPages.Count < i)
							{
								break;
							}
							// Items that already hold an image are skipped, so only method_19 or a
							// rebuilt collection causes a page to render again.
							if (this.singleThumbNailViewModel_0.pdfPages[i].imgPage != null)
							{
								continue;
							}
							// The bitmap comes from the dictionary entry's ExportAsImage, called
							// with the item's Id and the value of its method_19.
							bitmap = cGlobalSettings.dictionary_0[this.method_0()].ExportAsImage(this.singleThumbNailViewModel_0.pdfPages[i].Id, this.singleThumbNailViewModel_0.pdfPages[i].method_19(), true);
							if (bitmap != null && this.singleThumbNailViewModel_0.pdfPages != null && this.singleThumbNailViewModel_0.pdfPages[i] != null)
							{
								// Any rotation stored on the item is reset to 0 before it takes
								// the newly rendered image.
								if (this.singleThumbNailViewModel_0.pdfPages[i].AngleRotate != 0)
								{
									this.singleThumbNailViewModel_0.pdfPages[i].AngleRotate = 0;
								}
								if (this.singleThumbNailViewModel_0 == null)
								{
									break;
								}
								this.singleThumbNailViewModel_0.pdfPages[i].imgPage = ImagingEx.smethod_0(bitmap);
								if (cGlobalSettings.dictionary_0.ContainsKey(this.method_0()))
								{
									// The item also receives the source page's size through
									// method_20.
									this.singleThumbNailViewModel_0.pdfPages[i].method_20(cGlobalSettings.dictionary_0[this.method_0()].Pages[i].Size);
								}
							}
						}
						else
						{
							// When the dictionary no longer holds this view's key, the whole loop
							// stops instead of trying the remaining pages.
							break;
						}
					}
					catch (Exception ex)
					{
						cGlobalSettings.cLogger_0.method_16("ucPdfViewer:: ExportAsImageInner: ", ex, true);
					}
					finally
					{
						bitmap = null;
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPdfViewer:: ExportAsImage: ", ex, true);
			}
		}
		/// <summary>
		/// Sets imgPage to null on every thumbnail; the predicate always returns true, so All walks
		/// the whole collection. Once cleared, every page will render again on the next
		/// ExportAsImage pass. Exceptions are swallowed.
		/// </summary>
		public void method_19()
		{
			try
			{
				if (this.singleThumbNailViewModel_0.pdfPages != null && this.singleThumbNailViewModel_0.pdfPages.Count != 0)
				{
					System.Linq.Enumerable.All<cPDFLoadDoc>(this.singleThumbNailViewModel_0.pdfPages, delegate (cPDFLoadDoc item)
					{
						item.imgPage = null;
						return true;
					});
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Resets the walk counter used by FindVisualParent, then hit-tests the list at x = 150 and
		/// y = the scroll offset. The result is discarded; the walk exists to update int_8 as a
		/// side effect.
		/// </summary>
		private void UpdateStartPageFromScroll(object sender, ScrollChangedEventArgs e)
		{
			this.int_10 = 0;
			HitTestResult hitTestResult = VisualTreeHelper.HitTest(this.lstpdfRearranger, new System.Windows.Point(150.0, e.VerticalOffset));
			if (hitTestResult != null)
			{
				this.FindVisualParent<System.Windows.Controls.Border>(hitTestResult.VisualHit);
			}
		}
		/// <summary>
		/// Walks up the visual tree from element, taking at most 10 steps because int_10 stops the
		/// loop once it exceeds 9. It looks for a node of exactly type T whose Border Tag is set.
		/// It returns the node where the walk stopped, cast to T, which is null when that node is
		/// not a T or when the root was passed. Any exception, such as a Tag that is not an int, is
		/// swallowed.
		/// </summary>
		private T FindVisualParent<T>(DependencyObject element) where T : DependencyObject
		{
			DependencyObject dependencyObject = element;
			try
			{
				while (dependencyObject != null)
				{
					// int_10 is a field and not a local variable, so the 10-step limit holds only
					// because UpdateStartPageFromScroll resets it before each walk.
					if (this.int_10 > 9)
					{
						break;
					}
					this.int_10++;
					if (dependencyObject.GetType() == typeof(T))
					{
						System.Windows.Controls.Border border;
						if ((border = (dependencyObject as System.Windows.Controls.Border)).Tag != null)
						{
							Trace.WriteLine("Page number :" + border.Tag);
							// The Tag is unboxed as the page number. A tag of 7 in a document of
							// more than 2 pages gives int_8 = 6, while a tag of 2 or less, or a
							// document of 2 pages or fewer, gives 0.
							this.int_8 = (int)border.Tag;
							if (this.int_8 > 2 && cGlobalSettings.dictionary_0[this.method_0()].Pages.Count > 2)
							{
								this.int_8--;
							}
							else
							{
								this.int_8 = 0;
							}
							break;
						}
					}
					dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
				}
			}
			catch (Exception)
			{
			}
			return dependencyObject as T;
		}
		/// <summary>
		/// Updates the start page, restarts the load timer so that it counts down from zero again,
		/// and stops the timer when there are no pages. It then derives the thumbnail grid from the
		/// widest and tallest items.
		/// </summary>
		private void Thumbpages_ScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
		{
			try
			{
				this.UpdateStartPageFromScroll(sender, e);
				this.timer_0.Enabled = true;
				this.timer_0.Stop();
				this.timer_0.Start();
				if (this.singleThumbNailViewModel_0.pdfPages == null || this.singleThumbNailViewModel_0.pdfPages.Count <= 0)
				{
					this.timer_0.Enabled = false;
					this.timer_0.Stop();
				}
				else if (cGlobalSettings.dictionary_0.ContainsKey(this.method_0()))
				{
					if (cGlobalSettings.dictionary_0[this.method_0()] != null && cGlobalSettings.dictionary_0[this.method_0()].Pages != null)
					{
						if (this.lstpdfRearranger.Items != null && this.lstpdfRearranger.Items.Count > 0)
						{
							int maxWidth = System.Linq.Enumerable.OfType<cPDFLoadDoc>(this.lstpdfRearranger.Items).Max((cPDFLoadDoc x) => x.PDFWidth);
							int maxHeight = System.Linq.Enumerable.OfType<cPDFLoadDoc>(this.lstpdfRearranger.Items).Max((cPDFLoadDoc x) => x.PDFHeight);
							double actualWidth = ((ScrollViewer)sender).ActualWidth;
							int columns = 1;
							if (actualWidth > 0.0)
							{
								// The column count is truncated. With a width of 620 and a widest
								// item of 200, columns = 3, and the view model is given at least 1
								// column.
								columns = (int)(actualWidth / (double)maxWidth);
							}
							this.singleThumbNailViewModel_0.ThumbNailColumnCountPages = ((columns > 1) ? columns : 1);
							// With a height of 700 and a tallest item of 250, there are 2 rows, so
							// int_9 = 2 × 3 = 6. The unclamped column count is used here, so a
							// width below the widest item makes int_9 equal 0, and ExportAsImage
							// later raises that to 12.
							this.int_9 = (int)Math.Floor(((ScrollViewer)sender).ActualHeight / (double)maxHeight);
							this.int_9 *= columns;
						}
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("Thumbpages_ScrollViewer_ScrollChanged:: ", ex, true);
			}
		}
		/// <summary>
		/// A drag entering the list is always offered as a move.
		/// </summary>
		private void lstpdfRearranger_DragEnter(object sender, DragEventArgs e)
		{
			e.Effects = DragDropEffects.Move;
		}
		/// <summary>
		/// Only a drop onto lstpdfRearranger with an effect other than None is processed; refresh
		/// is true when ListViewDragManager is set.
		/// </summary>
		private void lstpdfRearranger_Drop(object sender, DragEventArgs e)
		{
			if (e.Effects != DragDropEffects.None && sender == this.lstpdfRearranger)
			{
				if (this.ListViewDragManager != null)
				{
					this.AfterDropOperation_Th(true);
					return;
				}
				this.AfterDropOperation_Th(false);
			}
		}
		/// <summary>
		/// The gate checks the view returned by cGlobalSettings.smethod_126 through its bool_6 and
		/// string_2, not necessarily this view. If the main window's int_0 is 3 after that view's
		/// refresh, the wait form is closed and the drop thread is not started. Otherwise a thread
		/// named Th_AfterDropToAnotherList runs pi.method_0 with the refresh flag, and the call
		/// returns without waiting.
		/// </summary>
		private void AfterDropOperation_Th(bool refresh)
		{
			ucSingleThumbNailView.pi dropState = new ucSingleThumbNailView.pi();
			dropState.ucSingleThumbNailView_0 = this;
			dropState.bool_0 = refresh;
			try
			{
				ucSingleThumbNailView.pj viewState = new ucSingleThumbNailView.pj();
				viewState.ucSingleThumbNailView_0 = cGlobalSettings.smethod_126();
				if (viewState.ucSingleThumbNailView_0.bool_6 && string.IsNullOrEmpty(viewState.ucSingleThumbNailView_0.string_2))
				{
					((MainWindow)App.object_0).Dispatcher.Invoke(viewState.method_0);
					if (((MainWindow)App.object_0).int_0 == 3)
					{
						if (((MainWindow)App.object_0).frmWait_0 != null)
						{
							((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (MainWindow)App.object_0);
						}
						return;
					}
				}
				new Thread(dropState.method_0)
				{
					Name = "Th_AfterDropToAnotherList"
				}.Start();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPdfViewer:: AfterDropOperation_Th: ", ex, true);
			}
		}
		/// <summary>
		/// Applies pk.method_0 to each thumbnail through All, starting from int_0 = 0; the walk
		/// ends at the first item for which the predicate returns false.
		/// </summary>
		private void OnItemDropInListView(bool refresh)
		{
			try
			{
				ucSingleThumbNailView.pk indexState = new ucSingleThumbNailView.pk();
				indexState.int_0 = 0;
				this.singleThumbNailViewModel_0.pdfPages.All(indexState.method_0);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("OnItemDropInListView:", ex, true);
			}
		}
		/// <summary>
		/// Shows the page total, resets the current page to 1 and the zoom mode to Default in both
		/// the viewer and zoomMode_0, and picks the cursor tool: select when
		/// SelectionTypeCursorsNavigate is 0, and hand otherwise. It then re-applies the main
		/// view's stored zoom percentage.
		/// </summary>
		private void SingleThumbDocViewer_DocumentLoaded(object sender, EventArgs e)
		{
			if (cGlobalSettings.dictionary_0[this.method_0()] != null && cGlobalSettings.dictionary_0.Count > 0)
			{
				((MainWindow)App.object_0).oMain.txtTotalPages.Text = Convert.ToString(this.singleThumbDocViewer.LoadedDocument.Pages.Count);
			}
			((MainWindow)App.object_0).oMain.txtCurrentPage.Text = "1";
			this.singleThumbDocViewer.ZoomMode = ZoomMode.Default;
			this.zoomMode_0 = ZoomMode.Default;
			if (((MainWindow)App.object_0).oMain.SelectionTypeCursorsNavigate == 0)
			{
				this.singleThumbDocViewer.CursorMode = PdfViewerCursorMode.SelectTool;
			}
			else
			{
				this.singleThumbDocViewer.CursorMode = PdfViewerCursorMode.HandTool;
			}
			this.singleThumbDocViewer.ZoomTo(((MainWindow)App.object_0).oMain.int_0);
			// SingleOrDefault throws when more than one tab matches IsCurrentTabItem, so exactly
			// one tab is expected to be current.
			ViewModel.TabItemModel tabItemModel = System.Linq.Enumerable.SingleOrDefault<ViewModel.TabItemModel>(System.Linq.Enumerable.Where<ViewModel.TabItemModel>(App.AppViewModel.TabsViewModel.MultiTabItems, new Func<ViewModel.TabItemModel, bool>(this.IsCurrentTabItem)));
			// Save is enabled, with its enabled image and a hand cursor, only when the current tab
			// allows saving and the home button is not visible; every other case takes the
			// disabled branch below.
			if (tabItemModel.IsSaveOptionEnabled && ((MainWindow)App.object_0).btnHome.Visibility != Visibility.Visible)
			{
				((MainWindow)App.object_0).oHeader.btnSave.IsEnabled = true;
				var o = Application.Current.MainWindow.TryFindResource("save_enableDrawingImage");
				if (((MainWindow)App.object_0).oHeader.btnSave != null)
				{
					((MainWindow)App.object_0).oHeader.btnSave.Tag = (ImageSource)o;
				}
				((MainWindow)App.object_0).oHeader.btnSave.Cursor = Cursors.Hand;
				((MainWindow)App.object_0).menuSave.IsEnabled = true;
				return;
			}
			((MainWindow)App.object_0).oHeader.btnSave.IsEnabled = false;
			var o2 = Application.Current.MainWindow.TryFindResource("save_disableDrawingImage");
			if (((MainWindow)App.object_0).oHeader.btnSave != null)
			{
				((MainWindow)App.object_0).oHeader.btnSave.Tag = (ImageSource)o2;
			}
			((MainWindow)App.object_0).oHeader.btnSave.Cursor = Cursors.Arrow;
			((MainWindow)App.object_0).menuSave.IsEnabled = false;
		}
		/// <summary>
		/// CurrentPageIndex is treated as one-based here. On page 1 of 10, Previous is disabled,
		/// Next is enabled and pdfPages[0] is selected. On page 10, Next is disabled.
		/// </summary>
		private void SingleThumbDocViewer_CurrentPageChanged(object sender, EventArgs e)
		{
			int currentPageIndex = (sender as PdfDocumentView).CurrentPageIndex;
			((MainWindow)App.object_0).oMain.txtCurrentPage.Text = Convert.ToString(currentPageIndex);
			if (this.singleThumbDocViewer.CurrentPageIndex <= 1)
			{
				((MainWindow)App.object_0).oMain.btnPreviousPage.IsEnabled = false;
			}
			else
			{
				((MainWindow)App.object_0).oMain.btnPreviousPage.IsEnabled = true;
			}
			if (this.singleThumbDocViewer.PageCount <= this.singleThumbDocViewer.CurrentPageIndex)
			{
				((MainWindow)App.object_0).oMain.btnNextPage.IsEnabled = false;
			}
			else
			{
				((MainWindow)App.object_0).oMain.btnNextPage.IsEnabled = true;
			}
			if (this.singleThumbNailViewModel_0 != null && this.singleThumbNailViewModel_0.pdfPages != null && currentPageIndex > 0)
			{
				this.lstpdfRearranger.SelectedItem = singleThumbNailViewModel_0.pdfPages[currentPageIndex - 1];
			}
		}
		/// <summary>
		/// Page-by-wheel happens only while the single-view button has focus. From page 5, wheel up
		/// passes 4 − 1 = 3 to GoToPageAtIndex and wheel down passes 5, and the first and last
		/// pages do not move past the ends.
		/// </summary>
		private void SingleThumbDocViewer_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
		{
			try
			{
				string currentpageIndex = (sender as PdfDocumentView).CurrentPageIndex.ToString();
				if (((MainWindow)App.object_0).ucAction_Views_0.btnSingleView.IsFocused)
				{
					if (e.Delta > 0)
					{
						if (Convert.ToInt32(currentpageIndex) > 1)
							(sender as PdfDocumentView).GoToPageAtIndex(Convert.ToInt32(currentpageIndex) - 2);
					}
					else
					{
						if (Convert.ToInt32(currentpageIndex) < (sender as PdfDocumentView).PageCount)
							(sender as PdfDocumentView).GoToPageAtIndex(Convert.ToInt32(currentpageIndex));
					}
				}
				try
				{
					// When the thumbnail pane is visible and its column is wider than 0, the
					// current page's item is scrolled to the top and int_8 is set to that page's
					// zero-based index. If the item has no generated container, the inner handler
					// logs the failure and the page change is kept.
					GridLength width = this.grdMainGrid.ColumnDefinitions[0].Width;
					if (this.grdPages.Visibility == System.Windows.Visibility.Visible && Convert.ToInt32(width.Value) > 0)
					{
						cPDFLoadDoc pDFLoadDoc = (cPDFLoadDoc)this.lstpdfRearranger.Items[Convert.ToInt32(currentpageIndex) - 1];
						ListViewItem listViewItem = this.lstpdfRearranger.ItemContainerGenerator.ContainerFromItem(pDFLoadDoc) as ListViewItem;
						Vector offset = VisualTreeHelper.GetOffset(listViewItem);
						this.int_8 = Convert.ToInt32(currentpageIndex) - 1;
						this.Thumbpages_ScrollViewer.ScrollToVerticalOffset(offset.Y);
					}
				}
				catch (Exception ex)
				{
					cGlobalSettings.cLogger_0.method_16("singleThumbDocViewer:: Unable to set viewer pageindex: ", ex, true);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("singleThumbDocViewer_PreviewMouseWheel: ", ex, true);
			}
		}
		/// <summary>
		/// The reported zoom is clamped between the viewer's minimum and maximum. The clamped value
		/// is written to the zoom text box and stored in int_1.
		/// </summary>
		private void SingleThumbDocViewer_ZoomChanged(object sender, ZoomEventArgs e)
		{
			((MainWindow)App.object_0).oMain.int_0 = e.ZoomPercentage;
			if (((MainWindow)App.object_0).oMain.int_0 > this.singleThumbDocViewer.MaximumZoomPercentage)
			{
				((MainWindow)App.object_0).oMain.int_0 = this.singleThumbDocViewer.MaximumZoomPercentage;
			}
			if (((MainWindow)App.object_0).oMain.int_0 < this.singleThumbDocViewer.MinimumZoomPercentage)
			{
				((MainWindow)App.object_0).oMain.int_0 = this.singleThumbDocViewer.MinimumZoomPercentage;
			}
			((MainWindow)App.object_0).oMain.txtCurrentZoomPercent.Text = ((MainWindow)App.object_0).oMain.int_0.ToString();
			this.int_1 = ((MainWindow)App.object_0).oMain.int_0;
		}
		/// <summary>
		/// Refreshes the main view's total-pages text from the viewer's PageCount, and does nothing
		/// when the viewer is null.
		/// </summary>
		public void method_27()
		{
			if (this.singleThumbDocViewer != null)
			{
				((MainWindow)App.object_0).oMain.txtTotalPages.Text = this.singleThumbDocViewer.PageCount.ToString();
			}
		}
		private void SingleThumbDocViewer_MouseUp(object sender, MouseButtonEventArgs e)
		{
		}
		/// <summary>
		/// The page index and click position are stored, including in the global
		/// cGlobalSettings.point_0, before AnnotateEvents runs, so they are already set while it
		/// executes.
		/// </summary>
		private void SingleThumbDocViewer_PageClicked(object sender, PageClickedEventArgs e)
		{
			try
			{
				this.int_6 = e.PageIndex;
				this.point_0 = e.Position;
				cGlobalSettings.point_0 = this.point_0;
				this.AnnotateEvents();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("singleThumbDocViewer_PageClicked: ", ex, true);
			}
		}
	}
}
