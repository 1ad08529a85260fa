/*
 * A WPF tab header whose template close button shuts a PDF tab. On click it finds the enclosing
 * TabControl and, when saving is enabled, asks through the main window's alert box before acting.
 * OnCloseClick then drops the tab's entry from cGlobalSettings.dictionary_0, releases the viewer's
 * loaded document and removes the model from MultiTabItems. Once the control has no items left,
 * the main window returns to its home view. Much of the shared state lives on the MainWindow
 * reached through App.object_0, so that window must already exist.
 */
using AdvancedPDFEditor;
using AdvancedPDFEditor.ViewModel;
using AdvancedPDFEditor.Views;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Windows.PdfViewer;
using Syncfusion.Windows.Shared;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using TelveVio;

namespace MultiTabView.Controls
{
	/// <summary>
	/// Templates are expected to supply a ButtonBase named PART_CloseButton, which OnApplyTemplate
	/// wires to Close_Click.
	/// </summary>
	[TemplatePart(Name = PART_CLOSE_BUTTON, Type = (typeof(ButtonBase)))]
	public class TabItem : System.Windows.Controls.TabItem
	{
		private const string PART_CLOSE_BUTTON = "PART_CloseButton";

		public static readonly DependencyProperty IconProperty = DependencyProperty.Register("Icon", typeof(object), typeof(TabItem), new UIPropertyMetadata(null));
		/// <summary>
		/// Defaults to true.
		/// </summary>
		public static readonly DependencyProperty AllowDeleteProperty = DependencyProperty.Register("AllowDelete", typeof(bool), typeof(TabItem), new UIPropertyMetadata(true));

		static TabItem()
		{
			// Makes this type look up its own default style rather than the base WPF TabItem
			// style.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TabItem), new FrameworkPropertyMetadata(typeof(TabItem)));
		}

		public object Icon
		{
			get { return GetValue(IconProperty); }
			set { SetValue(IconProperty, value); }
		}

		private Dimension dimension_0;
		public bool AllowDelete
		{
			get { return (bool)GetValue(AllowDeleteProperty); }
			set { SetValue(AllowDeleteProperty, value); }
		}

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// If the template has no such part, or it is not a ButtonBase, no handler is attached
			// and the tab cannot close from its header.
			if (Template.FindName(PART_CLOSE_BUTTON, this) is ButtonBase close)
			{
				close.Click += Close_Click;
			}
		}

