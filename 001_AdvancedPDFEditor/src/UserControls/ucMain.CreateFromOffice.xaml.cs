/*
 * Four click handlers on the main control that convert a PowerPoint, XPS, Excel or set of image
 * files chosen in an OpenFileDialog into a PDF and open it in a tab. Each disables App.object_0
 * and calls method_45 with its eActionConvert kind. It then runs the conversion through
 * PdfCreate.Instance on a thread-pool task and resumes on the UI thread. There it calls method_46,
 * and on success method_47, before passing the output path to the tab view model's method_19. The
 * output path comes from GetFileNameWhenfilealreadyexist applied to a path built from the source
 * file, and the multi-tab view is created on first use.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Microsoft.Win32;
using Syncfusion.Pdf;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TelveVio;

namespace AdvancedPDFEditor.UserControls
{
	public partial class ucMain : UserControl
	{
		
		/// <summary>
		/// Converts one PowerPoint file; the conversion writes straight to outputPath, so only a
		/// success flag comes back.
		/// </summary>
		internal async void btnPppToPdf_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog
				{
					Filter = "PowerPoint file(*.pptx; *.ppt;)| *.pptx; *.ppt;",
					Multiselect = false,
					Title = "Open"
				};
				// ShowDialog returns null or false when the user cancels, and then nothing is
				// disabled or changed.
				bool? flag = openFileDialog.ShowDialog();
				if (flag == true)
				{
					App.object_0.IsEnabled = false;
					method_45(eActionConvert.PptToPDF);
					bool converted = false;
					// The output path is derived from the source path before the task starts, so
					// the background conversion gets a fixed target.
					string outputPath = GetFileNameWhenfilealreadyexist(openFileDialog.FileName);
					// The lambda stores its result in the captured converted flag, which the code
					// below reads instead of the task's result.
					Task<bool> task = Task.Run<bool>(delegate
					{
						return converted = PdfCreate.Instance.AsposePptToPdfConvert(openFileDialog.FileName, outputPath);
					});
					// If the task has already finished, execution continues without yielding;
					// either way converted is set before it is read.
					if (!task.IsCompleted)
					{
						await task;
					}
					if (converted)
					{
						method_46();
						method_47(outputPath, eActionConvert.PptToPDF, false);
						MultiTabViewModel fileOpenAndSave = App.AppViewModel.TabsViewModel;
						fileOpenAndSave.method_19(outputPath);
						// SingleOrDefault yields null when no tab is selected and throws when
						// several are, which ends in the catch below.
						TabItemModel selectedTab = fileOpenAndSave.MultiTabItems.Where((TabItemModel x) => x.IsSelected).SingleOrDefault<TabItemModel>();
						if (selectedTab != null)
						{
							// The first conversion creates the tab view and adds it to grdTab
							// without setting an index; later ones only move the selection.
							if (App.object_0.ucMultiTabView_0 == null)
							{
								App.object_0.ucMultiTabView_0 = new ucMultiTabView();
								App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
							}
							else
							{
								// TabItemID is treated as one-based, so a tab with ID 3 selects
								// index 2.
								App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = selectedTab.TabItemID - 1;
							}
						}
						App.object_0.oMain.grdBottom.Visibility = Visibility.Visible;
						App.object_0.oMain.grdDropImage.Visibility = Visibility.Collapsed;
						App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;
						App.object_0.IsEnabled = true;
					}
					else
					{
						method_46();
						App.object_0.IsEnabled = true;
						App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
					}
				}
			}
			catch (Exception)
			{
				App.object_0.IsEnabled = true;
			}
		}

		/// <summary>
		/// Converts one XPS file into an in-memory PdfDocument, which is saved on the UI thread
		/// after the task ends.
		/// </summary>
		internal async void btnXpsToPdf_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog
				{
					Filter = "Xps file (*.Xps)|*.Xps",
					Multiselect = false,
					Title = "Open"
				};
				bool? flag = openFileDialog.ShowDialog();
				if (flag == true)
				{
					App.object_0.IsEnabled = false;
					PdfDocument pdfDocument = null;
					method_45(eActionConvert.XpsToPDF);
					// The same document reaches both convertedDocument and the captured
					// pdfDocument, so the null check on pdfDocument covers both.
					PdfDocument convertedDocument = await Task.Run<PdfDocument>(delegate
					{
						return pdfDocument = PdfCreate.Instance.XpsToPdf(openFileDialog.FileName);
					});
					if (pdfDocument != null)
					{
						// The output path is taken from the XPS file's path only after conversion
						// succeeds.
						string fileNameWhenfilealreadyexist = GetFileNameWhenfilealreadyexist(openFileDialog.FileName);
						convertedDocument.Save(fileNameWhenfilealreadyexist);
						method_46();
						method_47(fileNameWhenfilealreadyexist, eActionConvert.XpsToPDF, false);
						MemoryStream memoryStream = new MemoryStream();
						convertedDocument.Save(memoryStream);
						// The document is disposed only after both saves, since each save needs it
						// open.
						convertedDocument.Dispose();
						MultiTabViewModel fileOpenAndSave = App.AppViewModel.TabsViewModel;
						fileOpenAndSave.method_19(fileNameWhenfilealreadyexist);
						TabItemModel selectedTab = fileOpenAndSave.MultiTabItems.Where((TabItemModel x) => x.IsSelected).SingleOrDefault<TabItemModel>();
						if (selectedTab != null)
						{
							if (App.object_0.ucMultiTabView_0 == null)
							{
								App.object_0.ucMultiTabView_0 = new ucMultiTabView();
								App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
							}
							else
							{
								App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = selectedTab.TabItemID - 1;
							}
						}
						App.object_0.oMain.grdBottom.Visibility = Visibility.Visible;
						App.object_0.oMain.grdDropImage.Visibility = Visibility.Collapsed;
						App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;
						memoryStream = null;
						selectedTab = null;
					}
					else
					{
						method_46();
						App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
					}
					// Runs after both the success and the failure branch, so the window is
					// re-enabled either way.
					App.object_0.IsEnabled = true;
					pdfDocument = null;
				}
			}
			catch (Exception)
			{
				method_46();
				App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
				App.object_0.IsEnabled = true;
			}
		}

		/// <summary>
		/// Merges one or more selected images into a single Aspose document; FileName is the first
		/// selected file.
		/// </summary>
		internal async void btnImagesToPDf_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog
				{
					Filter = "Images (*.BMP;*.JPEG;*.JPG;*.GIF;*.TIFF;*.PNG)|*.BMP;*.JPEG;*.JPG;*.GIF;*.TIFF;*.PNG|All files (*.*)|*.*",
					Multiselect = true,
					Title = "Open"
				};
				bool? flag = openFileDialog.ShowDialog();
				string fileName;
				if (flag == true)
				{
					App.object_0.IsEnabled = false;
					method_45(eActionConvert.ImageToPDF);
					fileName = string.Empty;
					Aspose.Pdf.Document document = null;
					await Task.Run<Aspose.Pdf.Document>(delegate
					{
						return document = PdfCreate.Instance.CreatePdfFromImagesAspose(openFileDialog.FileNames);
					});
					if (document != null)
					{
						// With several images the PDF is named after their folder: for
						// C:\Photos\Trip it is Trip.pdf, and the combined path becomes
						// C:\Photos\Trip\Trip.pdf.
						if (openFileDialog.FileNames.Length > 1)
						{
							string folderPdfName = string.Concat(Path.GetDirectoryName(openFileDialog.FileName), ".pdf");
							fileName = Path.GetFileName(folderPdfName);
						}
						else
						{
							// A single image keeps its base name, so C:\Photos\a.jpg becomes
							// C:\Photos\a.pdf.
							fileName = Path.GetFileNameWithoutExtension(openFileDialog.FileName) + ".pdf";
						}
						string outputPath = GetFileNameWhenfilealreadyexist(Path.Combine(Path.GetDirectoryName(openFileDialog.FileName), fileName));
						// Paths longer than 248 characters are not saved; the user gets the
						// too-long message instead.
						if (outputPath.Length <= 248)
						{
							document.Save(outputPath);
							method_46();
							method_47(outputPath, eActionConvert.ImageToPDF, false);
							document.Dispose();
							MultiTabViewModel fileOpenAndSave = App.AppViewModel.TabsViewModel;
							fileOpenAndSave.method_19(outputPath);
							TabItemModel selectedTab = fileOpenAndSave.MultiTabItems.Where((TabItemModel x) => x.IsSelected).SingleOrDefault<TabItemModel>();
							if (selectedTab != null)
							{
								if (App.object_0.ucMultiTabView_0 == null)
								{
									App.object_0.ucMultiTabView_0 = new ucMultiTabView();
									App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
								}
								else
								{
									App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = selectedTab.TabItemID - 1;
								}
							}
							App.object_0.oMain.grdBottom.Visibility = Visibility.Visible;
							App.object_0.oMain.grdDropImage.Visibility = Visibility.Collapsed;
							App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;
							outputPath = null;
							selectedTab = null;
						}
						else
						{
							App.object_0.IsEnabled = true;
							method_46();
							App.object_0.method_34(cResourceManager.GetString("IDS_FILEPATHTOOLONG_MSG"), App.object_0, false);
							// Returns early, so the shared re-enable step after the if is skipped;
							// the window is re-enabled just above.
							return;
						}
					}
					else
					{
						method_46();
						App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
					}
					App.object_0.IsEnabled = true;
					document = null;
					fileName = null;
				}
			}
			catch (Exception)
			{
				method_46();
				App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
				App.object_0.IsEnabled = true;
			}
		}

		/// <summary>
		/// Converts one spreadsheet, including csv and ods files, using the same flag-and-await
		/// pattern as the PowerPoint handler.
		/// </summary>
		internal async void btnOpenExcelToPDF_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				OpenFileDialog openFileDialog = new OpenFileDialog
				{
					Filter = "Excel file (*.xlsx;*.xls;*.xlsm;*.csv;*.ods;)|*.xlsx;*.xls;*.xlsm;*.csv;*.ods;",
					Multiselect = false,
					Title = "Open"
				};
				bool? flag = openFileDialog.ShowDialog();
				if (flag == true)
				{
					App.object_0.IsEnabled = false;
					method_45(eActionConvert.ExcelToPDF);
					bool converted = false;
					string outputPath = GetFileNameWhenfilealreadyexist(openFileDialog.FileName);
					Task<bool> task = Task.Run<bool>(delegate
					{
						// The converter writes to outputPath itself; only the success flag comes
						// back through the captured variable.
						return converted = PdfCreate.Instance.AsposeExcelToPdfConvert(openFileDialog.FileName, outputPath);
					});
					if (!task.IsCompleted)
					{
						await task;
					}
					if (converted)
					{
						method_46();
						method_47(outputPath, eActionConvert.ExcelToPDF, false);
						MultiTabViewModel fileOpenAndSave = App.AppViewModel.TabsViewModel;
						fileOpenAndSave.method_19(outputPath);
						TabItemModel selectedTab = fileOpenAndSave.MultiTabItems.Where((TabItemModel x) => x.IsSelected).SingleOrDefault<TabItemModel>();
						if (selectedTab != null)
						{
							if (App.object_0.ucMultiTabView_0 == null)
							{
								App.object_0.ucMultiTabView_0 = new ucMultiTabView();
								App.object_0.oMain.grdTab.Children.Add(App.object_0.ucMultiTabView_0);
							}
							else
							{
								App.object_0.ucMultiTabView_0.tabControl.SelectedIndex = selectedTab.TabItemID - 1;
							}
						}
						App.object_0.oMain.grdBottom.Visibility = Visibility.Visible;
						App.object_0.oMain.grdDropImage.Visibility = Visibility.Collapsed;
						App.object_0.oMain.stkPageViewer.Visibility = Visibility.Visible;
						App.object_0.IsEnabled = true;
					}
					else
					{
						method_46();
						App.object_0.IsEnabled = true;
						App.object_0.method_34(cResourceManager.GetString("IDS_CREATE_EXCEPTION_MSG"), App.object_0, false);
					}
				}
			}
			catch (Exception)
			{
				App.object_0.IsEnabled = true;
			}
		}
	}
}
