using TelveVio;
namespace AdvancedPDFEditor
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Linq;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Windows;
	using System.Windows.Input;
	using Microsoft.Win32;
	using Syncfusion.Pdf;
	using Syncfusion.Pdf.Parsing;
	using AdvancedPDFEditor.CheckForUpdate;

	/// <summary>
	/// Defines the <see cref="MainWindow" />.
	/// </summary>
	public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector
	{
		/// <summary>
		/// Defines the <see cref="fk" />.
		/// </summary>
		private sealed class fk
		{
			public MainWindow mainWindow_0;
			public IntPtr intptr_0;
			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				this.intptr_0 = new System.Windows.Interop.WindowInteropHelper(this.mainWindow_0).Handle;
			}
		}

		/// <summary>
		/// Defines the <see cref="fl" />.
		/// </summary>
		private sealed class fl
		{
			public MainWindow mainWindow_0;
			public Window window_0;
			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				this.mainWindow_0.frmTrailFeatureListNew_0 = new Views.frmTrailFeatureListNew();
				this.mainWindow_0.frmTrailFeatureListNew_0.Owner = this.window_0;
			}
		}

		/// <summary>
		/// Defines the <see cref="fm" />.
		/// </summary>
		private sealed class fm
		{
			public MainWindow mainWindow_0;
			public Window window_0;
			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				this.mainWindow_0.frmTrialFeatureWIthPro_0 = new Views.frmTrialFeatureWIthPro();
				this.mainWindow_0.frmTrialFeatureWIthPro_0.Owner = this.window_0;
			}
		}

		/// <summary>
		/// Defines the <see cref="fn" />.
		/// </summary>
		private sealed class fn
		{
			public MainWindow mainWindow_0;
			public string string_0;
			public object[] object_0;
			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0(object state)
			{
				this.mainWindow_0.FireEventTrackingPixelFormat(this.string_0, this.object_0);
			}
		}

		/// <summary>
		/// Defines the <see cref="fo" />.
		/// </summary>
		private sealed partial class fo
		{
			public string string_0;
			public string string_1;
			public string string_2;
			public int int_0;
			public MainWindow mainWindow_0;
			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				System.Windows.Forms.WebBrowser webBrowser = null;
				try
				{
					try
					{
						if (string.IsNullOrEmpty(this.string_0))
						{
							this.string_0 = "spewinapp";
						}
						string url1 = cGlobal.ReturnFormattedPixelURL(this.string_1, this.string_0, this.string_2, this.int_0);
						webBrowser = new System.Windows.Forms.WebBrowser();
						webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.mainWindow_0.oBrowser_DocumentCompleted);
						webBrowser.ScriptErrorsSuppressed = true;
						webBrowser.Navigate(url1);
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					webBrowser = null;
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fp" />.
		/// </summary>
		private sealed class fp
		{
			/// <summary>
			/// Defines the mainWindow_0.
			/// </summary>
			public MainWindow mainWindow_0;

			/// <summary>
			/// Defines the string_0.
			/// </summary>
			public string string_0;
		}

		/// <summary>
		/// Defines the <see cref="fq" />.
		/// </summary>
		private sealed class fq
		{
			/// <summary>
			/// Defines the bool_0.
			/// </summary>
			public bool bool_0;

			/// <summary>
			/// Defines the aob.
			/// </summary>
			public MainWindow.fp aob;

			/// <summary>
			/// Defines the webBrowserDocumentCompletedEventHandler_0.
			/// </summary>
			public System.Windows.Forms.WebBrowserDocumentCompletedEventHandler webBrowserDocumentCompletedEventHandler_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				cGlobal.DisableNavigationSounds();
				System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
				webBrowser.DocumentCompleted += this.webBrowserDocumentCompletedEventHandler_0 ?? (this.webBrowserDocumentCompletedEventHandler_0 = new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.method_1));
				webBrowser.ScriptErrorsSuppressed = true;
				webBrowser.Navigate(this.aob.string_0);
			}

			/// <summary>
			/// The method_1.
			/// </summary>
			/// <param name="sender">The sender<see cref="object"/>.</param>
			/// <param name="e">The e<see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/>.</param>
			internal void method_1(object sender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs e)
			{
				MainWindow.fr browserHolder = new MainWindow.fr();
				browserHolder.aoc = this;
				browserHolder.object_0 = sender;
				try
				{
					Trace.WriteLine("Url - fired");
					if (e.Url != null)
					{
						Trace.WriteLine("Url - fired - " + e.Url.AbsolutePath);
					}
					if (!this.bool_0)
					{
						this.bool_0 = true;
						try
						{
							MainWindow.fs disposeTimer = new MainWindow.fs();
							disposeTimer.aod = browserHolder;
							disposeTimer.timer_0 = null;
							disposeTimer.timer_0 = new System.Threading.Timer(new TimerCallback(disposeTimer.method_0), null, 10000, Timeout.Infinite);
						}
						catch (Exception)
						{
						}
					}
				}
				catch (Exception exception1)
				{
					cGlobalSettings.cLogger_0.method_17(string.Format("{0}|WebBrowser1_DocumentCompleted|exception:{1}", this.aob.mainWindow_0, exception1.Message), false);
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fr" />.
		/// </summary>
		private sealed class fr
		{
			/// <summary>
			/// Defines the object_0.
			/// </summary>
			public Object object_0;

			/// <summary>
			/// Defines the aoc.
			/// </summary>
			public MainWindow.fq aoc;

			/// <summary>
			/// Defines the action_0.
			/// </summary>
			public Action action_0;

			/// <summary>
			/// The DisposeBrowser.
			/// </summary>
			internal void DisposeBrowser()
			{
				try
				{
					(this.object_0 as System.Windows.Forms.WebBrowser).Dispose();
					this.object_0 = null;
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fs" />.
		/// </summary>
		private sealed class fs
		{
			/// <summary>
			/// Defines the timer_0.
			/// </summary>
			public System.Threading.Timer timer_0;

			/// <summary>
			/// Defines the aod.
			/// </summary>
			public MainWindow.fr aod;

			/// <summary>
			/// The method_0.
			/// </summary>
			/// <param name="obj">The obj<see cref="object"/>.</param>
			internal void method_0(object obj)
			{
				this.aod.aoc.aob.mainWindow_0.Dispatcher.BeginInvoke(this.aod.action_0 ?? (this.aod.action_0 = new Action(this.aod.DisposeBrowser)), Array.Empty<object>());
				this.timer_0.Dispose();
			}
		}

		/// <summary>
		/// Defines the <see cref="ft" />.
		/// </summary>
		private sealed class ft
		{
			/// <summary>
			/// Defines the bool_0.
			/// </summary>
			public bool bool_0;

			/// <summary>
			/// Defines the mainWindow_0.
			/// </summary>
			public MainWindow mainWindow_0;

			/// <summary>
			/// Defines the string_0.
			/// </summary>
			public string string_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				try
				{
					if (this.bool_0)
					{
						cGlobal.DisableNavigationSounds();
					}
					System.Windows.Forms.WebBrowser webBrowser = new System.Windows.Forms.WebBrowser();
					webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.mainWindow_0.oBrowser_DocumentCompleted);
					webBrowser.ScriptErrorsSuppressed = true;
					webBrowser.Navigate(this.string_0);
				}
				catch (Exception exception1)
				{
					cGlobalSettings.cLogger_0.method_17(string.Format("{0}|LoadUrlForTrackingSilently()|exception:{1}", this.mainWindow_0, exception1.Message), false);
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fu" />.
		/// </summary>
		private sealed class fu
		{
			/// <summary>
			/// Defines the window_0.
			/// </summary>
			public System.Windows.Window window_0;

			/// <summary>
			/// Defines the window_1.
			/// </summary>
			public System.Windows.Window window_1;

			/// <summary>
			/// Defines the mainWindow_0.
			/// </summary>
			public MainWindow mainWindow_0;

			/// <summary>
			/// Defines the bool_0.
			/// </summary>
			public bool bool_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				try
				{
					try
					{
						if ((object)this.window_0 == null)
						{
							this.window_0 = Application.Current.MainWindow;
						}
						this.window_0.Opacity = 0.4f;
						this.window_1.ShowInTaskbar = false;
						this.window_1.Owner = this.window_0;
						this.window_1.WindowStartupLocation = WindowStartupLocation.CenterOwner;
						this.window_1.Left = Application.Current.MainWindow.Left + (this.mainWindow_0.ActualWidth - this.window_1.ActualWidth) / 2.0;
						this.window_1.Top = Application.Current.MainWindow.Top + (this.mainWindow_0.ActualHeight - this.window_1.ActualHeight) / 2.0;
						if (this.bool_0)
						{
							this.window_1.ShowDialog();
						}
						else
						{
							this.window_1.Show();
						}
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					try
					{
						if ((object)this.window_0 != null)
						{
							if (this.bool_0 ? !((object)this.window_0 == Application.Current.MainWindow) : false)
							{
								this.window_0.Opacity = 1.0;
								this.window_0.Effect = null;
								this.window_0.Activate();
							}
						}
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fv" />.
		/// </summary>
		private sealed class fv
		{
			/// <summary>
			/// Defines the window_0.
			/// </summary>
			public System.Windows.Window window_0;

			/// <summary>
			/// Defines the window_1.
			/// </summary>
			public System.Windows.Window window_1;

			/// <summary>
			/// The RestoreOwnerAndHide.
			/// </summary>
			internal void RestoreOwnerAndHide()
			{
				System.Windows.Window ownerWindow = this.window_0;
				try
				{
					if ((object)ownerWindow == null)
					{
						ownerWindow = Application.Current.MainWindow;
					}
					if ((object)ownerWindow != null)
					{
						ownerWindow.Opacity = 1.0;
						ownerWindow.Effect = null;
					}
					if (this.window_1.Visibility != Visibility.Visible)
					{
						return;
					}
					if (this.window_1.IsVisible)
					{
						this.window_1.Hide();
					}
				}
				catch (Exception)
				{
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fw" />.
		/// </summary>
		private sealed class fw
		{
			/// <summary>
			/// Defines the mainWindow_0.
			/// </summary>
			public MainWindow mainWindow_0;

			/// <summary>
			/// Defines the doWorkEventArgs_0.
			/// </summary>
			public System.ComponentModel.DoWorkEventArgs doWorkEventArgs_0;
		}

		/// <summary>
		/// Defines the <see cref="fx" />.
		/// </summary>
		private sealed class fx
		{
			/// <summary>
			/// Defines the cUpdator_0.
			/// </summary>
			public CheckForUpdate.cUpdator cUpdator_0;

			/// <summary>
			/// Defines the eUpdateStatus_0.
			/// </summary>
			public cClientEnum.eUpdateStatus eUpdateStatus_0;

			/// <summary>
			/// Defines the action_0.
			/// </summary>
			public Action action_0;

			/// <summary>
			/// Defines the stopApp.
			/// </summary>
			public bool stopApp;

			/// <summary>
			/// Defines the aoe.
			/// </summary>
			public MainWindow.fw aoe;

			/// <summary>
			/// The UpdateTelephoneNo.
			/// </summary>
			internal void UpdateTelephoneNo()
			{
				this.cUpdator_0.UpdateTelephoneNo(this.cUpdator_0.phoneNoDetails);
			}

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				try
				{
					switch (this.eUpdateStatus_0)
					{
						case cClientEnum.eUpdateStatus.UptoDate:
							{
								this.action_0.Invoke();
								if (!cGlobalSettings.bool_6 & this.stopApp)
								{
									((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_SE_UPTODATE"), (Window)App.object_0, false);
								}
								break;
							}
						case cClientEnum.eUpdateStatus.ConnectionError:
							{
								if (!cGlobalSettings.bool_6 & this.stopApp)
								{
									((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_ERORR_UPDATE"), (Window)App.object_0, false);
								}
								break;
							}
						case cClientEnum.eUpdateStatus.NewUpdateAvailable:
						case cClientEnum.eUpdateStatus.NewAppUpdateAvailable:
						case cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowser:
						case cClientEnum.eUpdateStatus.NewAppUpdateAvailableMandatory:
						case cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowserMandatory:
							{
								this.action_0.Invoke();
								bool flag = true;
								if (this.eUpdateStatus_0 == cClientEnum.eUpdateStatus.NewAppUpDateOpenBrowserMandatory | this.eUpdateStatus_0 == cClientEnum.eUpdateStatus.NewAppUpdateAvailableMandatory)
								{
									flag = false;
								}
								if (flag)
								{
									this.aoe.mainWindow_0.bool_3 = true;
									if (this.aoe.mainWindow_0.bool_0 & App.bool_11)
									{
										this.aoe.mainWindow_0.bool_0 = false;
									}
									this.aoe.mainWindow_0.ShowWindow();
									if (((MainWindow)App.object_0).frmAlertBox_0 != null)
									{
										((MainWindow)App.object_0).frmAlertBox_0 = null;
									}
									((MainWindow)App.object_0).frmAlertBox_0 = new AdvancedPDFEditor.Views.frmAlertBox(cResourceManager.GetString("IDS_UPDATER_APP_NEWUPDATE"), MessageBoxButton.YesNo, null, false);
									((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, (Window)App.object_0, true);
									App.bool_10 = false;
									if (App.bool_11)
									{
										this.aoe.mainWindow_0.bool_0 = true;
									}
									if (((MainWindow)App.object_0).int_0 == 0)
									{
										this.aoe.doWorkEventArgs_0.Result = true;
									}
									this.aoe.mainWindow_0.bool_3 = false;
								}
								else
								{
									this.aoe.mainWindow_0.ShowWindow();
									this.aoe.doWorkEventArgs_0.Result = true;
								}
								break;
							}
						case cClientEnum.eUpdateStatus.NewKeyUpdateAvailable:
							{
								if (App.smethod_8())
								{
									((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_LICENSKEY_UPDATE"), (Window)App.object_0, false);
									((MainWindow)App.object_0).RestartApp(Process.GetCurrentProcess().Id);
								}
								break;
							}
						case cClientEnum.eUpdateStatus.None:
							break;
					}
				}
				catch (Exception exception1)
				{
					cGlobalSettings.cLogger_0.method_17(string.Format("{0}|oBgCheckForUpdate_DoWork()|Error:{1}", this.aoe.mainWindow_0.Name, exception1.Message), false);
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fy" />.
		/// </summary>
		private sealed class fy
		{
			/// <summary>
			/// Defines the mainWindow_0.
			/// </summary>
			public MainWindow mainWindow_0;

			/// <summary>
			/// Defines the bool_0.
			/// </summary>
			public bool bool_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				if (!this.mainWindow_0.backgroundWorker_0.IsBusy)
				{
					string[] commandLineArgs = Environment.GetCommandLineArgs().Select(x => x.Replace("/", "").ToLower().Trim()).ToArray();
					List<string> argumentList = commandLineArgs.ToList();
					if (!argumentList.Contains("silentscan") && !argumentList.Contains("firstinstall") && !argumentList.Contains("install") && !argumentList.Contains("updatecheck"))
					{
						Thread.Sleep(3000);
						this.mainWindow_0.backgroundWorker_0.RunWorkerAsync(this.bool_0);
					}
					else if (App.bool_11)
					{
						Thread.Sleep(3000);
						this.mainWindow_0.backgroundWorker_0.RunWorkerAsync(this.bool_0);
					}
				}
			}
		}

		/// <summary>
		/// Defines the <see cref="fz" />.
		/// </summary>
		private sealed class fz
		{
			/// <summary>
			/// Defines the ucSingleThumbNailView_0.
			/// </summary>
			public AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				App.smethod_2((Window)App.object_0, this.ucSingleThumbNailView_0.TabItemID, 1);
			}
		}

		/// <summary>
		/// Defines the <see cref="ga" />.
		/// </summary>
		private sealed class ga
		{
			/// <summary>
			/// Defines the ucSingleThumbNailView_0.
			/// </summary>
			public AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				App.smethod_2((Window)App.object_0, this.ucSingleThumbNailView_0.TabItemID, 1);
			}
		}

		/// <summary>
		/// Defines the <see cref="gb" />.
		/// </summary>
		private sealed class gb
		{
			/// <summary>
			/// Defines the ucSingleThumbNailView_0.
			/// </summary>
			public AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			/// <param name="p">The p<see cref="AdvancedPDFEditor.Views.cPDFLoadDoc"/>.</param>
			/// <returns>The <see cref="bool"/>.</returns>
			internal bool method_0(AdvancedPDFEditor.Views.cPDFLoadDoc p)
			{
				p.PDFWidth = this.ucSingleThumbNailView_0.int_3;
				p.PDFHeight = this.ucSingleThumbNailView_0.int_4;
				float _w1;
				switch (((PdfPageBase)p.LoadPdfPage).Rotation)
				{
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle0:
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle180:
						_w1 = (float)this.ucSingleThumbNailView_0.int_4 / (float)p.method_19().Height;
						p.PDFWidth = (int)((float)p.method_19().Width * _w1);
						this.ucSingleThumbNailView_0.int_3 = p.PDFWidth;
						break;
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle90:
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle270:
						float _w2 = (float)this.ucSingleThumbNailView_0.int_4 / (float)p.method_19().Width;
						p.PDFWidth = (int)((float)p.method_19().Height * _w2);
						this.ucSingleThumbNailView_0.int_3 = p.PDFWidth;
						break;
				}
				return true;
			}
		}

		/// <summary>
		/// Defines the <see cref="gd" />.
		/// </summary>
		private sealed class gd
		{
			/// <summary>
			/// Defines the string_0.
			/// </summary>
			public string string_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).Save(this.string_0, true);
			}
		}

		/// <summary>
		/// Defines the <see cref="gf" />.
		/// </summary>
		private sealed class gf
		{
			/// <summary>
			/// Defines the tabItemModel_0.
			/// </summary>
			public AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel_0;

			/// <summary>
			/// Defines the string_0.
			/// </summary>
			public string string_0;

			/// <summary>
			/// Defines the mainWindow_0.
			/// </summary>
			public MainWindow mainWindow_0;

			/// <summary>
			/// Defines the action_0.
			/// </summary>
			public Action action_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).bool_2 = true;
				PdfLoadedDocument loadedDocument = null;
				if (((AdvancedPDFEditor.Views.ucSingleThumbNailView)this.tabItemModel_0.TabContentControl).bool_0)
				{
					loadedDocument = new PdfLoadedDocument(this.tabItemModel_0.PdfFullPath, ((AdvancedPDFEditor.Views.ucSingleThumbNailView)this.tabItemModel_0.TabContentControl).string_1);
				}
				else
				{
					loadedDocument = new PdfLoadedDocument(this.tabItemModel_0.PdfFullPath);
				}
				if (!((AdvancedPDFEditor.Views.ucSingleThumbNailView)this.tabItemModel_0.TabContentControl).bool_1 ? this.mainWindow_0.AddOrChangeWatermarkAsText(loadedDocument) : true)
				{
					System.IO.File.Copy(this.tabItemModel_0.PdfFullPath, this.string_0, true);
				}
				else
				{
					((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).Save(this.string_0, true);
				}
				loadedDocument.Close(true);
				cGlobalSettings.dictionary_0.Remove(this.tabItemModel_0.TabItemID);
				this.mainWindow_0.Dispatcher.Invoke(this.action_0 ?? (this.action_0 = new Action(this.method_1)));
				((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).bool_2 = false;
			}

			/// <summary>
			/// The method_1.
			/// </summary>
			internal void method_1()
			{
				App.AppViewModel.TabsViewModel.MultiTabItems.Remove(this.tabItemModel_0);
				App.AppViewModel.TabsViewModel.method_19(this.string_0);
			}
		}

		/// <summary>
		/// Defines the <see cref="gh" />.
		/// </summary>
		private sealed class gh
		{
			/// <summary>
			/// Defines the ucSingleThumbNailView_0.
			/// </summary>
			public AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				App.smethod_2((Window)App.object_0, this.ucSingleThumbNailView_0.TabItemID, 1);
			}
		}

		/// <summary>
		/// Defines the <see cref="gi" />.
		/// </summary>
		private sealed class gi
		{
			/// <summary>
			/// Defines the ucSingleThumbNailView_0.
			/// </summary>
			public AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			/// <param name="p">The p<see cref="AdvancedPDFEditor.Views.cPDFLoadDoc"/>.</param>
			/// <returns>The <see cref="bool"/>.</returns>
			internal bool method_0(AdvancedPDFEditor.Views.cPDFLoadDoc p)
			{
				p.PDFWidth = this.ucSingleThumbNailView_0.int_3;
				p.PDFHeight = this.ucSingleThumbNailView_0.int_4;
				System.Drawing.SizeF pageSize;
				float scale;
				switch (((PdfPageBase)p.LoadPdfPage).Rotation)
				{
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle0:
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle180:
						pageSize = p.method_19();
						scale = (float)this.ucSingleThumbNailView_0.int_4 / pageSize.Height;
						pageSize = p.method_19();
						p.PDFWidth = (int)(pageSize.Width * scale);
						this.ucSingleThumbNailView_0.int_3 = p.PDFWidth;
						break;
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle90:
					case Syncfusion.Pdf.PdfPageRotateAngle.RotateAngle270:
						pageSize = p.method_19();
						scale = (float)this.ucSingleThumbNailView_0.int_4 / pageSize.Width;
						pageSize = p.method_19();
						p.PDFWidth = (int)(pageSize.Height * scale);
						this.ucSingleThumbNailView_0.int_3 = p.PDFWidth;
						break;
				}
				return true;
			}
		}

		/// <summary>
		/// Defines the <see cref="gj" />.
		/// </summary>
		private sealed class gj
		{
			/// <summary>
			/// Defines the ucSingleThumbNailView_0.
			/// </summary>
			public AdvancedPDFEditor.Views.ucSingleThumbNailView ucSingleThumbNailView_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				App.smethod_2((Window)App.object_0, this.ucSingleThumbNailView_0.TabItemID, 1);
			}
		}

		/// <summary>
		/// Defines the <see cref="gk" />.
		/// </summary>
		private sealed class gk
		{
			/// <summary>
			/// Defines the window_0.
			/// </summary>
			public System.Windows.Window window_0;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_THANKREGISTRATION"), this.window_0, false);
				this.window_0.Close();
			}

			/// <summary>
			/// The method_1.
			/// </summary>
			internal void method_1()
			{
				((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_THANKREGISTRATION"), this.window_0, false);
				this.window_0.Close();
			}

			/// <summary>
			/// The method_2.
			/// </summary>
			internal void method_2()
			{
				((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_UNREGISTERMESSAGE"), this.window_0, false);
			}

			/// <summary>
			/// The method_3.
			/// </summary>
			internal void method_3()
			{
				((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_THANKREGISTRATION"), this.window_0, false);
				this.window_0.Close();
			}

			/// <summary>
			/// The method_4.
			/// </summary>
			internal void method_4()
			{
				((MainWindow)App.object_0).method_34(cResourceManager.GetString("IDS_UNREGISTERMESSAGE"), this.window_0, false);
			}
		}

		/// <summary>
		/// Defines the <see cref="gl" />.
		/// </summary>
		private sealed class gl
		{
			/// <summary>
			/// Defines the string_0.
			/// </summary>
			public string string_0;

			/// <summary>
			/// Defines the apa.
			/// </summary>
			public MainWindow.gk apa;

			/// <summary>
			/// The method_0.
			/// </summary>
			internal void method_0()
			{
				((MainWindow)App.object_0).method_34(this.string_0, this.apa.window_0, false);
			}
		}

		/// <summary>
		/// The menuDupPdf_Click.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="RoutedEventArgs"/>.</param>
		private async void menuDupPdf_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (!((MainWindow)App.object_0).method_47())
				{
					PdfLoadedDocument loadedDocument1 = null;
					string str1 = string.Empty;
					SaveFileDialog openFileDialog1 = new SaveFileDialog();
					openFileDialog1.Filter = "PDF Files (*.pdf)|*.pdf";
					if (openFileDialog1.ShowDialog().GetValueOrDefault())
					{
						str1 = openFileDialog1.FileName;
					}
					if (!string.IsNullOrEmpty(str1))
					{
						AdvancedPDFEditor.Views.ucSingleThumbNailView thumbNailView1 = cGlobalSettings.smethod_126();
						if (thumbNailView1.bool_0)
						{
							loadedDocument1 = new PdfLoadedDocument(thumbNailView1.method_2(), thumbNailView1.string_1);
						}
						else
						{
							loadedDocument1 = new PdfLoadedDocument(thumbNailView1.method_2());
						}
						try
						{
							if (cGlobalSettings.smethod_101())
							{
								loadedDocument1.Conformance = PdfConformanceLevel.None;
							}
							loadedDocument1.Save(str1);
						}
						finally
						{
							loadedDocument1.Dispose();
						}
						App.AppViewModel.TabsViewModel.method_19(str1);

						loadedDocument1 = null;
						str1 = null;
						openFileDialog1 = null;
						thumbNailView1 = null;
					}
				}
			}
			catch (Exception exception1)
			{
				cGlobalSettings.cLogger_0.method_16("menuDupPdf_Click", exception1, true);
			}
		}

		/// <summary>
		/// The CmdExecuted_SaveAs.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="ExecutedRoutedEventArgs"/>.</param>
		private async void CmdExecuted_SaveAs(object sender, ExecutedRoutedEventArgs e)
		{
			try
			{
				if (!((MainWindow)App.object_0).method_47())
				{
					MainWindow.gf saveAs = new MainWindow.gf();
					saveAs.mainWindow_0 = this;
					saveAs.string_0 = string.Empty;
					SaveFileDialog dlg = new SaveFileDialog();
					dlg.Filter = "PDF Files (*.pdf)|*.pdf";
					if (dlg.ShowDialog().GetValueOrDefault())
					{
						saveAs.string_0 = dlg.FileName;
					}
					if (!string.IsNullOrEmpty(saveAs.string_0))
					{
						saveAs.tabItemModel_0 = ((IEnumerable<AdvancedPDFEditor.ViewModel.TabItemModel>)App.AppViewModel.TabsViewModel.MultiTabItems).FirstOrDefault((Func<AdvancedPDFEditor.ViewModel.TabItemModel, bool>)((AdvancedPDFEditor.ViewModel.TabItemModel x) => x.TabItemID == cGlobalSettings.smethod_126().method_0()));
						((AdvancedPDFEditor.Views.ucSingleThumbNailView)saveAs.tabItemModel_0.TabContentControl).method_3(saveAs.string_0);
						await Task.Run(new Action(saveAs.method_0));
						saveAs = null;
						dlg = null;
					}
				}
			}
			catch (Exception exception1)
			{
				cGlobalSettings.cLogger_0.method_16("ucMain::CmdExecuted_SaveAs:", exception1, true);
			}
		}

		/// <summary>
		/// The method_25.
		/// </summary>
		/// <param name="sender">The sender<see cref="object"/>.</param>
		/// <param name="e">The e<see cref="ExecutedRoutedEventArgs"/>.</param>
		private async void method_25(object sender, ExecutedRoutedEventArgs e)
		{
			AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel1 = null;

			try
			{
				tabItemModel1 = cGlobalSettings.smethod_125();

				if (tabItemModel1.IsSaveOptionEnabled)
				{
					MainWindow.gd saveTask = new MainWindow.gd();
					saveTask.string_0 = tabItemModel1.PdfFullPath;
					await Task.Run(new Action(saveTask.method_0));
					saveTask = null;
				}
			}
			catch (Exception exception1)
			{
				cGlobalSettings.cLogger_0.method_16("method_25", exception1, true);
			}
		}

		#region Members the callers name (written from their calls)

		/// <summary>True while the window may not start an action: the key or trial has expired (the activation
		/// window is shown), or a wait window is open.</summary>
		public bool method_47()
		{
			if (this.ApplicationShouldTrialExpire())
			{
				return true;
			}
			return this.frmWait_0 != null && this.frmWait_0.IsVisible;
		}

		/// <summary>Opens a file (or folder) in its default program; with openFolder, the folder holding it.</summary>
		public void OpenFile(string path, bool openFolder = false)
		{
			try
			{
				if (openFolder && System.IO.File.Exists(path))
				{
					Process.Start("explorer.exe", "/select,\"" + path + "\"");
				}
				else
				{
					AppFunctions.smethod_1(path);
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("MainWindow:: OpenFile: ", ex, true);
			}
		}

		/// <summary>True, after telling the user, when the open document's file is no longer where it was opened
		/// from (moved or deleted): the conversion asked for does not start. False with no document open, so that
		/// the callers reach their own handling of that (cActionConvert asks for a PDF).</summary>
		public bool FileNotAvailableMessage()
		{
			AdvancedPDFEditor.Views.ucSingleThumbNailView view = cGlobalSettings.smethod_126();
			if (view == null || System.IO.File.Exists(view.method_2()))
				return false;
			this.method_34(cResourceManager.GetString("IDS_FILE_NOT_AVAILABLE"), this, false);
			return true;
		}

		/// <summary>Each item of the right-hand menu calls this with false before it opens its window: the menu
		/// is closed, so that the document and its page bar are shown again under that window.</summary>
		public void CanVisiblePDFViewer(bool visible)
		{
			if (!visible)
				this.HideHyperLinkGrid();
		}

		/// <summary>Shows the wait window (not modal).</summary>
		public void method_84()
		{
			this.frmWait_0 = new Views.frmWait(cResourceManager.GetString("IDS_WAIT"), null);
			this.Show_Progress(this.frmWait_0, this, false);
		}

		/// <summary>Closes the wait window.</summary>
		public void method_85()
		{
			if (this.frmWait_0 != null)
			{
				this.Progress_Close(this.frmWait_0, this);
			}
		}

		internal Views.frmDigitalSvgPwd frmDigitalSvgPwd;

		internal static string _splitterguid;

		/// <summary>A protected PDF: the permission alert.</summary>
		public void ShowProtectedPDFMsg(Window owner)
		{
			this.frmPermissionAlert_0 = new Views.frmPermissionAlert();
			this.Show_Progress(this.frmPermissionAlert_0, owner, true);
		}

		/// <summary>A document without pages.</summary>
		private void ShowBlankContent()
		{
			this.method_34(cResourceManager.GetString("IDS_PAGE_BLANK"), this, false);
		}

		/// <summary>Hides the right-hand menu panel when it is open.</summary>
		public void HideHyperLinkGrid()
		{
			if (!this.bool_2)
			{
				this.method_35(false);
			}
		}

		/// <summary>The tray icon (object_0), made on first use with the "TrayMenu" context menu and the tray handlers.</summary>
		public Hardcodet.Wpf.TaskbarNotification.TaskbarIcon NotifyIcon
		{
			get
			{
				if (this.object_0 == null)
				{
					this.object_0 = new Hardcodet.Wpf.TaskbarNotification.TaskbarIcon();
					((FrameworkElement)this.object_0).ContextMenu = (System.Windows.Controls.ContextMenu)this.FindResource("TrayMenu");
					((Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)this.object_0).TrayPopupOpen += this.object_0_TrayPopupOpen;
					((Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)this.object_0).TrayLeftMouseUp += this.object_0_TrayLeftMouseUp;
				}
				return (Hardcodet.Wpf.TaskbarNotification.TaskbarIcon)this.object_0;
			}
		}

		/// <summary>Back to the default view after a failed switch.</summary>
		public void ResetToDefaultView()
		{
			this.DefaultSettings(eMainAction.Views, eLeftNavigation.Home);
		}

		/// <summary>True for the Pro edition.</summary>
		public bool GetProductType()
		{
			return cGlobalSettings.cRegDetails.GetSubscriptionType() == eSubscriptionType.Pro;
		}

		/// <summary>The page strip of the current tab after pages came in from another PDF.</summary>
		public void IsPageTabStripControlChanged()
		{
			this.DefaultSettingsforSwitchTabs(cGlobalSettings.smethod_126());
		}

		/// <summary>True when OCR may only write PDF (the OCR conversions are locked for this licence).</summary>
		public bool IsOCRPdfToPdf()
		{
			return FeaturesAccessControl.IsProductLowVersion(FeaturesAccessControl.eFeaturesInApp.Tools_OCR_ScanToEdit) && !cGlobalSettings.IsAppInTrialMode();
		}

		/// <summary>Hooks the update-check worker.</summary>
		private void method_2()
		{
			this.backgroundWorker_0.DoWork += this.backgroundWorker_0_DoWork;
			this.backgroundWorker_0.RunWorkerCompleted += this.backgroundWorker_0_RunWorkerCompleted;
		}

		/// <summary>A crash file from the last run: there is no crash server here, so it is logged and kept.</summary>
		private void UploadCrashFile(string path)
		{
			cGlobalSettings.cLogger_0.method_15("MainWindow:: crash file of the last run: " + path, false, true);
		}

		/// <summary>Start-up tracking event.</summary>
		private void ActivityMonitor()
		{
			this.FireEventTrackingPixelInThread("applaunch");
		}

		/// <summary>Removes the files left in the program's temporary folder.</summary>
		private void Process_SpaceOptimiser()
		{
			try
			{
				string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "TelveVio");
				if (System.IO.Directory.Exists(folder))
				{
					foreach (string file in System.IO.Directory.GetFiles(folder))
					{
						try { System.IO.File.Delete(file); } catch (Exception) { }
					}
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("MainWindow:: Process_SpaceOptimiser: ", ex, true);
			}
		}

		/// <summary>The component files shipped next to the program are copied where they are used.</summary>
		private void InstallSPCFile()
		{
			this.SyncAdditionalFiles();
		}

		/// <summary>Trial reminder: when the trial or the key has expired, the trial feature list is shown.</summary>
		private void ShowReminderAndExpireNag()
		{
			cClientEnum.enProductStatus status = this.GetProductStatus();
			if (status == cClientEnum.enProductStatus.TrialExpired || status == cClientEnum.enProductStatus.Expired)
			{
				this.Show_TrialFeatureList(this);
			}
		}

		/// <summary>The header and registration links after the licence check.</summary>
		private void Server_UpgradeLicense_Notification(bool registered)
		{
			this.Dispatcher.Invoke(new Action(this.UpdateHeaderUIData));
			this.ChangeRegistrationLinksState(!registered);
		}

		/// <summary>Downloads and installs the update (frmUpdator).</summary>
		private void UpdateApp(bool silent)
		{
			this.Dispatcher.Invoke(() => this.Show_Progress(new AdvancedPDFEditor.Views.frmUpdator(), this));
		}

		/// <summary>Clears the parameters the second instance left.</summary>
		private void ResetInstanceParams()
		{
			cGlobalSettings.smethod_61("param", string.Empty, RegistryValueKind.String);
			cGlobalSettings.InstanceParams = new List<string>();
		}

		/// <summary>Actions 4 and 5: the driver is logged; a print job handed over is opened (AssignDefaultToSystemPrinter).</summary>
		private void AssignDefaultPrinter(string email, string driverPath, int index)
		{
			cGlobalSettings.cLogger_0.method_15("MainWindow:: AssignDefaultPrinter driver: " + driverPath, false, true);
			this.AssignDefaultToSystemPrinter();
		}

		/// <summary>Virtual printer, second instance (action 11): the print job it handed over (the printer's ini, which
		/// ReadInstanceParams put in VirtualPrinterName) is opened as VirtualPrinterProcess does on a first start.</summary>
		private void AssignDefaultToSystemPrinter()
		{
			if (string.IsNullOrEmpty(App.VirtualPrinterName))
			{
				return;
			}
			App.string_0 = App.VirtualPrinterName;
			App.VirtualPrinterName = string.Empty;
			this.VirtualPrinterProcess();
		}

		/// <summary>Second instance, action 6: the file it passed is opened.</summary>
		private void ProcessIOFile()
		{
			this.Dispatcher.Invoke(new Action(() => this.OpenLateState(App.InputFilePath)));
		}

		/// <summary>Second instance, action 7: open the PDF and print it.</summary>
		private void print_pdf()
		{
			this.Dispatcher.Invoke(new Action(() => this.OpenLateState(App.InputPDFPath)));
			this.Dispatcher.Invoke(new Action(this.StartPrintPDFOperation));
		}

		/// <summary>Second instance, action 8: open the PDF and show the print window.</summary>
		private void printdialog_pdf()
		{
			this.Dispatcher.Invoke(new Action(() => this.OpenLateState(App.InputPDFPath)));
			this.PrintCommand();
		}

		/// <summary>Second instance, action 9: images to PDF; the Create panel is shown.</summary>
		private void imagestopdf()
		{
			this.Dispatcher.Invoke(new Action(() => { this.ShowWindow(); this.btnCreate_Click(null, null); }));
		}

		/// <summary>Second instance, action 10: the settings window.</summary>
		private void settings_pdf()
		{
			this.Dispatcher.Invoke(new Action(() => this.Show_Setting(this, Views.frmSettings.enSettingsTabs.GeneralSetting)));
		}

		/// <summary>Nothing here plays sound; the call before compress and optimize has nothing to stop.</summary>
		private void StopAudio()
		{
		}

		/// <summary>True when the action must not start now (see method_47).</summary>
		private bool StopActions(bool showMessage, int action)
		{
			return this.method_47();
		}

		/// <summary>After a batch security window: the protect/unprotect icons of the current document.</summary>
		private void ShowSecurityInfo(Window window)
		{
			this.SetProtectUnprotectIcons(string.Empty);
		}

		/// <summary>True when the licence state stops a batch job (see ApplicationShouldTrialExpire).</summary>
		private bool CheckAndShowNagWindow()
		{
			return this.ApplicationShouldTrialExpire();
		}

		/// <summary>The wait window is closed before the batch summary opens.</summary>
		private void OnBeforeBatchSummary()
		{
			if (this.frmWait_0 != null)
			{
				this.Progress_Close(this.frmWait_0, this);
			}
		}

		/// <summary>After unregistering: an open unlock-feature window is closed.</summary>
		private void OpeningAlreadyOpennedNagWindow()
		{
			if (this.frmActivationUnlockFeature_0 != null)
			{
				this.Progress_Close(this.frmActivationUnlockFeature_0, this);
			}
		}

		/// <summary>The image's drawing as a bitmap (frozen when asked), for annotation icons.</summary>
		public System.Windows.Media.ImageSource method_33(System.Windows.Controls.Image image, bool bool_5)
		{
			System.Windows.Media.DrawingImage drawing = image.Source as System.Windows.Media.DrawingImage;
			if (drawing == null)
			{
				return image.Source;
			}
			System.Windows.Media.DrawingVisual visual = new System.Windows.Media.DrawingVisual();
			using (System.Windows.Media.DrawingContext context = visual.RenderOpen())
			{
				context.DrawImage(drawing, new Rect(0, 0, drawing.Width, drawing.Height));
			}
			System.Windows.Media.Imaging.RenderTargetBitmap bitmap = new System.Windows.Media.Imaging.RenderTargetBitmap((int)Math.Ceiling(drawing.Width), (int)Math.Ceiling(drawing.Height), 96, 96, System.Windows.Media.PixelFormats.Pbgra32);
			bitmap.Render(visual);
			if (bool_5)
			{
				bitmap.Freeze();
			}
			return bitmap;
		}

		/// <summary>While a long job runs on the window (true), input is blocked and the wait cursor shown.</summary>
		public void method_101(bool busy)
		{
			this.IsEnabled = !busy;
			Mouse.OverrideCursor = busy ? Cursors.Wait : null;
		}

		/// <summary>The trial watermark on the current document (the copy is not unlocked); the view then shows the
		/// document with it, as the state its undo goes back to.</summary>
		public void LoadWaterMarkConst()
		{
			AdvancedPDFEditor.Views.ucSingleThumbNailView view = cGlobalSettings.smethod_126();
			PDFActionManager.smethod_1().method_63(view.method_0());
			view.singleThumbDocViewer.Load(cGlobalSettings.dictionary_0[view.method_0()]);
		}

		/// <summary>The single text held in cGlobalSettings.object_1 stamped at the top left of each page of the current document.</summary>
		public void LoadPdfSingleText_0()
		{
			string text = Convert.ToString(cGlobalSettings.object_1);
			Syncfusion.Pdf.Graphics.PdfFont font = new Syncfusion.Pdf.Graphics.PdfStandardFont(Syncfusion.Pdf.Graphics.PdfFontFamily.Helvetica, 12f);
			foreach (PdfPageBase page in cGlobalSettings.dictionary_0[cGlobalSettings.smethod_126().method_0()].Pages)
				page.Graphics.DrawString(text, font, Syncfusion.Pdf.Graphics.PdfBrushes.Gray, new System.Drawing.PointF(10f, 10f));
		}

		/// <summary>The folder of a document that was loaded goes to the recent folders.</summary>
		public void LoadPdfDir(string path)
		{
			this.cHome_0.AddNewFolderRecord(new AdvancedPDFEditor.AppClasses.cRecentFolders { folderpath = System.IO.Path.GetDirectoryName(path), bIsActive = true });
		}

		/// <summary>After pages were merged in, the current document keeps the PDF version it had.</summary>
		public void LoadPdfOffset_0(PdfVersion version)
		{
			cGlobalSettings.dictionary_0[cGlobalSettings.smethod_126().method_0()].FileStructure.Version = version;
		}

		#endregion
	}
}