		/// <summary>
		/// Expects the model's TabContentControl to be a ucSingleThumbNailView. The caller passes
		/// this item's DataContext as the model, so the removal below targets the same entry.
		/// </summary>
		internal void OnCloseClick(AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel_0, TabControl tabControl_0)
		{
			if (tabItemModel_0 != null)
			{

				// The global dictionary is keyed by TabItemID; this entry is removed first.
				cGlobalSettings.dictionary_0.Remove(tabItemModel_0.TabItemID);

			}

			//Close the loaded document before closing the tab
			var dv = (tabItemModel_0.TabContentControl as ucSingleThumbNailView);
			// Errors while releasing the document are logged and swallowed, so the rest of the
			// teardown still runs.
			try
			{
				if (dv.singleThumbDocViewer != null && dv.singleThumbDocViewer.LoadedDocument != null)
				{

					dv.singleThumbDocViewer.LoadedDocument.Dispose();
					dv.singleThumbDocViewer.LoadedDocument.Close(true);
					if (dv.singleThumbDocViewer.IsLoaded) dv.singleThumbDocViewer.Unload();
					dv.singleThumbDocViewer.LoadedDocument = null;
					dv.singleThumbDocViewer = null;
				}
			}
			catch (Exception ex1)
			{
				cGlobalSettings.cLogger_0.method_16("Unable to close loaded document:", ex1, true);
			}
			dv.singleThumbNailViewModel_0.pdfPages = null;
			tabItemModel_0.TabContentControl = null;
			tabItemModel_0 = null;
			App.AppViewModel.TabsViewModel.MultiTabItems.Remove((AdvancedPDFEditor.ViewModel.TabItemModel)DataContext);
			// With no tabs left, home is shown again: oHome is set to ZIndex 101, above oMain at
			// 100. The page viewer and header are hidden, and home is refreshed through
			// zControl_Loaded.
			if (!((tabControl_0.Items.Count) > 0))
			{
				cGlobalSettings.dictionary_0.Clear();
				Panel.SetZIndex(((MainWindow)App.object_0).oMain, 100);
				Panel.SetZIndex(((MainWindow)App.object_0).oHome, 101);

				((MainWindow)App.object_0).btnHome.Visibility = Visibility.Visible;
				((MainWindow)App.object_0).SelectionType = 14;
				((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).stkPageViewer.Visibility = Visibility.Hidden;
				((AdvancedPDFEditor.UserControls.ucHome)((MainWindow)App.object_0).oHome).zControl_Loaded(null, null);
				((MainWindow)App.object_0).oHeader.stkMainHeaderPanel.Visibility = Visibility.Hidden;
				((MainWindow)App.object_0).UpdateSaveSaveAsOtherOptions(true);


			}
			// Only when both the edit and form action objects exist are the text, check, note and
			// callout tool flags reset to false.
			if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
			{
				AdvancedPDFEditor.ControlMethods.cActionEdit cActionEdit = ((MainWindow)App.object_0).cActionEdit_0 as AdvancedPDFEditor.ControlMethods.cActionEdit;
				AdvancedPDFEditor.ControlMethods.cActionEdit cActionEdit2 = ((MainWindow)App.object_0).cActionEdit_0 as AdvancedPDFEditor.ControlMethods.cActionEdit;
				AdvancedPDFEditor.ControlMethods.cActionAnnotate cActionAnnotate = ((MainWindow)App.object_0).cActionAnnotate_0 as AdvancedPDFEditor.ControlMethods.cActionAnnotate;
				AdvancedPDFEditor.ControlMethods.cActionForm cActionForm = ((MainWindow)App.object_0).cActionForm_0 as AdvancedPDFEditor.ControlMethods.cActionForm;
				((MainWindow)App.object_0).cActionForm_0.bCheck = false;
				cActionForm.bText = false;
				cActionAnnotate.bAddNotes = false;
				cActionEdit2.bTextCallout = false;
				cActionEdit.bText = false;
			}
		}
		/// <summary>
		/// Returns the value last stored by method_2.
		/// </summary>
		internal Dimension method_1()
		{
			return this.dimension_0;
		}

		internal void method_2(Dimension dimension_1)
		{
			this.dimension_0 = dimension_1;
		}

		protected override void OnMouseEnter(MouseEventArgs e)
		{
			base.OnMouseEnter(e);
			// Marks the event handled after base processing.
			e.Handled = true;
		}

		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			// Clears any tooltip when the pointer leaves.
			ToolTip = null;
			e.Handled = true;
		}

		/// <summary>
		/// Without an enclosing TabControl, nothing happens.
		/// </summary>
		private async void Close_Click(object sender, RoutedEventArgs e)
		{
			TabControl parent = Helper.FindAncestor<TabControl>(this);
			if (parent != null)
			{
				AdvancedPDFEditor.ViewModel.TabItemModel tabItemModel = (AdvancedPDFEditor.ViewModel.TabItemModel)DataContext;
				if (tabItemModel.IsSaveOptionEnabled)
				{
					string fileName = tabItemModel.PdfName;
					string str_msg = AdvancedPDFEditor.cResourceManager.GetString("IDS_BEFORESAVE");
					string message = string.Format(str_msg, fileName);
					if (((MainWindow)App.object_0).frmAlertBox_0 != null)
						((MainWindow)App.object_0).frmAlertBox_0 = null;
					((MainWindow)App.object_0).frmAlertBox_0 = new frmAlertBox(message, MessageBoxButton.YesNoCancel, null, false);
					((MainWindow)App.object_0).Show_Progress(((MainWindow)App.object_0).frmAlertBox_0, App.object_0, true);
					// Show_Progress leaves the dialog result in int_0. Here 1 closes the tab and 3
					// returns before App.smethod_0. With 0 the file is saved and the tab stays
					// open. Any other value only reaches App.smethod_0.
					if (((MainWindow)App.object_0).int_0 == 1)
					{
						OnCloseClick(tabItemModel, parent);
					}
					else if (((MainWindow)App.object_0).int_0 == 3)
					{
						return;
					}
					else if (((MainWindow)App.object_0).int_0 == 0)
					{
						// Save runs on a pool thread with the tab's full path, and the handler
						// awaits it.
						await Task.Run(() => ((AdvancedPDFEditor.UserControls.ucMain)((MainWindow)App.object_0).oMain).Save(tabItemModel.PdfFullPath, true));
					}
				}
				else
				{
					// With no save option pending, the tab closes at once.
					OnCloseClick(tabItemModel, parent);
				}
				App.smethod_0();
			}
		}
	}
}
