/*
 * Splash window shown while the application starts. The constructor fixes its size at 650 by 400
 * and sets the message from a localized resource, and on load it picks a background image by the
 * current language code. ShowSplash shows the window modally, so that call blocks until the window
 * closes, and any exception from showing is discarded. Errors while choosing the image are logged
 * rather than thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace AdvancedPDFEditor
{
    public partial class frmSplash : Window
    {
        private delegate void SplashShowCloseDelegate();
        public frmSplash()
        {
            InitializeComponent();
            this.Width = 650;
            this.Height = 400;
            this.txtMessage.Text = cResourceManager.GetString("IDS_INITIALIZING");
        }

        /// <summary>
        /// ShowDialog keeps the caller inside this call until the window is closed, for example
        /// through CloseSplash.
        /// </summary>
        public void ShowSplash()
        {
            try
            {
                this.ShowDialog();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// WPF requires Close to run on the thread that owns this window.
        /// </summary>
        public void CloseSplash()
        {
            this.Close();
        }

        /// <summary>
        /// Errors are logged under this method's name. SetBackImage also logs its own errors, so
        /// this catch sees only what escapes it.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                this.SetBackImage();
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSplash.cs::Window_Loaded()", ex, true);
            }
        }

        private void SetBackImage()
        {
            try
            {
                string language = cGlobalSettings.cScanSettings_0.method_24();
                // A listed code maps to splash_<code>.png; for example, "de" gives
                // /Resources/Splash/splash_de.png. "en", any unlisted code (including another
                // casing such as "DE") and null all fall back to splash.png.
                switch (language)
                {
                    case "en":
                        this.ImgMain.Source = new BitmapImage(new Uri("/Resources/Splash/splash.png", UriKind.Relative));
                        break;
                    case "es":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "da":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "de":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "fi":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "fr":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "it":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "ja":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "nl":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "no":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "ptbr":
                        // "ptbr" is the only code whose file name differs from the code itself; it
                        // uses splash_pt.png.
                        this.ImgMain.Source = new BitmapImage(new Uri("/Resources/Splash/splash_pt.png", UriKind.Relative));
                        break;
                    case "ru":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    case "sv":
                        this.ImgMain.Source = new BitmapImage(new Uri(string.Concat("/Resources/Splash/splash_", language, ".png"), UriKind.Relative));
                        break;
                    default:
                        this.ImgMain.Source = new BitmapImage(new Uri("/Resources/Splash/splash.png", UriKind.Relative));
                        break;
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmSplash.cs::SetBackImage()", ex, true);
            }
        }
    }
}
