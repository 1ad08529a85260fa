/*
 * Asks for the password of a certificate file whose path is supplied through SetPath before the
 * window is used, then opens that file and, on success, fills the main window's
 * frmCreateDigiSIgn_0 form with the certificate's details. BtnOk_Click loads the certificate and
 * stores it and its subject name in cGlobalSettings. It then adds the path to the form's
 * lstPfxData list unless an entry with a matching path already exists, with IsSamePath deciding
 * the match. The password can be typed in either a masked box or a plain text box, and the two
 * mouse handlers copy the text between them when swapping which one is shown. Each of the three
 * handlers that close the window also sets gclass2_0 on the main window to null.
 */
using AdvancedPDFEditor.AppClasses;
using AdvancedPDFEditor.Helper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Pdf.Security;
using TelveVio;
using static AdvancedPDFEditor.Views.frmCreateDigiSIgn;

namespace AdvancedPDFEditor.Views
{
	/// <summary>
	/// Interaction logic for frmDigitalSvgPwd.xaml
	/// </summary>
	public partial class frmDigitalSvgPwd : Window
	{
		/// <summary>
		/// Reached only through the Data property; nothing else in this class reads or writes it.
		/// </summary>
		cDigitalSign _stDigitalSign;
		public cDigitalSign Data
		{
			get { return _stDigitalSign; }
			set { _stDigitalSign = value; }
		}
		/// <summary>
		/// Must be set through SetPath before OK is pressed, since both the certificate load and
		/// IsSamePath read it through GetPath.
		/// </summary>
		string _strPath;
		public string GetPath()
		{
			return _strPath;
		}
		public void SetPath(string path)
		{
			_strPath = path;
		}
		public frmDigitalSvgPwd()
		{
			InitializeComponent();
		}

		#region private methods 
		/// <summary>
		/// Load Strings from resource file
		/// </summary>
		private void LoadStrings()
		{
			try
			{
				lblHeader.Text = cResourceManager.GetString("IDS_PWD");
				lblMsg.Text = cResourceManager.GetString("IDS_CDS_PWD_MSG");
				btnOk.Content = cResourceManager.GetString("IDS_OK");
				btnCancel.Content = cResourceManager.GetString("IDS_CLOSE");

			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgnPwd.cs::LoadStrings()", ex, true);
			}
		}

		/// <summary>
		/// Compares the path of a stored certificate with the current path
		/// </summary>
		private bool IsSamePath(CertClass cert)
		{
			// Trims and lower-cases both sides, so " Cert.PFX" and "cert.pfx" count as the same
			// file.
			return cert.Path.Trim().ToLower() == GetPath().Trim().ToLower();
		}

		#endregion
		/// <summary>
		/// Set in Window_Loaded; Window_MouseLeftButtonDown calls DragMove on it, so dragging
		/// relies on the load handler having run first.
		/// </summary>
		internal System.Windows.Window ParentWindow = null;

		/// <summary>
		/// Capture Window loaded event of window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			try
			{
				LoadStrings();
				txtErrorMsg.Visibility = Visibility.Collapsed;
				ParentWindow = Window.GetWindow(this);
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgnPwd.cs::Window_Loaded()", ex, true);
			}
		}

