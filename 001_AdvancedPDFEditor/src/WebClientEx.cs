/*
 * Downloads a URL as a string through WebDownload, bypassing the HTTP cache and using the system
 * default proxy. Any failure goes to cLogger_0 and becomes an empty string, so callers cannot tell
 * an empty response from an error.
 */
using System;
using System.Net;
using System.Net.Cache;

namespace AdvancedPDFEditor
{
    public class WebClientEx
    {
        public string DownloadString(string url)
        {
            string str = "";
            try
            {
                using (WebDownload webDownload = new WebDownload())
                {
                    // NoCacheNoStore neither reads from nor writes to the local cache.
                    RequestCachePolicy requestCachePolicy = (RequestCachePolicy)new HttpRequestCachePolicy(HttpRequestCacheLevel.NoCacheNoStore);
                    webDownload.CachePolicy = requestCachePolicy;
                    webDownload.Proxy = WebRequest.DefaultWebProxy;
                    str = ((WebClient)webDownload).DownloadString(url);
                }
            }
            catch (Exception ex)
            {
                cGlobalSettings.cLogger_0.method_16("DownloadString", ex, true);
            }

            return str;
        }
    }
}
