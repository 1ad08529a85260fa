/*
 * Hosts the settings window, which swaps a general-settings panel and a security (password) panel
 * into grdSettings. Both panels are created on MainWindow each time this window loads and are
 * reached through App.object_0, so the tab buttons, Apply and Reset all work on those same shared
 * instances. Apply and Reset copy checkbox and password values into cGlobalSettings, reset the
 * password fields to their masked view, and show a confirmation control. A storyboard shows that
 * control, and a 1.5-second timer hides it again.
 */
using AdvancedPDFEditor.Views;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using TelveVio;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor.Views
{
	/// <summary>
	/// Interaction logic for frmSettings.xaml
	/// </summary>
	public partial class frmSettings : Window
	{
		#region Variables
		/// <summary>
		/// Set in zControl_Loaded and used for DragMove. It must be assigned before any mouse-down
		/// drag, or the handler's catch logs the failure.
		/// </summary>
		Window mWindow = null;

		/// <summary>
		/// A one-shot timer for the "settings applied" banner. It is created in Initialize, started
		/// by ShowSave and stopped by its own Tick.
		/// </summary>
		System.Windows.Forms.Timer timer = null;

		/// <summary>
		/// Registered under the CLR property's name so XAML bindings resolve. The default of -1
		/// matches neither enSettingsTabs value, so zControl_Loaded adds no panel unless a caller
		/// sets the type first.
		/// </summary>
		internal static readonly DependencyProperty LeftMenuTypeProperty =
			DependencyProperty.Register("LeftMenuItemType", typeof(int),
			typeof(frmSettings), new PropertyMetadata((int)-1));

		public int LeftMenuItemType
		{
			get { return (int)GetValue(LeftMenuTypeProperty); }
			set { SetValue(LeftMenuTypeProperty, value); }
		}

		/// <summary>
		/// These values match the literals 0 and 1 that the tab click handlers write to
		/// LeftMenuItemType and that zControl_Loaded switches on.
		/// </summary>
		public enum enSettingsTabs
		{
			GeneralSetting = 0,
			SecuritySetting = 1
		}

		#endregion

		#region Contructor

		public frmSettings()
		{
			InitializeComponent();
			Initialize();
		}

		/// <summary>
		/// InitLocaleStrings runs inside the same try as the timer setup. If a lookup throws, the
		/// timer is never created and only the logged exception remains.
		/// </summary>
		private void Initialize()
		{
			try
			{
				InitLocaleStrings();
				timer = new System.Windows.Forms.Timer();
				// Sets how long, in milliseconds, the confirmation banner stays up before
				// timer_Tick hides it.
				timer.Interval = 1500;
				timer.Tick += timer_Tick;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmSettings:: Init: ", ex, true);
			}
		}

		private void InitLocaleStrings()
		{
			txt_productName.Text = cResourceManager.GetString("IDS_DU_APP_NAME");
			txtdialogtitle.Text = string.Format("- {0}", cResourceManager.GetString("IDS_SETTINGS"));

			tbGeneralSettings.Header = cResourceManager.GetString("IDS_TAB_GENERAL_HEADER");

			btnCancel.Content = cResourceManager.GetString("IDS_BTN_CANCEL");
			btnApply.Content = cResourceManager.GetString("IDS_APPLY");
			btnGenSet.Content = cResourceManager.GetString("IDS_TAB_GENERAL_HEADER");
			btnSecurity.Content = cResourceManager.GetString("IDS_TAB_SECURITY_HEADER");
			btnRestSettings.Content = cResourceManager.GetString("IDS_RESET");
			btnSaveSettingMsg.Content = cResourceManager.GetString("IDS_SETTINGS_APPLIED");
		}

		/// <summary>
		/// Only for French or Russian does Apply get the alternate btn_apply_style. Other languages
		/// keep the style from XAML. FindResource throws if that key is missing.
		/// </summary>
		private void SetLocaleProperties()
		{
			string sLang = cGlobalSettings.cScanSettings_0.method_16().method_0();
			if (sLang == "fr" || sLang == "ru")
				btnApply.Style = this.FindResource("btn_apply_style") as Style;
		}

		/// <summary>
		/// Hides first and then stops, so each ShowSave produces a single hide roughly 1500 ms
		/// later.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			HideSave();
			timer.Stop();
		}

		#endregion

		#region Events

		/// <summary>
		/// Shows the general panel in place of whatever grdSettings held and records a tracking
		/// event for the tab button.
		/// </summary>
		private void btnGenSet_Click(object sender, RoutedEventArgs e)
		{
			LeftMenuItemType = 0;
			grdSettings.Children.Clear();
			grdSettings.Children.Add(((MainWindow)App.object_0).ucGeneralSettings_0);
			App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.GeneralSettingTabBtn.ToString(), cTrackingParameters.eProductName.SettingWindow.ToString(),
				true, true, 0, eReminderEventType.None, eReminderOfType.APO);  // general setting

		}

		/// <summary>
		/// Internal rather than private, so code outside this class can open the security tab the
		/// same way a click would.
		/// </summary>
		internal void btnSecurity_Click(object sender, RoutedEventArgs e)
		{
			LeftMenuItemType = 1;
			grdSettings.Children.Clear();
			grdSettings.Children.Add(((MainWindow)App.object_0).ucPasswordSettings_0);
			App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.SecuritySettingTabBtn.ToString(), cTrackingParameters.eProductName.SettingWindow.ToString(),
				true, true, 0, eReminderEventType.None, eReminderOfType.APO); // security setting

		}

		/// <summary>
		/// Reads every checkbox from the shared general panel and stores each as true or false. An
		/// unchecked or indeterminate box (IsChecked null) counts as false.
		/// </summary>
		private void btnApply_Click(object sender, RoutedEventArgs e)
		{
			bool bAdd = false;
			bool bLaunchonSystemStartup;
			bool bShowOnAdvanceConfirmation;
			bool bResetToDefaultOnExit;

			if (((MainWindow)App.object_0).ucGeneralSettings_0.chkExitonclose.IsChecked == true)
				cGlobalSettings.smethod_94(true);
			else
				cGlobalSettings.smethod_94(false);

			if (((MainWindow)App.object_0).ucGeneralSettings_0.chkProductMsg.IsChecked == true)
				cGlobalSettings.smethod_96(true);
			else
				cGlobalSettings.smethod_96(false);

			// Called after the exit-on-close and product-message values are stored, so it receives
			// the current smethod_95 value.
			AppNotifier.Notifier.UpdateOtherProductNotificationSettings(cGlobalSettings.smethod_95(), out bAdd);

			if (((MainWindow)App.object_0).ucGeneralSettings_0.chkLaunchonSystemStartup.IsChecked == true)
				cGlobalSettings.smethod_92(true);
			else
				cGlobalSettings.smethod_92(false);

			((MainWindow)App.object_0).ucGeneralSettings_0.RunHelperApp(out bLaunchonSystemStartup);

			// The update and hide-pro flags are stored before RunHelperApp_Updates and
			// RunHelperApp_VirtualPrinter run below.
			if (((MainWindow)App.object_0).ucGeneralSettings_0.chkUpdateAutomatically.IsChecked == true)
				cGlobalSettings.smethod_90(true);
			else
				cGlobalSettings.smethod_90(false);
			if (((MainWindow)App.object_0).ucGeneralSettings_0.chkHideProFeatures.IsChecked == true)
				cGlobalSettings.smethod_114(true);
			else
				cGlobalSettings.smethod_114(false);
			((MainWindow)App.object_0).ucGeneralSettings_0.RunHelperApp_Updates(out bShowOnAdvanceConfirmation);
			((MainWindow)App.object_0).ucGeneralSettings_0.RunHelperApp_VirtualPrinter(out bResetToDefaultOnExit);
			if (((MainWindow)App.object_0).ucGeneralSettings_0.chkConformanceLevel.IsChecked == true)
				cGlobalSettings.smethod_102(true);
			else
				cGlobalSettings.smethod_102(false);

			// Each password has a masked PasswordBox and a plain TextBox. Whichever one is visible
			// holds the user's latest input and is copied into the other, so the TextBox read
			// below is current in both modes.
			if (((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Visibility != Visibility.Visible)
			{
				((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Password = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Text;
			}
			else
			{
				((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Text = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Password;
			}
			if (((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Visibility != Visibility.Visible)
			{
				((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Password = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Text;
			}
			else
			{
				((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Text = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Password;
			}
			if (((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Visibility != Visibility.Visible)
			{
				((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Password = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Text;
			}
			else
			{
				((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Text = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Password;
			}

			if (((MainWindow)App.object_0).ucPasswordSettings_0.chkAuto.IsChecked == true)
				cGlobalSettings.smethod_157(true);
			else
				cGlobalSettings.smethod_157(false);

			// Each TextBox value is passed through smethod_170 before it is stored with
			// smethod_151, smethod_153 or smethod_155.
			string strUserPassword = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Text;
			cGlobalSettings.smethod_151(cGlobalSettings.smethod_170(strUserPassword));
			string strMasterPassword = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Text;
			cGlobalSettings.smethod_153(cGlobalSettings.smethod_170(strMasterPassword));
			string strSettingPassword = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Text;
			cGlobalSettings.smethod_155(cGlobalSettings.smethod_170(strSettingPassword));

			// Called once all three password values and the auto flag are stored. After that, the
			// edit flags are cleared and each field returns to its masked PasswordBox view.
			cGlobalSettings.smethod_175();
			((MainWindow)App.object_0).ucPasswordSettings_0.isPassword1Edited = ((MainWindow)App.object_0).ucPasswordSettings_0.isPassword2Edited = ((MainWindow)App.object_0).ucPasswordSettings_0.isPassword3Edited = false;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Visibility = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Visibility = Visibility.Visible;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Visibility = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Visibility = Visibility.Visible;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Visibility = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Visibility = Visibility.Visible;

			ShowSave();
		}

		/// <summary>
		/// Cancel closes the window through MainWindow and writes nothing to cGlobalSettings.
		/// </summary>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSettings_0, null);
		}

		/// <summary>
		/// Replaces MainWindow's general and security panels with new instances on every load, so
		/// each opening starts from fresh controls. It then shows the panel chosen by
		/// LeftMenuItemType.
		/// </summary>
		private void zControl_Loaded(object sender, RoutedEventArgs e)
		{
			mWindow = Window.GetWindow(this);
			((MainWindow)App.object_0).ucGeneralSettings_0 = new ucGeneralSettings();
			((MainWindow)App.object_0).ucPasswordSettings_0 = new ucPasswordSettings();
			switch (LeftMenuItemType)
			{
				case (int)enSettingsTabs.SecuritySetting:
					grdSettings.Children.Clear();
					grdSettings.Children.Add(((MainWindow)App.object_0).ucPasswordSettings_0);
					break;
				case (int)enSettingsTabs.GeneralSetting:
					grdSettings.Children.Clear();
					grdSettings.Children.Add(((MainWindow)App.object_0).ucGeneralSettings_0);
					break;
			}
			SetLocaleProperties();
		}

		private void zControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				// DragMove throws unless the left button is pressed, so the state is checked
				// first.
				if (Mouse.LeftButton == MouseButtonState.Pressed)
					mWindow.DragMove();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmSettings::Window_MouseLeftButtonDown:", ex, true);
			}
		}

		/// <summary>
		/// The Resources lookup yields null if sbShowControl is missing or is not a Storyboard.
		/// Begin then throws, and the timer is not started, so the banner never auto-hides.
		/// </summary>
		public void ShowSave()
		{
			Storyboard s1 = null;
			try
			{
				s1 = this.Resources["sbShowControl"] as Storyboard;
				s1.Begin();
				timer.Start();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmSettings::ShowSave", ex, true);
			}
			finally
			{
				s1 = null;
			}
		}

		/// <summary>
		/// Called from timer_Tick. A missing sbHideControl is logged in the same way and leaves the
		/// banner visible.
		/// </summary>
		private void HideSave()
		{
			Storyboard s1 = null;
			try
			{
				s1 = this.Resources["sbHideControl"] as Storyboard;
				s1.Begin();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmSettings::HideSave", ex, true);
			}
			finally
			{
				s1 = null;
			}
		}

		private void btnClose_Click(object sender, RoutedEventArgs e)
		{
			((MainWindow)App.object_0).Progress_Close(((MainWindow)App.object_0).frmSettings_0, null);

		}

		public void tbLeftMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			try
			{
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Sets the general checkboxes to fixed defaults. Launch-on-startup and exit-on-close
		/// become off; product messages, automatic updates, conformance level and virtual printer
		/// become on. It also stores the matching values directly, so no Apply is needed.
		/// </summary>
		private void btnRestSettings_Click(object sender, RoutedEventArgs e)
		{
			((MainWindow)App.object_0).ucGeneralSettings_0.chkLaunchonSystemStartup.IsChecked = false;

			((MainWindow)App.object_0).ucGeneralSettings_0.chkExitonclose.IsChecked = false;

			((MainWindow)App.object_0).ucGeneralSettings_0.chkProductMsg.IsChecked = true;

			((MainWindow)App.object_0).ucGeneralSettings_0.chkUpdateAutomatically.IsChecked = true;

			((MainWindow)App.object_0).ucGeneralSettings_0.chkConformanceLevel.IsChecked = true;

			((MainWindow)App.object_0).ucGeneralSettings_0.chkVirtualPrinter.IsChecked = true;

			cGlobalSettings.smethod_92(false);
			cGlobalSettings.smethod_94(false);
			cGlobalSettings.smethod_96(true);
			cGlobalSettings.smethod_90(true);
			cGlobalSettings.smethod_102(true);
			cGlobalSettings.smethod_98(true);

			bool bLaunchonSystemStartup;
			bool bAddNotifier;
			bool bShowOnAdvanceConfirmation;
			bool bResetToDefaultOnExit;
			((MainWindow)App.object_0).ucGeneralSettings_0.RunHelperApp(out bLaunchonSystemStartup);
			((MainWindow)App.object_0).ucGeneralSettings_0.RunHelperApp_Updates(out bShowOnAdvanceConfirmation);
			((MainWindow)App.object_0).ucGeneralSettings_0.RunHelperApp_VirtualPrinter(out bResetToDefaultOnExit);
			AppNotifier.Notifier.UpdateOtherProductNotificationSettings(cGlobalSettings.smethod_95(), out bAddNotifier);

			// A null stored password value is rewritten as string.Empty. Passwords are not cleared
			// by Reset.
			if (string.IsNullOrEmpty(cGlobalSettings.smethod_150()))
				cGlobalSettings.smethod_151(string.Empty);
			if (string.IsNullOrEmpty(cGlobalSettings.smethod_152()))
				cGlobalSettings.smethod_153(string.Empty);
			if (string.IsNullOrEmpty(cGlobalSettings.smethod_154()))
				cGlobalSettings.smethod_155(string.Empty);

			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Password = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Text =
									cGlobalSettings.smethod_171(cGlobalSettings.smethod_150());

			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Password = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Text =
									cGlobalSettings.smethod_171(cGlobalSettings.smethod_152());

			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Password = ((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Text =
									cGlobalSettings.smethod_171(cGlobalSettings.smethod_154());

			((MainWindow)App.object_0).ucPasswordSettings_0.chkAuto.IsChecked = cGlobalSettings.smethod_156();
			((MainWindow)App.object_0).ucPasswordSettings_0.isPassword1Edited = ((MainWindow)App.object_0).ucPasswordSettings_0.isPassword2Edited = ((MainWindow)App.object_0).ucPasswordSettings_0.isPassword3Edited = false;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Visibility = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword1.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox1.Visibility = Visibility.Visible;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Visibility = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword2.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox2.Visibility = Visibility.Visible;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Visibility = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPassword3.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Tag = Visibility.Collapsed;
			((MainWindow)App.object_0).ucPasswordSettings_0.txtPwdBox3.Visibility = Visibility.Visible;
			// Shows the same confirmation banner as Apply, then records a tracking event for the
			// reset button.
			ShowSave();

			App.cTracking_0.method_0(cTrackingParameters.eUTM_BTN_TYPE.ResetBtn.ToString(),
				 cTrackingParameters.eProductName.SettingWindow.ToString(), true, true, 0, eReminderEventType.None, eReminderOfType.APO);
		}
		#endregion
	}
}
