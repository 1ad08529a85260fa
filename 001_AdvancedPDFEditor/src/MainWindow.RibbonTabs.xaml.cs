/*
 * Ribbon and window handlers for the main PDF editor window, reached mostly through the shared
 * window held in App.object_0 and the active document view returned by
 * cGlobalSettings.smethod_126. The Annotate, Edit, Views, Pages and Create handlers share one
 * pattern: bring the main workspace in front of the home screen, call SaveAndReload on the current
 * document, and stop if it returns false. Otherwise they set SelectionType and eMainAction_0, put
 * the matching action panel into stkChildrens, and send a tracking event. Other helpers unprotect
 * a document, open Explorer at a path, check the OS name, fetch missing Aspose or OCR components,
 * and open the purchase page. Each method logs exceptions through cLogger_0.method_16 instead of
 * rethrowing them.
 */
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;
namespace AdvancedPDFEditor
{
    using AdvancedPDFEditor.UserControls;
    using AdvancedPDFEditor.Views;
    using Microsoft.Win32;
    using Syncfusion.Pdf.Parsing;
    using Syncfusion.Pdf.Security;
    using Syncfusion.Windows.PdfViewer;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;
    public partial class MainWindow : Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Limits the item scroller's height by window state: 360 when the window is Normal, and
		/// 550 for any other state, such as maximized. The check is skipped while oMain is still
		/// null.
		/// </summary>
		private void zControl_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			if (((Window)App.object_0).WindowState == WindowState.Normal)
			{
				if (((MainWindow)App.object_0).oMain != null)
				{
					((ucMain)((MainWindow)App.object_0).oMain).scvItems.MaxHeight = 360d;
				}
			}
			else if (((MainWindow)App.object_0).oMain != null)
			{
				((ucMain)((MainWindow)App.object_0).oMain).scvItems.MaxHeight = 550d;
			}
		}
		/// <summary>
		/// Starts removing protection from the document behind thumbNailView. It loads the file
		/// with string_1 as the password, or with string_2 when string_1 is empty. If the document
		/// carries non-default permissions and string_2 is empty, it asks for the password first.
		/// It then opens frmSetPasswordWithRestriction in Unprotect mode, tagged with the tab ID,
		/// inside the progress overlay.
		/// </summary>
		internal void method_50(AdvancedPDFEditor.Views.ucSingleThumbNailView thumbNailView)
		{
			try
			{
				PdfLoadedDocument pdfLoadedDocument = null;
				if (thumbNailView != null)
				{
					try
					{
						// A load failure is swallowed here, so pdfLoadedDocument stays null. The
						// access on the next check then throws, the outer catch takes it, and the
						// unprotect dialog opens without the password prompt.
						try
						{
							if (string.IsNullOrEmpty(thumbNailView.string_1))
							{
								pdfLoadedDocument = new PdfLoadedDocument(thumbNailView.method_2(), thumbNailView.string_2);
							}
							else
							{
								pdfLoadedDocument = new PdfLoadedDocument(thumbNailView.method_2(), thumbNailView.string_1);
							}
						}
						catch (Exception)
						{
						}
						// The nullable bool is null when Security is null or string_2 is
						// non-empty, and GetValueOrDefault turns that null into false. The prompt
						// therefore appears only when the permissions differ from Default and no
						// password is held yet.
						if (((pdfLoadedDocument.Security != null && string.IsNullOrEmpty(thumbNailView.string_2)) ? new bool?(pdfLoadedDocument.Security.Permissions != PdfPermissionsFlags.Default) : null).GetValueOrDefault())
						{
							((DispatcherObject)App.object_0).Dispatcher.Invoke(delegate
							{
								// The dialog runs through the window's Dispatcher because this
								// method may run off the UI thread, and WPF windows must be
								// created on the dispatcher thread.
								bool? showDialog = new AdvancedPDFEditor.Views.frmPasswordWindow(thumbNailView.string_2).ShowDialog();
								if (showDialog.HasValue)
								{
									// Stores 1 when the dialog returned true and 3 when it
									// returned false. A null result leaves int_0 unchanged.
									this.int_0 = ((!showDialog.GetValueOrDefault()) ? 3 : 1);
								}
							});
							// A 3 means the password prompt was cancelled. The progress window is
							// closed and the unprotect dialog is never shown.
							if (((MainWindow)App.object_0).int_0 == 3)
							{
								if (((MainWindow)App.object_0).frmWait_0 != null)
								{
									((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmWait_0, (Window)App.object_0);
								}
								return;
							}
						}
						// Drops the reference to the probe document once the permission check is
						// done.
						pdfLoadedDocument = null;
					}
					catch (Exception)
					{
					}
					((MainWindow)App.object_0).frmSetPasswordWithRestriction_0 = new AdvancedPDFEditor.Views.frmSetPasswordWithRestriction();
					((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.Owner = ((Window)App.object_0);
					((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.SecurityAction = eSecurityAction.Unprotect;
					((MainWindow)App.object_0).frmSetPasswordWithRestriction_0.Tag = thumbNailView.TabItemID.ToString();
					((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmSetPasswordWithRestriction_0, (Window)App.object_0, true);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("UnprotecPdf:", ex, true);
			}
		}
		/// <summary>
		/// Starts Windows Explorer on path. With select true, the /select switch opens the parent
		/// folder with the item highlighted, and with false, /open opens the path itself. For
		/// example, "C:\a\b.pdf" with select true gives the arguments /e, /select, "C:\a\b.pdf".
		/// The quotes keep paths with spaces as one argument.
		/// </summary>
		internal void method_51(string path, bool select = true)
		{
			string text = string.Empty;
			try
			{
				if (!select)
				{
					text = string.Format("/e, /open, \"{0}\"", path);
				}
				else
				{
					text = string.Format("/e, /select, \"{0}\"", path);
				}
				ProcessStartInfo startInfo = new ProcessStartInfo
				{
					FileName = "explorer",
					Arguments = text
				};
				global::System.Diagnostics.Process.Start(startInfo);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("MainWindow:OpenLocationbyPath:", ex, true);
			}
			finally
			{
				text = null;
			}
		}
		/// <summary>
		/// Reads ProductName from the local machine's Windows NT CurrentVersion registry key.
		/// Returns true only when that name begins with "Windows 10".
		/// </summary>
		public bool method_52()
		{
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion");
			string productName = (string)registryKey.GetValue("ProductName");
			return productName.StartsWith("Windows 10");
		}
		/// <summary>
		/// When bool_5 is false and Aspose.PDF.dll exists in the folder from smethod_74, runs
		/// method_54 on a separate thread named "License Register", so the check does not block the
		/// caller.
		/// </summary>
		internal void method_53()
		{
			try
			{
				if (!cGlobalSettings.bool_5 && File.Exists(System.IO.Path.Combine(cGlobalSettings.smethod_74(), "Aspose.PDF.dll")))
				{
					new Thread((ThreadStart)(() => ((MainWindow)App.object_0).method_54()))
					{
						Name = "License Register"
					}.Start();
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("MainWindow:checkLicense:", ex, true);
			}
		}
		/// <summary>
		/// Makes sure Aspose.PDF.dll is in the application's base directory. If it is missing and
		/// smethod_46 is true, it downloads the components with DownloadConversionComponents(2). On
		/// success it restores the window's Opacity and clears its Effect. Returns false after a
		/// message when the download fails or smethod_46 is false.
		/// </summary>
		internal bool method_54()
		{
			try
			{
				string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
				string componentPath = System.IO.Path.Combine(baseDirectory, "Aspose.PDF.dll");
				if (!File.Exists(componentPath))
				{
					if (AppFunctions.smethod_46())
					{
						if (!App.DownloadConversionComponents(2))
						{
							((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NOTFOUND_REQUIRED_COMPONENTS"), (Window)App.object_0, false);
							return false;
						}
						((UIElement)App.object_0).Opacity = 1d;
						((UIElement)App.object_0).Effect = null;
					}
					else
					{
						((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_INTERNET_REQUIRED_COMPONENTS"), (Window)App.object_0, false);
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				// An exception is only logged, and execution falls through to return true.
				cGlobalSettings.cLogger_0.method_16("MainWindow:CheckDownloadComponents:", ex, true);
			}
			return true;
		}
		/// <summary>
		/// Same flow as method_54, but for the OCR model at source\models\OCR.model under the base
		/// directory, downloaded through App.smethod_5(2). A false result means the model is still
		/// absent.
		/// </summary>
		internal bool method_55()
		{
			try
			{
				string baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
				string modelPath = System.IO.Path.Combine(System.IO.Path.Combine(baseDirectory, "source\\models"), "OCR.model");
				if (!File.Exists(modelPath))
				{
					if (AppFunctions.smethod_46())
					{
						if (!App.smethod_5(2))
						{
							((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_NOTFOUND_REQUIRED_COMPONENTS"), (Window)App.object_0, false);
							return false;
						}
						((UIElement)App.object_0).Opacity = 1d;
						((UIElement)App.object_0).Effect = null;
					}
					else
					{
						((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_INTERNET_REQUIRED_COMPONENTS"), (Window)App.object_0, false);
						return false;
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("MainWindow:CheckDownloadComponents:", ex, true);
			}
			return true;
		}
		/// <summary>
		/// Opens the purchase page for PRODUCT_BUY_NOW and records the click. The source tag is
		/// "buttonType-productName", for example "Menu" and "MainWindow" give "Menu-MainWindow".
		/// That tag goes into the URL built by clsUrls.AppendDownloadUrl, which
		/// AppFunctions.smethod_1 then opens.
		/// </summary>
		public void method_56(string buttonType, string productName, int index = -1)
		{
			try
			{
				string productCode = cGlobal.PRODUCT_BUY_NOW;
				string extra = "";
				string source = string.Format("{0}-{1}", buttonType, productName);
				AppFunctions.smethod_1(clsUrls.AppendDownloadUrl(productCode, source, false, false, extra));
				App.cTracking_0.method_0(buttonType, productName, true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("", ex, true);
			}
		}
		/// <summary>
		/// Opens the File menu below btnFile. Save options are refreshed with true first. When a
		/// document tab is open, annotation mode and the sub-action are reset, and the options are
		/// refreshed again with false.
		/// </summary>
		private void btnFile_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.UpdateSaveSaveAsOtherOptions(true);
				if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
				{
					AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
					((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
					ucSingleThumbNailView.eMainSubAction_0 = eMainSubAction.None;
					this.UpdateSaveSaveAsOtherOptions(false);
				}
				((FrameworkElement)this.btnFile).ContextMenu.PlacementTarget = (UIElement)this.btnFile;
				((FrameworkElement)this.btnFile).ContextMenu.Placement = PlacementMode.Bottom;
				((FrameworkElement)this.btnFile).ContextMenu.IsOpen = true;
				// Closes the signature list window so it does not stay open over the menu.
				if (this.frmSignatureList_0 != null)
				{
					this.frmSignatureList_0.Close();
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucMain:: btnFile_Click: ", ex, true);
			}
		}
		/// <summary>
		/// Switches the ribbon to Annotate. With no tabs open, SetSelectionTypeAndAdd records the
		/// choice and the document work is skipped.
		/// </summary>
		private void btnAnnotate_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
				{
					// ZIndex 101 against 100 puts the main workspace above the home screen without
					// removing the home screen.
					Panel.SetZIndex((UIElement)this.oMain, 101);
					Panel.SetZIndex((UIElement)this.oHome, 100);
					this.oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
					((UIElement)this.btnHome).Visibility = Visibility.Hidden;
					((UIElement)this.btnFile).Visibility = Visibility.Visible;
					this.UpdateSaveSaveAsOtherOptions(false);
					AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
					// SaveAndReload gates the switch. A false result returns before the panel
					// change and before tracking.
					if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(ucSingleThumbNailView))
					{
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
						((MainWindow)App.object_0).SelectionType = 1;
						((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Clear();
						((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Annotate_0);
						// SelectionType 1 and eMainAction.Annotate must agree, because other code
						// reads either one to find the active tab.
						ucSingleThumbNailView.eMainAction_0 = eMainAction.Annotate;
						// In Extended multi-selection mode, ucMain.method_80 runs to adjust the
						// page list for the new action.
						if (ucSingleThumbNailView.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
						{
							((ucMain)this.oMain).method_80();
						}
						if (this.frmSignatureList_0 != null)
						{
							this.frmSignatureList_0.Close();
						}
					}
					else
					{
						return;
					}
				}
				else
				{
					this.SetSelectionTypeAndAdd(eMainAction.Annotate, ((MainWindow)App.object_0).ucAction_Annotate_0);
				}
				// Reached only when the tab switch was not cancelled, so only completed switches
				// are tracked.
				App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.AnnotateMenuBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucMain:: btnAnnotate_Click: ", ex, true);
			}
			finally
			{
			}
		}
		/// <summary>
		/// Switches to Edit with the same steps as Annotate, using SelectionType 2 and the
		/// ucAction_Edit_0 panel.
		/// </summary>
		public void btnEdit_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
				{
					Panel.SetZIndex((UIElement)this.oMain, 101);
					Panel.SetZIndex((UIElement)this.oHome, 100);
					this.oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
					((UIElement)this.btnHome).Visibility = Visibility.Hidden;
					((UIElement)this.btnFile).Visibility = Visibility.Visible;
					this.UpdateSaveSaveAsOtherOptions(false);
					AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
					if (!((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(ucSingleThumbNailView))
					{
						return;
					}
					((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
					((MainWindow)App.object_0).SelectionType = 2;
					((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Clear();
					((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Edit_0);
					ucSingleThumbNailView.eMainAction_0 = eMainAction.Edit;
					if (ucSingleThumbNailView.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
					{
						((ucMain)this.oMain).method_80();
					}
					if (this.frmSignatureList_0 != null)
					{
						this.frmSignatureList_0.Close();
					}
				}
				else
				{
					this.SetSelectionTypeAndAdd(eMainAction.Edit, ((MainWindow)App.object_0).ucAction_Edit_0);
				}
				App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.EditPdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucMain:: btnEdit_Click: ", ex, true);
			}
			finally
			{
			}
		}
		/// <summary>
		/// Switches to Views with SelectionType 3. It also hides stkMain and stkEdit, makes sure
		/// the property panel is expanded, and resets zoom.
		/// </summary>
		internal void btnViews_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
				{
					Panel.SetZIndex((UIElement)this.oMain, 101);
					Panel.SetZIndex((UIElement)this.oHome, 100);
					this.oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
					((UIElement)this.btnHome).Visibility = Visibility.Hidden;
					((UIElement)this.btnFile).Visibility = Visibility.Visible;
					this.UpdateSaveSaveAsOtherOptions(false);
					AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
					if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(ucSingleThumbNailView))
					{
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
						((MainWindow)App.object_0).SelectionType = 3;
						((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Clear();
						((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Views_0);
						ucSingleThumbNailView.eMainAction_0 = eMainAction.Views;
						((ucMain)((MainWindow)App.object_0).oMain).stkMain.Visibility = Visibility.Hidden;
						((ucMain)((MainWindow)App.object_0).oMain).stkEdit.Visibility = Visibility.Hidden;
						// bool_1 is read as the expanded state of the property panel. When it is
						// false, btnPropertyExpander_Click is called directly to open the panel.
						if (!((ucMain)((MainWindow)App.object_0).oMain).bool_1)
						{
							((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander_Click(((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander, null);
						}
						((MainWindow)App.object_0).ucAction_Views_0.btnDefault.IsFocused = true;
						((MainWindow)App.object_0).ucAction_Views_0.btnFitWidth.IsFocused = false;
						((MainWindow)App.object_0).ucAction_Views_0.btnFitPage.IsFocused = false;
						((MainWindow)App.object_0).ucAction_Views_0.btnSingleScrolling.IsFocused = true;
						((MainWindow)App.object_0).ucAction_Views_0.btnSingleView.IsFocused = false;
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).ZoomMode = ZoomMode.Default;
						// ZoomMode.Default is stored on both the viewer and the thumbnail view, so
						// later code that reads zoomMode_0 sees the same state.
						ucSingleThumbNailView.zoomMode_0 = ZoomMode.Default;
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).ZoomTo(ucSingleThumbNailView.int_1);
						((ucMain)((MainWindow)App.object_0).oMain).txtCurrentZoomPercent.Text = ((ucMain)this.oMain).int_1.ToString();
						if (ucSingleThumbNailView.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
						{
							((ucMain)this.oMain).method_80();
						}
						if (this.frmSignatureList_0 != null)
						{
							this.frmSignatureList_0.Close();
						}
					}
					else
					{
						return;
					}
				}
				else
				{
					this.SetSelectionTypeAndAdd(eMainAction.Views, null);
				}
				App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ViewMenuBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucMain:: btnViews_Click: ", ex, true);
			}
			finally
			{
			}
		}
		/// <summary>
		/// Switches to Pages with SelectionType 4. It first builds the page list through
		/// setPdfPages when bool_4 is false, then resets zoom and decides whether digital signing
		/// is available.
		/// </summary>
		internal void btnPages_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (App.AppViewModel.TabsViewModel.MultiTabItems != null && App.AppViewModel.TabsViewModel.MultiTabItems.Count > 0)
				{
					Panel.SetZIndex((UIElement)this.oMain, 101);
					Panel.SetZIndex((UIElement)this.oHome, 100);
					this.oHeader.stkMainHeaderPanel.Visibility = Visibility.Visible;
					((UIElement)this.btnHome).Visibility = Visibility.Hidden;
					((UIElement)this.btnFile).Visibility = Visibility.Visible;
					this.UpdateSaveSaveAsOtherOptions(false);
					AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
					if (((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(ucSingleThumbNailView))
					{
						if (!ucSingleThumbNailView.bool_4)
						{
							ucSingleThumbNailView.setPdfPages();
						}
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
						((MainWindow)App.object_0).SelectionType = 4;
						((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Clear();
						((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Pages_0);
						ucSingleThumbNailView.eMainAction_0 = eMainAction.Pages;
						if (!((ucMain)((MainWindow)App.object_0).oMain).bool_1)
						{
							((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander_Click(((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander, null);
						}
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).ZoomMode = ZoomMode.Default;
						ucSingleThumbNailView.zoomMode_0 = ZoomMode.Default;
						((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).ZoomTo(ucSingleThumbNailView.int_1);
						((ucMain)((MainWindow)App.object_0).oMain).txtCurrentZoomPercent.Text = ((ucMain)this.oMain).int_1.ToString();
						if (ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages != null)
						{
							// All calls method_2 on each page in turn and stops at the first page
							// that returns false.
							ucSingleThumbNailView.singleThumbNailViewModel_0.pdfPages.All((cPDFLoadDoc pdfLoadDoc) => pdfLoadDoc.method_2());
						}
						// DigiSignEnabled starts as false. It becomes true when the document is
						// not flagged by bool_1, or when its certification permission is anything
						// other than NoChangesAllowed.
						ucSingleThumbNailView.DigiSignEnabled = false;
						if (ucSingleThumbNailView.bool_1)
						{
							if (ucSingleThumbNailView.cDigitalSign_0.PermissionFlags != PdfCertificationFlags.NoChangesAllowed)
							{
								ucSingleThumbNailView.DigiSignEnabled = true;
							}
						}
						else
						{
							ucSingleThumbNailView.DigiSignEnabled = true;
						}
						((ucMain)((MainWindow)App.object_0).oMain).method_81();
						if (this.frmSignatureList_0 != null)
						{
							this.frmSignatureList_0.Close();
						}
					}
					else
					{
						return;
					}
				}
				else
				{
					this.SetSelectionTypeAndAdd(eMainAction.Views, null);
				}
				App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.PagesMenuBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				// Besides logging, a failure here returns the window to its default view on the
				// dispatcher, so a half-made switch is not left on screen.
				cGlobalSettings.cLogger_0.method_16("ucMain:: btnPages_Click: ", ex, true);
				((DispatcherObject)App.object_0).Dispatcher.Invoke(new Action(((MainWindow)App.object_0).ResetToDefaultView));
			}
			finally
			{
			}
		}
		/// <summary>
		/// Switches to Create with SelectionType 5. Unlike the other tab handlers, it does not
		/// check for open tabs, so it always goes through SaveAndReload with the current view.
		/// </summary>
		private void btnCreate_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView = cGlobalSettings.smethod_126();
				if (!((ucMain)((MainWindow)App.object_0).oMain).SaveAndReload(ucSingleThumbNailView))
				{
					return;
				}
				((PdfDocumentView)ucSingleThumbNailView.singleThumbDocViewer).AnnotationMode = PdfDocumentView.PdfViewerAnnotationMode.None;
				((MainWindow)App.object_0).SelectionType = 5;
				((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Clear();
				((ucMain)((MainWindow)App.object_0).oMain).stkChildrens.Children.Add(((MainWindow)App.object_0).ucAction_Create_0);
				ucSingleThumbNailView.eMainAction_0 = eMainAction.Create;
				((ucMain)((MainWindow)App.object_0).oMain).stkMain.Visibility = Visibility.Hidden;
				((ucMain)((MainWindow)App.object_0).oMain).stkEdit.Visibility = Visibility.Hidden;
				if (!((ucMain)((MainWindow)App.object_0).oMain).bool_1)
				{
					((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander_Click(((ucMain)((MainWindow)App.object_0).oMain).btnPropertyExpander, null);
				}
				if (ucSingleThumbNailView.lstpdfRearranger.SelectionMode == SelectionMode.Extended)
				{
					((ucMain)this.oMain).method_80();
				}
				App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.CreatePdfBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucMain:: btnCreate_Click: ", ex, true);
			}
			finally
			{
			}
		}
	}
}
