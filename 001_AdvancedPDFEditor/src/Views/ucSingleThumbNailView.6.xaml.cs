namespace AdvancedPDFEditor.Views
{
    using AdvancedPDFEditor.UserControls;
    using AdvancedPDFEditor.ViewModels;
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
					if (oDuplicateDoc != null)
					{
						docx = oDuplicateDoc;
					}
					else
					{
						method_7(loadDocPath, ref docx, ref isLoadDoc);
						if (docx == null && isLoadDoc)
						{
							if (App.glEnOxfulL.FfafIhnHwLD != null && App.glEnOxfulL.FfafIhnHwLD.MultiTabItems != null && App.glEnOxfulL.FfafIhnHwLD.MultiTabItems.Count > 0)
							{
								Dispatcher.Invoke((Action)delegate
								{
									method_8(loadDocPath);
								});
							}
							return false;
						}
						Dispatcher.Invoke((Action)delegate
						{
							if (cGlobalSettings.ShowMessageOnce == cClientEnum.eMessageControl.None)
							{
								cGlobalSettings.ShowMessageOnce = cClientEnum.eMessageControl.Shown;
								cGlobalSettings.oClientMsg.MsgBoxShow(cResourceManager.GetString("Msg_DocPagecontainemptypages"), MessageBoxButton.OK, MessageBoxImage.Information);
							}
						});
						if (docx == null || (docx.Pages != null && docx.Pages.Count == 0))
						{
							return false;
						}
					}
					bSuccess = true;
					if (!cGlobalSettings.dictionary_0.ContainsKey(method_0()))
					{
						cGlobalSettings.dictionary_0.Add(method_0(), docx);
					}
					else
					{
						try
						{
							MemoryStream oStream = null;
							PdfDocument.EnableThreadSafe = true;
							docx.EnableMemoryOptimization = true;
							PdfDocument val = new PdfDocument();
							try
							{
								if (cGlobalSettings.dictionary_0[method_0()] != null)
								{
									cGlobalSettings.dictionary_0[method_0()].Save();
								}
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
								cGlobalSettings.cLogger_0.method_16("Unable to combined pdf pages:", exCombine, logRequired: true);
								App.object_0.Dispatcher.Invoke((Action)delegate
								{
									cGlobalSettings.oClientMsg.MsgBoxShow(cResourceManager.GetString("PDF_ERROR"), MessageBoxButton.OK, MessageBoxImage.Information);
								});
								return false;
							}
							oStream = null;
							try
							{
								oStream = new MemoryStream();
								val.Save(oStream);
								PdfVersion Pdfversion = cGlobalSettings.dictionary_0[method_0()].FileStructure.Version;
								cGlobalSettings.dictionary_0[method_0()] = new PdfLoadedDocument(oStream);
								cGlobalSettings.dictionary_0[method_0()].EnableMemoryOptimization = true;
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
							return true;
						}
						catch (Exception exCombine)
						{
							cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::UpdatePanel:Mergeing Multiple PDFs", exCombine, logRequired: true);
						}
					}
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
								bool checkPdfLock = ((ucMain)((MainWindow)App.object_0).oMain).method_89(this);
								oStream = new MemoryStream();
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
								PdfConformanceLevel conf = PdfConformanceLevel.None;
								if (singleThumbDocViewer.LoadedDocument != null && singleThumbDocViewer.LoadedDocument.Conformance != PdfConformanceLevel.None)
								{
									bool_5 = true;
									conf = singleThumbDocViewer.LoadedDocument.Conformance;
									conforMancePdf = ((MainWindow)App.object_0).GetConformance(conf);
									strpdfAMessg = string.Format(cResourceManager.GetString("IDS_PDFA_PREVENT_EDITING"), conforMancePdf);
									cGlobalSettings.cLogger_0.method_15(conforMancePdf + "--" + strpdfAMessg, false, true);
								}
								singleThumbDocViewer.ZoomMode = ZoomMode.Default;
								zoomMode_0 = ZoomMode.Default;
								singleThumbDocViewer.MinimumZoomPercentage = 10;
								singleThumbDocViewer.MaximumZoomPercentage = 400;
								SizeChanged += method_15;
								singleThumbDocViewer.DocumentLoaded += method_23;
								singleThumbDocViewer.CurrentPageChanged += method_24;
								singleThumbDocViewer.PageClicked += method_29;
								singleThumbDocViewer.MouseDoubleClick += method_28;
								singleThumbDocViewer.ZoomChanged += method_26;
								singleThumbDocViewer.TextSelectionCompleted += method_14;
								singleThumbDocViewer.PreviewKeyDown += method_13;
								singleThumbDocViewer.PreviewMouseRightButtonUp += method_12;
								singleThumbDocViewer.PreviewMouseWheel += method_25;
								singleThumbDocViewer.PageRedactor.RedactionApplied += method_31;
								singleThumbDocViewer.InkAnnotationChanged += method_40;
								singleThumbDocViewer.TextMarkupAnnotationChanged += method_41;
								singleThumbDocViewer.StickyNoteAnnotationChanged += method_42;
								singleThumbDocViewer.ShapeAnnotationChanged += method_43;
								singleThumbDocViewer.FreeTextAnnotationChanged += method_44;
								singleThumbDocViewer.FormFieldClicked += SingleThumbDocViewer_FormFieldClicked;
								App.object_0.Dispatcher.Invoke((Action)delegate
								{
									if (!cGlobalSettings.object_0.Unlockflag)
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
								cGlobalSettings.cLogger_0.method_16("MainPDFViewModel::LoadPDFSingleView()inside block", exCombine, logRequired: true);
							}
						}
						finally
						{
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
						cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::Load PDF", exCombine, logRequired: true);
					}
					new Thread((ThreadStart)delegate
					{
						method_4(loadDocPath, docx);
					})
					{
						Name = "HomePageThumbnailExtract",
						Priority = ThreadPriority.Lowest,
						IsBackground = true
					}.Start();
				}
				catch (Exception exCombine)
				{
					cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::LoadPdfDocument()", exCombine, logRequired: true);
				}
			}
			finally
			{
				App.smethod_0();
			}
			return bSuccess;
		}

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
				cGlobalSettings.cLogger_0.method_16("ucPdfViewer.cs::LoadPdfDocument()", ex, logRequired: true);
			}
		}

		private bool FitThumbnailWidth(cPDFLoadDoc p)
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

		private void RefreshThumbnailList()
		{
			lstpdfRearranger.Items.Refresh();
			switch ((int)eThumbView_0)
			{
			case 0:
				((MainWindow)App.object_0).method_77(eThumbView_0);
				break;
			case 1:
				((MainWindow)App.object_0).method_77(eThumbView_0);
				break;
			case 2:
				((MainWindow)App.object_0).method_77(eThumbView_0);
				break;
			}
		}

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
				cGlobalSettings.cLogger_0.method_16("UpdatePanel:: While add pdfpages in collection: ", ex, logRequired: true);
			}
		}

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
				cGlobalSettings.cLogger_0.method_16("setPdfPages: Before insert pages from Pdf", ex, logRequired: true);
			}
		}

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
				cGlobalSettings.cLogger_0.method_16("setPdfPages: Before insert pages", ex, logRequired: true);
			}
		}

		private void UpdateSidePanels(bool value)
		{
			method_18(value);
		}

		private void UpdateSidePanelsAndMain(bool value)
		{
			method_22(value);
			((ucMain)((MainWindow)App.object_0).oMain).method_72();
		}

		private void RefreshTabItem()
		{
			App.smethod_2((Window)App.object_0, TabItemID, 1);
		}

		private void RemovePageFromDocument(cPDFLoadDoc page)
		{
			PDFActionManager.smethod_1().RemovePage(page);
		}

		private static Func<cPDFLoadDoc, bool> CreatePageIndexAssigner(int startIndex)
		{
			int nextIndex = startIndex;
			return delegate (cPDFLoadDoc p)
			{
				p.PageVisibleIndex = nextIndex++;
				return true;
			};
		}
	}
}
