/*
 * Loads a PDF into this thumbnail view and keeps one document per view in
 * cGlobalSettings.dictionary_0, keyed by method_0(). LoadPdfDocument either takes a supplied
 * document or opens one from a path. If an entry already exists for the key, the new pages are
 * combined with the stored ones as cGlobalSettings.eInsertPage_0 directs, and the merged result is
 * saved to memory, reloaded and shown. Otherwise the document is registered, viewer handlers are
 * attached on the UI thread and a low-priority background thread is started. The helpers build
 * cPDFLoadDoc entries for the view model's pdfPages, reorder them and keep Id, PageVisibleIndex
 * and nPageNumber in step with list positions, size thumbnails by page rotation, and export the
 * current document to a stream.
 */
using TelveVio;
namespace AdvancedPDFEditor.Views
{
    using AdvancedPDFEditor.UserControls;
    using AdvancedPDFEditor.ViewModel;
    using Syncfusion.Pdf;
    using Syncfusion.Pdf.Interactive;
    using Syncfusion.Pdf.Parsing;
    using Syncfusion.Windows.PdfViewer;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;

	public partial class ucSingleThumbNailView : UserControl
	{
		/// <summary>
		/// Returns false when loading fails, the document has no pages, or combining fails, and
		/// true after a merge. Otherwise it returns bSuccess, which is set once the document passes
		/// its checks, so exceptions that are caught and logged later still give true.
		/// App.smethod_0() runs on every exit path through the outer finally.
		/// </summary>
		public async Task<bool> LoadPdfDocument(string loadDocPath, PdfLoadedDocument oDuplicateDoc = null)
		{
			PdfLoadedDocument docx = null;
			string conforMancePdf = string.Empty;
			string strpdfAMessg = string.Empty;
			bool bSuccess = false;
			bool isLoadDoc = false;
			try
			{
				try
				{
					// A supplied document skips opening the path and the empty-page checks below.
					if (oDuplicateDoc != null)
					{
						docx = oDuplicateDoc;
					}
					else
					{
						// LoadedPdfDocument fills docx and isLoadDoc by reference. A null docx
						// ends the load whatever isLoadDoc holds, and the flag only chooses
						// between closing the tab and offering repair.
						LoadedPdfDocument(loadDocPath, ref docx, ref isLoadDoc);
						if (docx == null && !isLoadDoc)
						{
							// No password, or a wrong one: the tab closes unless a password is still to be tried.
							Dispatcher.Invoke(new Action(CloseTabIfNotLoaded));
							return false;
						}
						if (docx == null && isLoadDoc)
						{
							// Repair is offered only while at least one tab exists, and the method
							// returns false either way.
							if (App.AppViewModel.TabsViewModel != null && App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
							{
								Dispatcher.Invoke((Action)delegate
								{
									PromptRepairInvalidPdf();
								});
							}
							return false;
						}
						// The if governs only this Invoke. Setting ShowMessageOnce to Shown keeps
						// further empty documents silent while the flag stays set.
						if (docx.Pages != null && docx.Pages.Count == 0)
						Dispatcher.Invoke((Action)delegate
						{
							if (cGlobalSettings.ShowMessageOnce == cClientEnum.eMessageControl.None)
							{
								cGlobalSettings.ShowMessageOnce = cClientEnum.eMessageControl.Shown;
								((MainWindow)App.object_0).method_34(cResourceManager.GetString("Msg_DocPagecontainemptypages"), (Window)App.object_0);
							}
						});
						if (docx == null || (docx.Pages != null && docx.Pages.Count == 0))
						{
							return false;
						}
					}
					// Set before registration and merging, so the result stays true even if those
					// later steps throw and are caught.
					bSuccess = true;
					// The first load for this key stores docx as is. A later load under the same
					// key merges into the stored document.
					if (!cGlobalSettings.dictionary_0.ContainsKey(method_0()))
					{
						cGlobalSettings.dictionary_0.Add(method_0(), docx);
					}
					else
					{
						try
						{
							MemoryStream oStream = null;
							// EnableThreadSafe is set through the type, so it is static and
							// applies to all PdfDocument instances.
							PdfDocument.EnableThreadSafe = true;
							docx.EnableMemoryOptimization = true;
							PdfDocument val = new PdfDocument();
							try
							{
								if (cGlobalSettings.dictionary_0[method_0()] != null)
								{
									// The stored document is saved before its pages are copied
									// into the combined document.
									cGlobalSettings.dictionary_0[method_0()].Save();
								}
								// After or None appends: with 5 stored pages and 3 new ones, pages
								// 1–5 are the old ones and 6–8 the new.
								if (cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.After || cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.None)
								{
									if (cGlobalSettings.dictionary_0.Count > 0 && cGlobalSettings.dictionary_0.ContainsKey(method_0()) && cGlobalSettings.dictionary_0[method_0()] != null)
									{
										val.ImportPageRange(cGlobalSettings.dictionary_0[method_0()], 0, cGlobalSettings.dictionary_0[method_0()].Pages.Count - 1);
									}
									val.ImportPageRange(docx, 0, docx.Pages.Count - 1);
								}
								else if (cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.Before)
								{
									val.ImportPageRange(docx, 0, docx.Pages.Count - 1);
									if (cGlobalSettings.dictionary_0.Count > 0 && cGlobalSettings.dictionary_0.ContainsKey(method_0()) && cGlobalSettings.dictionary_0[method_0()] != null)
									{
										val.ImportPageRange(cGlobalSettings.dictionary_0[method_0()], 0, cGlobalSettings.dictionary_0[method_0()].Pages.Count - 1);
									}
								}
								else if (cGlobalSettings.eInsertPage_0 == cClientEnum.eInsertPage.Move)
								{
									val.ImportPageRange(docx, 0, docx.Pages.Count - 1);
								}
								else
								{
									// Any other mode splits the stored pages at
									// cGlobalSettings.int_4. With 10 stored pages, int_4 = 4 and 3
									// new pages, the result is stored 0–3, then new 0–2, then
									// stored 4–9, for 13 pages. With int_4 = 0 the head is
									// skipped, and with int_4 equal to the page count the tail is
									// skipped.
									if (cGlobalSettings.dictionary_0.Count > 0 && cGlobalSettings.dictionary_0.ContainsKey(method_0()) && cGlobalSettings.dictionary_0[method_0()] != null && cGlobalSettings.int_4 > 0)
									{
										val.ImportPageRange(cGlobalSettings.dictionary_0[method_0()], 0, cGlobalSettings.int_4 - 1);
									}
									val.ImportPageRange(docx, 0, docx.Pages.Count - 1);
									if (cGlobalSettings.int_4 != cGlobalSettings.dictionary_0[method_0()].Pages.Count && cGlobalSettings.dictionary_0.Count > 0 && cGlobalSettings.dictionary_0.ContainsKey(method_0()) && cGlobalSettings.dictionary_0[method_0()] != null)
									{
										val.ImportPageRange(cGlobalSettings.dictionary_0[method_0()], cGlobalSettings.int_4, cGlobalSettings.dictionary_0[method_0()].Pages.Count - 1);
									}
								}
							}
							catch (Exception exCombine)
							{
								// On a combine error the message is logged and shown, and the
								// stored entry is left in place.
								cGlobalSettings.cLogger_0.method_16("Unable to combined pdf pages:", exCombine, true);
								App.object_0.Dispatcher.Invoke((Action)delegate
								{
									((MainWindow)App.object_0).method_34(cResourceManager.GetString("PDF_ERROR"), (Window)App.object_0);
								});
								return false;
							}
							oStream = null;
							try
							{
								oStream = new MemoryStream();
								val.Save(oStream);
								// The version is read from the previous entry before it is
								// replaced, so LoadPdfOffset_0 receives the old document's
								// version.
								PdfVersion Pdfversion = cGlobalSettings.dictionary_0[method_0()].FileStructure.Version;
								cGlobalSettings.dictionary_0[method_0()] = new PdfLoadedDocument(oStream);
								cGlobalSettings.dictionary_0[method_0()].EnableMemoryOptimization = true;
								// The merged document is shown in the viewer and its thumbnails are rebuilt.
								oStream.Position = 0;
								Dispatcher.Invoke(new Action(new ox { bvf = new ov { ucSingleThumbNailView_0 = this }, memoryStream_0 = oStream }.method_0));
								App.object_0.Dispatcher.Invoke((Action)delegate
								{
									((MainWindow)App.object_0).LoadPdfOffset_0(Pdfversion);
								});
								oStream.Flush();
							}
							finally
							{
								oStream = null;
							}
							// A successful merge returns here, so the registration, handler wiring
							// and background thread below run only on a first load.
							return true;
						}
						catch (Exception exCombine)
						{
							// An error here is logged and control falls through to the first-load
							// path below, using docx.
							cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::UpdatePanel:Mergeing Multiple PDFs", exCombine, true);
						}
					}
					// After the registration above this holds whenever the stored entry is
					// non-null, so int_7 adds up page counts across loads.
					if (cGlobalSettings.dictionary_0.Count > 0 && cGlobalSettings.dictionary_0.ContainsKey(method_0()) && cGlobalSettings.dictionary_0[method_0()] != null && cGlobalSettings.dictionary_0[method_0()].Pages != null)
					{
						int_7 += docx.Pages.Count;
					}
					try
					{
						PdfDocument val4 = null;
						PdfLoadedDocument reloadedDoc = null;
						MemoryStream oStream = null;
						try
						{
							try
							{
								bool checkPdfLock = ((ucMain)((MainWindow)App.object_0).oMain).IsDigitalSignatureExistWithProtection(this);
								oStream = new MemoryStream();
								// method_11 takes docx directly unless bool_0 is set and either
								// the encryption level is OnlyAttachments or a protected signature
								// exists. In that case, and when the direct call throws, the pages
								// are copied into a new document, saved to memory, and the copy is
								// used instead.
								if (!(bool_0 && (eEncryptLevel_0 == eEncryptLevel.OnlyAttachments || checkPdfLock)))
								{
									try
									{
										method_11(docx);
										App.object_0.Dispatcher.Invoke((Action)delegate
										{
											((MainWindow)App.object_0).LoadPdfDir(loadDocPath);
										});
									}
									catch (Exception)
									{
										val4 = new PdfDocument();
										val4.ImportPageRange(docx, 0, docx.Pages.Count - 1);
										val4.Save(oStream);
										// Two separate documents are loaded from the same stream:
										// one becomes the stored entry and the other goes to
										// method_11.
										cGlobalSettings.dictionary_0[method_0()] = new PdfLoadedDocument(oStream);
										cGlobalSettings.dictionary_0[method_0()].EnableMemoryOptimization = true;
										reloadedDoc = new PdfLoadedDocument(oStream);
										method_11(reloadedDoc);
										App.object_0.Dispatcher.Invoke((Action)delegate
										{
											((MainWindow)App.object_0).LoadPdfDir(loadDocPath);
										});
									}
								}
								else
								{
									val4 = new PdfDocument();
									val4.ImportPageRange(docx, 0, docx.Pages.Count - 1);
									val4.Save(oStream);
									cGlobalSettings.dictionary_0[method_0()] = new PdfLoadedDocument(oStream);
									cGlobalSettings.dictionary_0[method_0()].EnableMemoryOptimization = true;
									reloadedDoc = new PdfLoadedDocument(oStream);
									method_11(reloadedDoc);
									App.object_0.Dispatcher.Invoke((Action)delegate
									{
										((MainWindow)App.object_0).LoadPdfDir(loadDocPath);
									});
								}
								// Runs on the UI thread. A conformance level other than None sets
								// bool_5 and builds strpdfAMessg, which the background thread
								// later receives.
								Dispatcher.Invoke((Action)delegate
								{
								PdfConformanceLevel conf = PdfConformanceLevel.None;
								if (singleThumbDocViewer.LoadedDocument != null && singleThumbDocViewer.LoadedDocument.Conformance != PdfConformanceLevel.None)
								{
									bool_5 = true;
									conf = singleThumbDocViewer.LoadedDocument.Conformance;
									conforMancePdf = ((MainWindow)App.object_0).GetConformance(conf);
									strpdfAMessg = string.Format(cResourceManager.GetString("IDS_PDFA_PREVENT_EDITING"), conforMancePdf);
									cGlobalSettings.cLogger_0.method_15(conforMancePdf + "--" + strpdfAMessg, false, true);
								}
								// Zoom is reset to the default and limited to 10–400 percent
								// before the event handlers are attached.
								singleThumbDocViewer.ZoomMode = ZoomMode.Default;
								zoomMode_0 = ZoomMode.Default;
								singleThumbDocViewer.MinimumZoomPercentage = 10;
								singleThumbDocViewer.MaximumZoomPercentage = 400;
								SizeChanged += UcMainPDFView_SizeChanged;
								singleThumbDocViewer.DocumentLoaded += SingleThumbDocViewer_DocumentLoaded;
								singleThumbDocViewer.CurrentPageChanged += SingleThumbDocViewer_CurrentPageChanged;
								singleThumbDocViewer.PageClicked += SingleThumbDocViewer_PageClicked;
								singleThumbDocViewer.MouseDoubleClick += SingleThumbDocViewer_MouseUp;
								singleThumbDocViewer.ZoomChanged += SingleThumbDocViewer_ZoomChanged;
								singleThumbDocViewer.TextSelectionCompleted += SingleThumbDocViewer_TextSelectionCompleted;
								singleThumbDocViewer.PreviewKeyDown += SingleThumbDocViewer_PreviewKeyDown;
								singleThumbDocViewer.PreviewMouseRightButtonUp += SingleThumbDocViewer_PreviewMouseDown;
								singleThumbDocViewer.PreviewMouseWheel += SingleThumbDocViewer_PreviewMouseWheel;
								singleThumbDocViewer.PageRedactor.RedactionApplied += PdfViewer_RedactionMarkAdded;
								singleThumbDocViewer.InkAnnotationChanged += singleThumbDocViewer_InkAnnotationChanged;
								singleThumbDocViewer.TextMarkupAnnotationChanged += singleThumbDocViewer_TextMarkupAnnotationChanged;
								singleThumbDocViewer.StickyNoteAnnotationChanged += singleThumbDocViewer_StickyNoteAnnotationChanged;
								singleThumbDocViewer.ShapeAnnotationChanged += singleThumbDocViewer_ShapeAnnotationChanged;
								singleThumbDocViewer.FreeTextAnnotationChanged += singleThumbDocViewer_FreeTextAnnotationChanged;
								singleThumbDocViewer.FormFieldClicked += SingleThumbDocViewer_FormFieldClicked;
								});
								// The trial watermark depends only on trial mode.
								// LoadPdfSingleText_0 needs object_1 to be set and any one of the
								// listed conditions to hold.
								App.object_0.Dispatcher.Invoke((Action)delegate
								{
									if (cGlobalSettings.IsAppInTrialMode())
									{
										((MainWindow)App.object_0).LoadWaterMarkConst();
									}
									if (cGlobalSettings.object_1 != null && (App.HardcodedPDFWaterMarkAllowed || string.IsNullOrEmpty(string_2) || isLoadDoc || cGlobalSettings.dictionary_0 == null || cGlobalSettings.dictionary_0.Count == 0))
									{
										((MainWindow)App.object_0).LoadPdfSingleText_0();
									}
								});
							}
							catch (Exception exCombine)
							{
								cGlobalSettings.cLogger_0.method_16("MainPDFViewModel::LoadPDFSingleView()inside block", exCombine, true);
							}
						}
						finally
						{
							// Runs whether or not the block above threw. The temporary document is
							// closed with true, and the reloaded copy's reference is just dropped.
							if (val4 != null)
							{
								val4.Close(true);
							}
							val4 = null;
							if (oStream != null)
							{
								oStream.Flush();
							}
							if (reloadedDoc != null)
							{
								reloadedDoc = null;
							}
						}
						val4 = null;
						oStream = null;
					}
					catch (Exception exCombine)
					{
						cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::Load PDF", exCombine, true);
					}
					// Started after the load steps whatever their outcome. It captures docx, the
					// path and the conformance message, runs at lowest priority, and as a
					// background thread it does not keep the process alive.
					new Thread((ThreadStart)delegate
					{
						new ov { ucSingleThumbNailView_0 = this, pdfLoadedDocument_0 = docx, string_1 = loadDocPath, string_0 = strpdfAMessg }.method_4();
					})
					{
						Name = "HomePageThumbnailExtract",
						Priority = ThreadPriority.Lowest,
						IsBackground = true
					}.Start();
				}
				catch (Exception exCombine)
				{
					cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::LoadPdfDocument()", exCombine, true);
				}
			}
			finally
			{
				App.smethod_0();
			}
			return bSuccess;
		}

		/// <summary>
		/// Sets Flatten on every PdfLoadedWatermarkAnnotation of every page. An exception is logged
		/// and stops the scan, and annotations already marked stay marked.
		/// </summary>
		private void FlattenWatermarkAnnotations(PdfLoadedDocument document)
		{
			try
			{
				for (int i = 0; i < document.Pages.Count; i++)
				{
					for (int j = 0; j < document.Pages[i].Annotations.Count; j++)
					{
						if (document.Pages[i].Annotations[j] is PdfLoadedWatermarkAnnotation)
						{
							document.Pages[i].Annotations[j].Flatten = true;
						}
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::LoadPdfDocument()", ex, true);
			}
		}

		/// <summary>
		/// Keeps the thumbnail height at int_4 and scales the width to the page's aspect ratio.
		/// With int_4 = 200 and a 612×792 page at 0° the factor is 200/792 and the width is 154. At
		/// 90° the sides swap: the factor is 200/612 and the width is 258. The width is written
		/// back to int_3, so later pages start from it. Other rotation values keep the previous
		/// int_3, and the method always returns true.
		/// </summary>
		internal bool FitThumbnailWidth(cPDFLoadDoc p)
		{
			p.PDFWidth = int_3;
			p.PDFHeight = int_4;
			switch (p.LoadPdfPage.Rotation)
			{
			case PdfPageRotateAngle.RotateAngle0:
			case PdfPageRotateAngle.RotateAngle180:
			{
				float num2 = int_4 / (float)p.method_19().Height;
				p.PDFWidth = (int)(p.method_19().Width * num2);
				int_3 = p.PDFWidth;
				break;
			}
			case PdfPageRotateAngle.RotateAngle90:
			case PdfPageRotateAngle.RotateAngle270:
			{
				float num = int_4 / (float)p.method_19().Width;
				p.PDFWidth = (int)(p.method_19().Height * num);
				int_3 = p.PDFWidth;
				break;
			}
			}
			return true;
		}

		/// <summary>
		/// Only view values 0–2 update the options panel. Any other value just refreshes the list.
		/// </summary>
		private void RefreshThumbnailList()
		{
			lstpdfRearranger.Items.Refresh();
			switch ((int)eThumbView_0)
			{
			case 0:
				((MainWindow)App.object_0).UpdateViezOptionPanel(eThumbView_0);
				break;
			case 1:
				((MainWindow)App.object_0).UpdateViezOptionPanel(eThumbView_0);
				break;
			case 2:
				((MainWindow)App.object_0).UpdateViezOptionPanel(eThumbView_0);
				break;
			}
		}

		/// <summary>
		/// Id is firstPageId + pageIndex and the page number is one more: firstPageId 10 with
		/// pageIndex 2 gives Id 12 and page 13. PageVisibleIndex is the count before adding, which
		/// is the new entry's position. Size 200×200 and an empty thumbnail path act as
		/// placeholders until a thumbnail is made.
		/// </summary>
		private void AddPdfPage(int firstPageId, PdfLoadedDocument document, int pageIndex, int sourceIndex, int sourceType)
		{
			try
			{
				ObservableCollection<cPDFLoadDoc> pdfPages = singleThumbNailViewModel_0.pdfPages;
				cPDFLoadDoc val = new cPDFLoadDoc
				{
					Id = firstPageId + pageIndex
				};
				val.method_2(method_0());
				val.nPageNumber = firstPageId + pageIndex + 1;
				val.method_8(document.Pages.Count);
				val.PageVisibleIndex = singleThumbNailViewModel_0.pdfPages.Count;
				val.method_6(sourceIndex);
				val.method_10(sourceType);
				val.IsSelectedOption = false;
				val.IsSelectedChk = false;
				val.PDFWidth = 200;
				val.PDFHeight = 200;
				val.LoadPdfPage = (PdfLoadedPage)document.Pages[pageIndex];
				val.method_20(document.Pages[pageIndex].Size);
				val.PageThumbPath = "";
				pdfPages.Add(val);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("UpdatePanel:: While add pdfpages in collection: ", ex, true);
			}
		}

		/// <summary>
		/// Moves the last N pages, where N is the count of cGlobalSettings.list_2, to insertIndex,
		/// and advances the caller's index past them. From A B C D E with N = 2 and index 1, the
		/// list becomes A E B C D and then A E D B C, so the moved pages end up in reverse order.
		/// Every page is then renumbered so that Id and PageVisibleIndex equal its position and
		/// nPageNumber is one more.
		/// </summary>
		private void MoveInsertedPages(ref int insertIndex)
		{
			try
			{
				if (cGlobalSettings.list_2 != null && cGlobalSettings.list_2.Count > 0)
				{
					for (int i = 0; i < cGlobalSettings.list_2.Count; i++)
					{
						cPDFLoadDoc lastPage = singleThumbNailViewModel_0.pdfPages.LastOrDefault();
						singleThumbNailViewModel_0.pdfPages.Remove(lastPage);
						singleThumbNailViewModel_0.pdfPages.Insert(insertIndex, lastPage);
						insertIndex++;
					}
				}
				for (int j = 0; j < singleThumbNailViewModel_0.pdfPages.Count; j++)
				{
					singleThumbNailViewModel_0.pdfPages[j].Id = j;
					singleThumbNailViewModel_0.pdfPages[j].PageVisibleIndex = j;
					singleThumbNailViewModel_0.pdfPages[j].nPageNumber = j + 1;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("setPdfPages: Before insert pages from Pdf", ex, true);
			}
		}

		/// <summary>
		/// Sets the page's numbers to the target position, reinserts it there, then adds one to the
		/// numbers of every later page. Dispatcher.Invoke waits for each delegate to finish, so
		/// each delegate reads i before the loop moves on.
		/// </summary>
		private void MovePageTo(cPDFLoadDoc page, int insertIndex)
		{
			try
			{
				page.Id = insertIndex;
				page.PageVisibleIndex = page.Id;
				page.nPageNumber = page.Id + 1;
				singleThumbNailViewModel_0.pdfPages.Remove(page);
				singleThumbNailViewModel_0.pdfPages.Insert(insertIndex, page);
				Thread.Sleep(100);
				for (int i = insertIndex + 1; i < singleThumbNailViewModel_0.pdfPages.Count; i++)
				{
					Dispatcher.Invoke((Action)delegate
					{
						singleThumbNailViewModel_0.pdfPages[i].Id += 1;
						singleThumbNailViewModel_0.pdfPages[i].PageVisibleIndex += 1;
						singleThumbNailViewModel_0.pdfPages[i].nPageNumber += 1;
					});
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("setPdfPages: Before insert pages", ex, true);
			}
		}

		private void UpdateSidePanels(bool value)
		{
			LoadImages(value);
		}

		private void UpdateSidePanelsAndMain(bool value)
		{
			OnItemDropInListView(value);
			((ucMain)((MainWindow)App.object_0).oMain).method_72();
		}

		private void RefreshTabItem()
		{
			App.smethod_2((Window)App.object_0, TabItemID, 1);
		}

		/// <summary>
		/// The page is removed by its Id, so the Id must match its position in the document.
		/// </summary>
		private void RemovePageFromDocument(cPDFLoadDoc page)
		{
			PDFActionManager.smethod_1().RemovePage(new List<int> { page.Id });
		}

		/// <summary>
		/// Each call of the returned function gives the next index from startIndex (3, 4, 5, …) and
		/// always returns true. The counter lives in the closure, so each pass needs a new
		/// assigner, and under deferred LINQ the indexes are assigned only when the query is
		/// enumerated.
		/// </summary>
		private static Func<cPDFLoadDoc, bool> CreatePageIndexAssigner(int startIndex)
		{
			int nextIndex = startIndex;
			return delegate (cPDFLoadDoc p)
			{
				p.PageVisibleIndex = nextIndex++;
				return true;
			};
		}

		/// <summary>The open document's current content (unsaved edits included), saved to a new stream.</summary>
		internal System.IO.MemoryStream memoryStream
		{
			// Each read saves into a new stream that the caller owns, rewound so it reads from the
			// start. It throws if no document is loaded in the viewer.
			get
			{
				System.IO.MemoryStream stream = new System.IO.MemoryStream();
				singleThumbDocViewer.LoadedDocument.Save(stream);
				stream.Position = 0;
				return stream;
			}
		}
	}
}
