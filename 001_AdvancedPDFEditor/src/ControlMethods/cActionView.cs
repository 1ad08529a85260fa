/*
 * Holds the checked state of the page-view buttons as bindable flags and carries out a view
 * change. ToggleAction asks cGlobalSettings.smethod_126 for the thumbnail view. When there is
 * none, it calls btnBrowse_Click on ucMain instead. Otherwise it turns off the edit and form
 * toggles on the main window and collapses the ucMain panels. It then marks the chosen zoom flag
 * through IsSelected, runs the ucMain method for that view, and for most views records a tracking
 * event. The Id properties expose each eActionView member so it can be read from this object.
 */
using System;
using System.ComponentModel;
using System.Windows;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.ControlMethods
{
	internal class cActionView : INotifyPropertyChanged
	{
		/// <summary>
		/// Backing fields for the b* properties; each is changed only through its property, so the
		/// PropertyChanged notification is not skipped.
		/// </summary>
		private bool isDefault;
		private bool isFitPage;
		private bool isFitWidth;

		private bool isSingleScrolling;

		private bool isSingle;

		private bool isDouble;

		private bool isQuad;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Copies the handler to a local before the null check, so a subscriber removed between the
		/// check and the call cannot cause a null invocation.
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Read-only properties that return fixed eActionView members and keep no state.
		/// </summary>
		public eActionView IdDefault
		{
			get
			{
				return eActionView.Default;
			}
		}

		public eActionView IdFitPage
		{
			get
			{
				return eActionView.FitPage;
			}
		}

		public eActionView IdFitWidth
		{
			get
			{
				return eActionView.FitWidth;
			}
		}

		public eActionView IdSingleScrolling
		{
			get
			{
				return eActionView.SingleScrolling;
			}
		}

		public eActionView IdSingle
		{
			get
			{
				return eActionView.Single;
			}
		}

		public eActionView IdDouble
		{
			get
			{
				return eActionView.Double;
			}
		}

		public eActionView IdQuad
		{
			get
			{
				return eActionView.Quad;
			}
		}

		/// <summary>
		/// The setter raises PropertyChanged even when the value does not change, so setting an
		/// already false flag to false still notifies listeners.
		/// </summary>
		public bool bDefault
		{
			get
			{
				return this.isDefault;
			}
			set
			{
				this.isDefault = value;
				this.OnPropertyChanged("bDefault");
			}
		}

		public bool bFitPage
		{
			get
			{
				return this.isFitPage;
			}
			set
			{
				this.isFitPage = value;
				this.OnPropertyChanged("bFitPage");
			}
		}

		public bool bFitWidth
		{
			get
			{
				return this.isFitWidth;
			}
			set
			{
				this.isFitWidth = value;
				this.OnPropertyChanged("bFitWidth");
			}
		}

		public bool bSingleScrolling
		{
			get
			{
				return this.isSingleScrolling;
			}
			set
			{
				this.isSingleScrolling = value;
				this.OnPropertyChanged("bSingleScrolling");
			}
		}

		public bool bSingle
		{
			get
			{
				return this.isSingle;
			}
			set
			{
				this.isSingle = value;
				this.OnPropertyChanged("bSingle");
			}
		}

		public bool bDouble
		{
			get
			{
				return this.isDouble;
			}
			set
			{
				this.isDouble = value;
				this.OnPropertyChanged("bDouble");
			}
		}

		public bool bQuad
		{
			get
			{
				return this.isQuad;
			}
			set
			{
				this.isQuad = value;
				this.OnPropertyChanged("bQuad");
			}
		}

		internal void ToggleAction(eActionView action)
		{
			Views.ucSingleThumbNailView thumbNailView;
			try
			{
				// A null result skips all view handling and falls through to btnBrowse_Click.
				thumbNailView = cGlobalSettings.smethod_126();
				if (thumbNailView != null)
				{
					thumbNailView.singleThumbDocViewer.ForceCursor = false;
					// The text, callout, note and form-field toggles are reset only when both
					// cActionEdit_0 and cActionForm_0 exist.
					if (((MainWindow)App.object_0).cActionEdit_0 != null && ((MainWindow)App.object_0).cActionForm_0 != null)
					{
						((MainWindow)App.object_0).cActionEdit_0.bText = false;
						((MainWindow)App.object_0).cActionEdit_0.bTextCallout = false;
						((MainWindow)App.object_0).cActionAnnotate_0.bAddNotes = false;
						((MainWindow)App.object_0).cActionForm_0.bText = false;
						((MainWindow)App.object_0).cActionForm_0.bRadio = false;
						((MainWindow)App.object_0).cActionForm_0.bCheck = false;
					}
					((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkMain.Visibility = System.Windows.Visibility.Collapsed;
					((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkEdit.Visibility = System.Windows.Visibility.Collapsed;
					((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).stkSearchRedact.Visibility = System.Windows.Visibility.Collapsed;
					
					cGlobalSettings.bool_1 = false;
					// btnPropertyExpander_Click runs only when ucMain.bool_1 is false, with the
					// expander button as sender and null event arguments.
					if (!((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).bool_1)
					{
						((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander_Click(((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnPropertyExpander, null);
					}
					// The zoom flags are updated before the ucMain view method runs, so they
					// already show the new selection even if that method throws into the catch
					// below.
					this.IsSelected(action);
					thumbNailView.eMainSubAction_0 = eMainSubAction.None;
					// Each case calls one ucMain method. Double and Quad record no tracking event,
					// and an unlisted value does nothing beyond the shared steps above.
					switch (action)
					{
						case eActionView.Default:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_64();
							App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ActualSizeBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
							break;
						case eActionView.SingleScrolling:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_67();
							App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ScrollingViewBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
							break;
						case eActionView.Single:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_68();
							App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SinglePageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
							break;
						case eActionView.Double:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_69();
							break;
						case eActionView.Quad:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_70();
							break;
						case eActionView.FitWidth:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_65();
							App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.FitToWidthBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
							break;
						case eActionView.FitPage:
							((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).method_66();
							App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.FitToPageBtn.ToString(), cTrackingParameters.eProductName.MainWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
							break;
						default:
							break;
					}
					// Returning here stops btnBrowse_Click from running when a thumbnail view
					// exists.
					return;
				}
				((UserControls.ucMain)(((MainWindow)App.object_0).oMain)).btnBrowse_Click(null, null);
			}
			catch (Exception error)
			{
				// Any exception is logged with the method name as a prefix and is not rethrown.
				cGlobalSettings.cLogger_0.method_16("cActionView.cs:: ToggleAction: ", error, true);
			}
		}

		/// <summary>
		/// Clears the Default, FitPage and FitWidth flags, then sets the one that matches
		/// ActionToUpdate. Other values leave all three false, and the SingleScrolling, Single,
		/// Double and Quad flags are not touched. Example: FitWidth ends with bDefault=false,
		/// bFitPage=false and bFitWidth=true, after four PropertyChanged events (three clears, one
		/// set).
		/// </summary>
		public void IsSelected(eActionView ActionToUpdate)
		{
			try
			{
				this.bDefault = false;
				this.bFitPage = false;
				this.bFitWidth = false;
				switch (ActionToUpdate)
				{
					case eActionView.Default:
						this.bDefault = true;
						break;
					case eActionView.FitWidth:
						this.bFitWidth = true;
						break;
					case eActionView.FitPage:
						this.bFitPage = true;
						break;
				}
			}
			catch (Exception Error)
			{
				// Failures are logged under the IsSelected prefix and not rethrown, so
				// ToggleAction goes on to the view switch afterwards.
				cGlobalSettings.cLogger_0.method_16("cActionView.cs:: IsSelected: ", Error, true);
			}
		}
	}
}
