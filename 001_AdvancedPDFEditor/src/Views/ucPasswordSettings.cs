/*
 * A WPF settings panel for three preset passwords, each shown through a pair of controls: a masked
 * PasswordBox and a plain TextBox holding the same value. On Loaded, Init fills the labels from
 * resource strings and both controls of each pair from the global settings. The show and hide
 * icons copy the value across and swap which control of the pair is visible. The first key pressed
 * in either control of a pair clears both, tracked by the isPasswordNEdited flags. Errors in setup
 * are logged through the global logger rather than rethrown.
 */
using TelveVio;

using System;
using System.ComponentModel;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace AdvancedPDFEditor.Views
{
	public partial class ucPasswordSettings : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Backing field for ShowPwd, which raises PropertyChanged on set so bound UI picks up the
		/// text loaded from resources.
		/// </summary>
		private string showPwd;

		/// <summary>
		/// Set by BeginEditPassword1 on the first key pressed in pair 1 and not cleared anywhere in
		/// this class, so later keystrokes keep the typed text.
		/// </summary>
		public bool isPassword1Edited = false;

		public bool isPassword2Edited = false;

		public bool isPassword3Edited = false;

		public string ShowPwd
		{
			get
			{
				return showPwd;
			}
			set
			{
				showPwd = value;
				OnPropertyChanged("ShowPwd");
			}
		}

		public ucPasswordSettings()
		{
			InitializeComponent();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Copies the handler to a local before the null check, so a subscriber removed in between
		/// cannot cause a null call.
		/// </summary>
		public void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChangedEventHandler = PropertyChanged;
			if (propertyChangedEventHandler != null)
			{
				propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Runs all three loaders in one try, so an exception escaping one of them skips the rest;
		/// each loader also catches and logs its own errors.
		/// </summary>
		private void Init()
		{
			try
			{
				LoadStrings();
				LoadSettings();
				ContentMultiLingual();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPasswordSettings:: Init: ", ex, true);
			}
		}

		private void LoadSettings()
		{
			try
			{
				string pwdString;
				ShowPwd = cResourceManager.GetString("IDS_SHOWPWD");
				chkAuto.IsChecked = cGlobalSettings.smethod_156();
				txtGenSecurityHeader.Text = cResourceManager.GetString("IDS_GENERAL_SECURITY_HEADER");
				txtSecurity.Text = cResourceManager.GetString("IDS_TAB_SECURITY_HEADER");
				chkAuto.Content = cResourceManager.GetString("IDS_GENERAL_SECURITY_CHKBOX");
				lblPreset.Text = cResourceManager.GetString("IDS_PRESET");
				lblP1.Text = cResourceManager.GetString("IDS_PWD") + " 1:";
				lblP2.Text = cResourceManager.GetString("IDS_PWD") + " 2:";
				lblP3.Text = cResourceManager.GetString("IDS_PWD") + " 3:";
				// The chained assignment writes one settings value into both the PasswordBox and
				// the TextBox, so whichever control is visible starts with the same text.
				txtPassword1.Text = (txtPwdBox1.Password = (pwdString = cGlobalSettings.smethod_171(cGlobalSettings.smethod_150())));
				txtPassword2.Text = (txtPwdBox2.Password = (pwdString = cGlobalSettings.smethod_171(cGlobalSettings.smethod_152())));
				txtPassword3.Text = (txtPwdBox3.Password = (pwdString = cGlobalSettings.smethod_171(cGlobalSettings.smethod_154())));
				// Every Tag starts as Collapsed and changes to Visible only when BeginEditPassword
				// runs for that pair.
				txtPassword1.Tag = Visibility.Collapsed;
				txtPwdBox1.Tag = Visibility.Collapsed;
				txtPassword2.Tag = Visibility.Collapsed;
				txtPwdBox2.Tag = Visibility.Collapsed;
				txtPassword3.Tag = Visibility.Collapsed;
				txtPwdBox3.Tag = Visibility.Collapsed;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPasswordSettings:: LoadSettings: ", ex, true);
			}
		}

		private void LoadStrings()
		{
			try
			{
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPasswordSettings:: LoadStrings: ", ex, true);
			}
		}

		private void ContentMultiLingual()
		{
			try
			{
				// Only when the value equals "de" does the header trim with an ellipsis and carry
				// its full text as a tooltip.
				if (cGlobalSettings.cScanSettings_0.method_16().method_0() == "de")
				{
					txtGenSecurityHeader.TextTrimming = TextTrimming.CharacterEllipsis;
					txtGenSecurityHeader.ToolTip = txtGenSecurityHeader.Text;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("ucPasswordSettings:: contentMultiLingual: ", ex, true);
			}
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			Init();
		}

		/// <summary>
		/// Copies the masked value into the TextBox before showing it, so the plain text matches
		/// what was typed; Hidden rather than Collapsed keeps the PasswordBox's layout space. An
		/// empty password does nothing.
		/// </summary>
		private void imgShowPassword1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPwdBox1.Password))
			{
				txtPassword1.Text = txtPwdBox1.Password;
				txtPassword1.Visibility = Visibility.Visible;
				txtPwdBox1.Visibility = Visibility.Hidden;
			}
		}

		/// <summary>
		/// Copies the TextBox text back into the PasswordBox, so edits made while the value was
		/// visible carry over to the masked view.
		/// </summary>
		private void imgHidePassword1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPassword1.Text))
			{
				txtPwdBox1.Password = txtPassword1.Text;
				txtPassword1.Visibility = Visibility.Hidden;
				txtPwdBox1.Visibility = Visibility.Visible;
			}
		}

		private void imgShowPassword2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPwdBox2.Password))
			{
				txtPassword2.Text = txtPwdBox2.Password;
				txtPassword2.Visibility = Visibility.Visible;
				txtPwdBox2.Visibility = Visibility.Hidden;
			}
		}

		private void imgHidePassword2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPassword2.Text))
			{
				txtPwdBox2.Password = txtPassword2.Text;
				txtPassword2.Visibility = Visibility.Hidden;
				txtPwdBox2.Visibility = Visibility.Visible;
			}
		}

		private void imgShowPassword3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPwdBox3.Password))
			{
				txtPassword3.Text = txtPwdBox3.Password;
				txtPassword3.Visibility = Visibility.Visible;
				txtPwdBox3.Visibility = Visibility.Hidden;
			}
		}

		private void imgHidePassword3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPassword3.Text))
			{
				txtPwdBox3.Password = txtPassword3.Text;
				txtPassword3.Visibility = Visibility.Hidden;
				txtPwdBox3.Visibility = Visibility.Visible;
			}
		}

		private void chkAuto_Click(object sender, RoutedEventArgs e)
		{
		}

		/// <summary>
		/// PreviewKeyDown fires before the key reaches the control, so the clearing in
		/// BeginEditPassword1 happens before the first character is inserted; typing "a" over a
		/// loaded value leaves just "a".
		/// </summary>
		private void txtPwdBox1_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			BeginEditPassword1();
		}

		private void txtPassword1_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			BeginEditPassword1();
		}

		private void txtPassword2_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			BeginEditPassword2();
		}

		private void txtPwdBox2_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			BeginEditPassword2();
		}

		private void txtPassword3_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			BeginEditPassword3();
		}

		private void txtPwdBox3_PreviewKeyDown(object sender, KeyEventArgs e)
		{
			BeginEditPassword3();
		}

		/// <summary>
		/// On the first call, empties both controls so new input replaces the loaded value instead
		/// of adding to it. Every call sets both Tags to Visible.
		/// </summary>
		private void BeginEditPassword1()
		{
			if (!isPassword1Edited)
			{
				isPassword1Edited = true;
				txtPassword1.Text = string.Empty;
				txtPwdBox1.Password = string.Empty;
			}
			txtPassword1.Tag = Visibility.Visible;
			txtPwdBox1.Tag = Visibility.Visible;
		}

		/// <summary>
		/// Same steps as BeginEditPassword1, for pair 2 and its flag.
		/// </summary>
		private void BeginEditPassword2()
		{
			if (!isPassword2Edited)
			{
				isPassword2Edited = true;
				txtPassword2.Text = string.Empty;
				txtPwdBox2.Password = string.Empty;
			}
			txtPassword2.Tag = Visibility.Visible;
			txtPwdBox2.Tag = Visibility.Visible;
		}

		/// <summary>
		/// Same steps as BeginEditPassword1, for pair 3 and its flag.
		/// </summary>
		private void BeginEditPassword3()
		{
			if (!isPassword3Edited)
			{
				isPassword3Edited = true;
				txtPassword3.Text = string.Empty;
				txtPwdBox3.Password = string.Empty;
			}
			txtPassword3.Tag = Visibility.Visible;
			txtPwdBox3.Tag = Visibility.Visible;
		}
	}
}