		/// <summary>
		/// Cap PreviewMouseLeftButtonDown event for Close button of window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void imgCloseButton_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				this.Close();
				(App.object_0 as AdvancedPDFEditor.MainWindow).gclass2_0 = null;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgnPwd:: imgCloseButton_PreviewMouseLeftButtonDown: ", ex, true);
			}
		}

		/// <summary>
		/// Window Mouse Capture event to move window
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			try
			{
				if (System.Windows.Input.Mouse.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
					ParentWindow.DragMove();
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmSignAdvancedProperty::Window_MouseLeftButtonDown:", ex, true);
			}
		}

		/// <summary>
		/// Cap Click Event of Cancel Button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnCancel_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				this.Close();
				(App.object_0 as AdvancedPDFEditor.MainWindow).gclass2_0 = null;
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgnPwd:: btnCancel_Click: ", ex, true);
			}
		}

		/// <summary>
		/// Cap Click event for OK button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtnOk_Click(object sender, RoutedEventArgs e)
		{
			string psw = string.Empty;
			// Reads whichever password control is currently visible; the plain text box is used
			// only while it is shown.
			if (!(txtPassword.Visibility == Visibility.Visible))
			{
				psw=txtPwdBox.Password;
			}
			else
			{
				psw=txtPassword.Text;
			}
			try
			{
				// The constructor opens the file at the stored path with the password and throws
				// if it cannot, which sends control to the catch block that shows txtErrorMsg and
				// leaves the window open for another try.
				X509Certificate2 certificate2 = new X509Certificate2(GetPath(), psw);
				PdfCertificate syncCert = new PdfCertificate(certificate2);
				cGlobalSettings.x509Certificate2_0 = certificate2;
				cGlobalSettings.string_0 = syncCert.SubjectName;
				cGlobalSettings.IsCertificateSelected = true;

				AdvancedPDFEditor.MainWindow mainWindow = App.object_0 as AdvancedPDFEditor.MainWindow;
				frmCreateDigiSIgn createDigiSign = mainWindow.frmCreateDigiSIgn_0;
				// The returned value is saved as CGValue on a new entry, so that choosing the same
				// file again later can pass it back to GetConfigureGraphic.
				int configValue = createDigiSign.SetConfigureGraphic();
				if (createDigiSign.lstPfxData == null)
				{
					createDigiSign.lstPfxData = new List<CertClass>();
				}
				// FirstOrDefault gives null when no stored entry has a matching path, which
				// selects the add branch below.
				CertClass existing = createDigiSign.lstPfxData.Where(IsSamePath).FirstOrDefault();
				if (existing == null)
				{
					createDigiSign.lstPfxData.Add(new CertClass() { Path = GetPath(), CertName = syncCert.SubjectName, CGValue = configValue });
					// ToList builds a new list instance, so ItemsSource is handed a different
					// object than before.
					createDigiSign.lstPfxData = createDigiSign.lstPfxData.ToList();
					createDigiSign.cbFile.ItemsSource = createDigiSign.lstPfxData;
					createDigiSign.cbFile.Items.Refresh();
					// FindIndex with the same matcher locates the entry just added, so the combo
					// box selects it.
					createDigiSign.cbFile.SelectedIndex = createDigiSign.lstPfxData.FindIndex(IsSamePath);
				}
				else
				{
					// A file already in the list restores its saved value in place of the one
					// SetConfigureGraphic just returned.
					createDigiSign.GetConfigureGraphic(existing.CGValue);
					createDigiSign.cbFile.SelectedIndex = createDigiSign.lstPfxData.FindIndex(IsSamePath);
				}
				if (syncCert != null)
				{
					createDigiSign.txtOrg.Text = syncCert.IssuerName;
					createDigiSign.txtOrg.ToolTip = syncCert.IssuerName;
					createDigiSign.txtValidFrom.Text = syncCert.ValidFrom.ToString(cGlobalSettings.string_31, System.Globalization.CultureInfo.InvariantCulture);
					createDigiSign.txtValidTo.Text = syncCert.ValidTo.ToString(cGlobalSettings.string_31, System.Globalization.CultureInfo.InvariantCulture);
					createDigiSign.btnCreateSign.IsEnabled = true;
					createDigiSign.btnShowCert.IsEnabled = true;
					this.Close();
					mainWindow.gclass2_0 = null;
				}
			}
			catch (Exception ex)
			{
				cGlobalSettings.cLogger_0.method_16("frmCreateDigiSIgnPwd:: BtnOk_Click: ", ex, true);
				txtErrorMsg.Visibility = Visibility.Visible;
				txtErrorMsg.Text = cResourceManager.GetString("");
			}
		}
		/// <summary>
		/// Switches to the plain text view and carries the masked password over; nothing happens
		/// while the masked box is empty.
		/// </summary>
		private void txtPassword_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPwdBox.Password))
			{
				txtPassword.Text = txtPwdBox.Password;
				txtPassword.Visibility = Visibility.Visible;
				txtPwdBox.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Switches back to the masked view with the typed text; an empty text box leaves the
		/// display unchanged.
		/// </summary>
		private void txtPwdBox_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!string.IsNullOrEmpty(txtPassword.Text))
			{
				txtPwdBox.Password= txtPassword.Text;
				txtPassword.Visibility = Visibility.Collapsed;
				txtPwdBox.Visibility = Visibility.Visible;
			}
		}
	}
}
