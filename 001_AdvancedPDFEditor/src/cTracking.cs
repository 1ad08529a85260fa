/*
 * Sends usage events for nag and reminder prompts by navigating short-lived WinForms browser
 * controls to tracking URLs. method_0 reads a per-user registry value and stops when that value
 * equals 1. Otherwise it starts a named STA thread that can fire a pixel event and can load a
 * tracking URL carrying the nag details. The pixel path hops to the thread pool and then onto the
 * WPF dispatcher before loading. Failures are logged and never thrown back to callers.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using static AdvancedPDFEditor.cTrackingParameters;

namespace AdvancedPDFEditor
{
    public class cTracking
    {
        /// <summary>
        /// A missing registry value reads as 0, so events are sent unless it is 1. A non-numeric
        /// value makes Convert.ToInt32 throw into the outer catch, which skips the event.
        /// </summary>
        public void method_0(string nagName, string nagAction, bool firePixel = true, bool fireNagTracking = true, int nagCounter = 0, eReminderEventType remindereventType = eReminderEventType.None, eReminderOfType reminderofferType = eReminderOfType.APO)
        {
            try
            {
                object value = Microsoft.Win32.Registry.GetValue(@"HKEY_CURRENT_USER\Software\Drarotec\Drarotec PDF Editor", "ertk", 0);
                if (Convert.ToInt32(value) != 1)
                {
                    // The work runs on its own thread so the caller is not held up. STA is the
                    // apartment the WebBrowser control needs, and LoadUrlInBrowser creates one on
                    // this thread.
                    new Thread(delegate ()
                    {
                        try
                        {
                            // The pixel name is nagName and nagAction joined by an underscore; for
                            // example, "Upgrade" and "Shown" give "Upgrade_Shown".
                            if (firePixel)
                                this.FireEventTrackingPixelInThread("{0}_{1}", new object[]
                                {
                                    nagName,
                                    nagAction
                                });

                            if (fireNagTracking)
                            {
                                string url = clsUrls.AppendDownloadUrl("http://www.vendor.example/NagTracking.aspx", cTrackingParameters.eProductName.None.ToString(), false, false, "");
                                url = string.Format("{0}&nagcounter={1}&nagaction={2}&nagname={3}&productid={4}&remindereventtype={5}&reminderoffertype={6}", new object[]
                                {
                                    url,
                                    nagCounter,
                                    nagAction,
                                    nagName,
                                    cGlobalSettings.smethod_75(),
                                    remindereventType,
                                    reminderofferType
                                });
                                if (!string.IsNullOrEmpty(cGlobal.UTM_INSTALL_DATE))
                                {
                                    // Both dates are parsed at midnight in dd-MM-yyyy form, so the
                                    // difference is a whole number of days. An install date ten
                                    // days before today adds utm_nagdays=10. A stored date in
                                    // another format throws and drops this event through the
                                    // thread's catch.
                                    TimeSpan timeSpan = DateTime.ParseExact(DateTime.Now.ToString("dd-MM-yyyy"), "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture) - DateTime.ParseExact(cGlobal.UTM_INSTALL_DATE, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                                    url += string.Format("&utm_nagdays={0}", (int)timeSpan.TotalDays);
                                }
                                this.LoadUrlInBrowser(url);
                            }
                        }
                        catch (Exception ex)
                        {
                            cGlobalSettings.cLogger_0.method_16("While event track calling.", ex, true);
                        }
                    })
                    {
                        Name = "Th_TrackEvent",
                        ApartmentState = ApartmentState.STA
                    }.Start();
                }
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("cTracking:{0}|FireNagSilentTracking()|exception:{1}", this, exception.Message), false);
            }
        }

        /// <summary>
        /// Queues the formatting and the pixel send on the thread pool and returns at once. Only
        /// errors from queueing are caught here; later ones are logged by
        /// FireEventTrackingPixelFormat.
        /// </summary>
        private void FireEventTrackingPixelInThread(string format, params object[] args)
        {
            try
            {
                ThreadPool.QueueUserWorkItem(delegate (object stateInfo)
                {
                    this.FireEventTrackingPixelFormat(format, args);
                });
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("cTracking::FireEventTrackingPixelInThread", exception_, true);
            }
        }

        private void FireEventTrackingPixelFormat(string format, params object[] args)
        {
            try
            {
                string pixelName = string.Format(format, args);
                // On this path, the category, action and value are fixed at spewinapp, btnclick
                // and 1.
                this.FireEventTrackingPixel(pixelName, "spewinapp", "btnclick", 1);
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain::FireEventTrackingPixel-format", ex, true);
            }
        }

        private void FireEventTrackingPixel(string pixelName, string category = "spewinapp", string action = "btnclick", int value = 1)
        {
            try
            {
                // Posts the URL build and load to the WPF application's dispatcher, so the browser
                // is created on that thread. BeginInvoke returns without waiting. A null
                // Application.Current throws here, and the catch logs it.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(delegate ()
                {
                    string url = clsUrls.ReturnFormattedPixelURL(pixelName, category, action, value);
                    this.LoadUrlInBrowser(url);
                }), new object[0]);
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("frmMain::FireEventTrackingPixel", exception_, true);
            }
        }

        /// <summary>
        /// Creates one browser per URL and leaves its disposal to DocumentCompleted. The browser is
        /// disposed here only when setup or Navigate throws. Clearing the local in finally drops
        /// only this method's reference.
        /// </summary>
        private void LoadUrlInBrowser(string url)
        {
            WebBrowser webBrowser = null;
            try
            {
                webBrowser = new WebBrowser();
                webBrowser.DocumentCompleted += this.oBrowser_DocumentCompleted;
                webBrowser.ScriptErrorsSuppressed = true;
                webBrowser.Navigate(url);
            }
            catch (Exception exception_)
            {
                cGlobalSettings.cLogger_0.method_16("LoadUrlInBrowser()|LoadUrlInBrowser", exception_, true);
                if (webBrowser != null)
                {
                    webBrowser.DocumentCompleted -= this.oBrowser_DocumentCompleted;
                    webBrowser.Dispose();
                }
            }
            finally
            {
                webBrowser = null;
            }
        }

        /// <summary>
        /// Disposes the browser that raised the event, ending the lifetime begun in
        /// LoadUrlInBrowser. If sender is not a WebBrowser, the cast yields null and the resulting
        /// exception is logged.
        /// </summary>
        private void oBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                (sender as WebBrowser).Dispose();
                sender = null;
            }
            catch (Exception exception)
            {
                cGlobalSettings.cLogger_0.method_17(string.Format("{0}|oBrowser_DocumentCompleted()|exception:{1}", this, exception.Message), false);
            }
        }
    }
}
