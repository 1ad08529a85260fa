/*
 * Builds tracking query strings for product web links. Each public builder first adds a ? or &
 * separator to the base URL, then appends campaign, registration, language, version, hardware and
 * OS parameters read from cGlobal and cGlobalSettings. AppendDownloadUrl passes its result to
 * AppendGC_All. AppendGC_All lowercases the query and removes duplicate keys through
 * GetFormedString, caps the length, and moves the known keys to the front with
 * GetValuesFromRegistryInOrder; along the way it stores a de-duplicated copy of the parameters
 * under paramsuninst. The builders catch exceptions and return the base URL they were given, which
 * may already have the separator added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;

namespace AdvancedPDFEditor
{
    public static class clsUrls
    {
        #region Public


        /// <summary>
        /// Separator rule, shared by every builder here: a URL that already ends in ? or &amp; is
        /// kept as it is, one that contains = already has a query and gets &amp;, and any other URL
        /// gets ?. Example: base "page" with updateMedium "nag" becomes "page?utm_content=nag"
        /// before the shared block is added.
        /// </summary>
        public static string AppendDownloadUrl(string urlToAppend, string updateMedium, bool isUpdateMedium = false, bool forDownload = false, string additionalParams = "")
        {
            try
            {
                if (!urlToAppend.EndsWith("?") && !urlToAppend.EndsWith("&"))
                {
                    if (urlToAppend.Contains("="))
                        urlToAppend = urlToAppend + "&";
                    else
                        urlToAppend = urlToAppend + "?";
                }

                String urlToupdatehubPage = String.Empty;
                // When isUpdateMedium is true and updateMedium is empty, utm_content falls back to
                // AfterUpdate; otherwise updateMedium is used as given, even if it is empty.
                urlToupdatehubPage = String.Format("utm_content={0}", isUpdateMedium && updateMedium == "" ? "AfterUpdate" : updateMedium);

                urlToupdatehubPage = String.Format("{0}{1}", urlToAppend, urlToupdatehubPage);

                // additionalParams is appended verbatim right after the utm_content value, so it
                // must carry its own leading &.
                if (!string.IsNullOrEmpty(additionalParams))
                {
                    urlToupdatehubPage = String.Format("{0}{1}", urlToupdatehubPage, additionalParams);
                }

                // Trace: "page?utm_content=nag" contains =, so AppendGC_All adds &. Its shared
                // block also starts with &, which gives "nag&&isreg=…". The empty pair is dropped
                // later when GetFormedString splits on & with RemoveEmptyEntries.
                urlToupdatehubPage = clsUrls.AppendGC_All(urlToupdatehubPage, forDownload);

                return urlToupdatehubPage;
            }
            catch (Exception Ex)
            {
                return urlToAppend;
            }
        }

        /// <summary>
        /// Returns true when cRegDetails.smethod_1 is true. Otherwise it converts the value
        /// smethod_64 returns for REGISTRY_KEY_UPGRADE_BTN_CMD_LINE to an int and treats only 1 as
        /// true. A null value converts to 0 and gives false, and any exception also gives false,
        /// because Isreg is set only after a step succeeds.
        /// </summary>
        public static bool IsReg()
        {
            bool Isreg = false;
            int iShow = 0;
            try
            {
                if (!cGlobalSettings.cRegDetails.smethod_1())
                {
                    iShow = Convert.ToInt32(cGlobalSettings.smethod_64(cGlobalSettings.REGISTRY_KEY_UPGRADE_BTN_CMD_LINE));

                    if (iShow == 1)
                        Isreg = true;
                    else
                        Isreg = false;
                }
                else
                {
                    Isreg = true;
                }
            }
            catch (Exception Ex)
            {
                return Isreg;
            }
            return Isreg;
        }

        /// <summary>
        /// Unlike AppendDownloadUrl, this builder returns the full URL directly and does not go
        /// through AppendGC_All, so there is no lowercasing, de-duplication or length cap.
        /// nagcounter is fixed at 1, and nagaction and nagname are formatted from the passed
        /// objects. isreg and isexpired are formatted from raw booleans, so they appear as
        /// True/False rather than the 1/0 that AppendGC_All writes.
        /// </summary>
        public static string AppendUninstall_GoogleParams(string urlToAppend, object nagDialogAction, object nagDialogName)
        {
            try
            {
                string urlToupdatehubPage = string.Empty;

                if (!urlToAppend.EndsWith("?") && !urlToAppend.EndsWith("&"))
                {
                    // Same separator rule as AppendDownloadUrl, with the test written the other
                    // way round.
                    if (!urlToAppend.Contains("="))
                        urlToAppend = urlToAppend + "?";
                    else
                        urlToAppend = urlToAppend + "&";
                }


                // x-at is added only when cGlobal.X_AT has a value. The two format strings differ
                // only in that parameter and in the index shift it causes for isreg and isexpired.
                if (string.IsNullOrEmpty(cGlobal.X_AT))
                {
                    urlToupdatehubPage = string.Format("{0}nagcounter={1}&nagaction={2}&nagname={3}&ProductId={4}&utm_source={5}&utm_medium={6}&" +
                       "utm_campaign={7}&affiliateid={8}&utm_cid={9}&utm_updt={10}&utm_updatedate={11}&utm_days={12}&isreg={13}&isexpired={14}", urlToAppend,
                       1, nagDialogAction,
                       nagDialogName, cGlobalSettings.smethod_75(), cGlobal.UTM_SOURCE, cGlobal.UTM_MEDIUM, cGlobal.UTM_CAMPAIGN,
                       cGlobal.AFFILIATE_ID, cGlobal.UTM_CID, cGlobal.UTM_UPDT, cGlobal.UTM_UPDATE_DATE, cGlobal.utm_days, cGlobalSettings.cRegDetails.smethod_1(), cGlobalSettings.cRegDetails.smethod_5());
                }
                else
                {
                    urlToupdatehubPage = string.Format("{0}nagcounter={1}&nagaction={2}&nagname={3}&ProductId={4}&utm_source={5}&utm_medium={6}&" +
                       "utm_campaign={7}&affiliateid={8}&utm_cid={9}&utm_updt={10}&utm_updatedate={11}&utm_days={12}&x-at={13}&isreg={14}&isexpired={15}", urlToAppend,
                       1, nagDialogAction,
                       nagDialogName, cGlobalSettings.smethod_75(), cGlobal.UTM_SOURCE, cGlobal.UTM_MEDIUM, cGlobal.UTM_CAMPAIGN,
                       cGlobal.AFFILIATE_ID, cGlobal.UTM_CID, cGlobal.UTM_UPDT, cGlobal.UTM_UPDATE_DATE, cGlobal.utm_days, cGlobal.X_AT, cGlobalSettings.cRegDetails.smethod_1(), cGlobalSettings.cRegDetails.smethod_5());
                }

                return urlToupdatehubPage;
            }
            catch (Exception)
            {
                return urlToAppend;
            }
        }

        public static string AppendGoogleParams(string urlToAppend, object nagDialogueTxtBox)
        {
            try
            {
                if (!urlToAppend.EndsWith("?") && !urlToAppend.EndsWith("&"))
                {
                    if (!urlToAppend.Contains("="))
                        urlToAppend = urlToAppend + "?";
                    else
                        urlToAppend = urlToAppend + "&";
                }

                string urlToupdatehubPage = string.Empty;
                // Adds only the four campaign fields plus utm_content taken from the passed
                // object. No registration, language, hardware or OS data is added, and the result
                // does not pass through AppendGC_All.
                urlToupdatehubPage = string.Format("utm_source={0}&utm_medium={1}&" +
                    "utm_campaign={2}&affiliateid={3}&utm_content={4}", cGlobal.UTM_SOURCE, cGlobal.UTM_MEDIUM, cGlobal.UTM_CAMPAIGN,
                    cGlobal.AFFILIATE_ID, nagDialogueTxtBox);

                urlToupdatehubPage = string.Format("{0}{1}", urlToAppend, urlToupdatehubPage);

                return urlToupdatehubPage;
            }
            catch (Exception Ex)
            {
                return urlToAppend;
            }
        }


        private static string GetGlobalStatsData()
        {
            string strData = "";
            try
            {
            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetGlobalStatsData:: ", Ex, true);
            }

            return strData;
        }

       


        /// <summary>
        /// Steps run in a fixed order. First the parameter block is gathered. A copy of it is saved
        /// as paramsuninst before url is put in front. GetFormedString then lowercases the query
        /// and keeps the first value of each key. The result is capped at 1900 characters, and
        /// finally the known keys are reordered. Any exception returns url, which may already have
        /// the separator added.
        /// </summary>
        public static string AppendGC_All(string url, bool forDownload = false)
        {
            string returningUrl;

            try
            {
                if (!url.EndsWith("?") && !url.EndsWith("&"))
                {
                    if (url.Contains("="))
                        url = url + "&";
                    else
                        url = url + "?";
                }

                returningUrl = string.Empty;

                // Written as 1/0, unlike the True/False form in AppendUninstall_GoogleParams.
                returningUrl = string.Format("&isreg={0}&isexpired={1}", IsReg() ? 1 : 0, cGlobalSettings.cRegDetails.smethod_5() ? 1 : 0);

                // The language code comes from smethod_3 when it returns an object, otherwise from
                // cScanSettings_0.method_16 when that is non-null. If both are null, no langcode
                // parameter is added.
                if (cGlobalSettings.smethod_3() == null)
                {
                    if (cGlobalSettings.cScanSettings_0.method_16() != null)
                        returningUrl += string.Format("&langcode={0}", cGlobalSettings.cScanSettings_0.method_16().method_0());
                }
                else
                    returningUrl += string.Format("&langcode={0}", cGlobalSettings.smethod_3().method_0());

                returningUrl += string.Format("&appversion={0}", cGlobalSettings.smethod_43());

                returningUrl += string.Format("&utm_days={0}", cGlobal.utm_days); 

                returningUrl += string.Format("&utm_source={0}&" +
                 "utm_medium={1}&utm_campaign={2}", cGlobal.UTM_SOURCE, cGlobal.UTM_MEDIUM, cGlobal.UTM_CAMPAIGN);

                returningUrl += string.Format("&hid={0}", HardwareHash.GetUserHardwareHash());
                returningUrl += GetGlobalStatsData();

                returningUrl += string.Format("&productid={0}", cGlobalSettings.smethod_75());
                returningUrl += "&os=" + cGlobalSettings.cSystemInfoObjects_0.OSFriendlyName;

                // utm_updt and utm_updatedate are added only when they are non-empty, while
                // utm_days and utm_nagdays are always added, even with an empty value.
                if (!string.IsNullOrEmpty(cGlobal.UTM_UPDT))
                    returningUrl = returningUrl + string.Format("&utm_updt={0}", cGlobal.UTM_UPDT);

                if (!string.IsNullOrEmpty(cGlobal.UTM_UPDATE_DATE))
                    returningUrl = returningUrl + string.Format("&utm_updatedate={0}", cGlobal.UTM_UPDATE_DATE);

                returningUrl = returningUrl + string.Format("&utm_nagdays={0}", cGlobal.utmnag_days);
                // finalparams is read through smethod_63 with an empty default and appended as-is,
                // so a stored value must begin with & to form its own pair.
                string bdts = Convert.ToString(cGlobalSettings.smethod_63("finalparams", ""));
                returningUrl += bdts;

                // This copy is taken before the base URL and any afterupdate flag are added. It
                // therefore holds only this block's parameters, lowercased and de-duplicated,
                // joined without a leading &.
                string paramsuninst = GetUrlparamsSortedOrder(returningUrl);
                cGlobalSettings.smethod_61("paramsuninst", paramsuninst, RegistryValueKind.String);

                if (cGlobalSettings.smethod_147() == true)
                {
                    // If AppendDownloadUrl already set utm_content, GetFormedString keeps that
                    // earlier value and drops this afterupdate one, because the first occurrence
                    // of a key wins.
                    returningUrl = string.Format("{0}{1}&utm_content=afterupdate", url, returningUrl);
                }
                else
                {
                    returningUrl = string.Format("{0}{1}", url, returningUrl);
                }

                // Rebuilds the URL from its scheme, host and path plus the query. The whole query,
                // values included, is lowercased here.
                returningUrl = GetFormedString(returningUrl);

                // After the cut at 1900 characters, if the last & lies inside the query and no =
                // follows it, the trailing key fragment is removed. Example: "…&os=win&utm_up"
                // becomes "…&os=win". A cut inside a value, such as "…&os=wi", keeps the partial
                // value.
                if (returningUrl.Length > 1900)
                {
                    returningUrl = returningUrl.Substring(0, 1900);
                    int lastAmp = returningUrl.LastIndexOf('&');
                    if (lastAmp > returningUrl.IndexOf('?') && returningUrl.IndexOf('=', lastAmp) < 0)
                        returningUrl = returningUrl.Substring(0, lastAmp);
                }
              

                // Index 1 is the text between the first and second ?. After GetFormedString, that
                // is the query as long as no value contains another ?.
                var urlparams = returningUrl.Split(new char[] { '?' })[1].ToString();
                var part1 = returningUrl.Split(new char[] { '?' })[0].ToString();


                if (!string.IsNullOrEmpty(urlparams))
                    returningUrl = GetValuesFromRegistryInOrder(urlparams);

                returningUrl = string.Format("{0}{1}", part1 + "?", returningUrl);

                return returningUrl;
            }
            catch (Exception Ex)
            {
                return url;
            }
        }



        /// <summary>
        /// Reorders a query string given without a leading ?. Keys that appear in the list come
        /// first, in list order, followed by the remaining keys, and the pairs are joined with
        /// &amp; and no trailing &amp;. Example: "utm_medium=a&amp;hid=b&amp;x=c&amp;utm_source=d"
        /// gives "utm_source=d&amp;utm_medium=a&amp;hid=b&amp;x=c".
        /// </summary>
        public static string GetValuesFromRegistryInOrder(string urlparams)
        {

            string returningUrl = "";

            List<string> list;
            list = new List<string>
                {
                    "utm_source","utm_campaign","utm_medium","utm_content","utm_term","pxl","affiliate","hid",
                    "langcode","isreg","isexpired","productid","appversion","utm_cid","utm_updt","utm_updatedate","utm_days","utm_nagdays","bdts","instdts", "os","page", "sn"
                };

            Dictionary<string, string> orderedUrlParaCol;
            Dictionary<string, string> unOrderedUrlParaCol;

            try
            {
                orderedUrlParaCol = new Dictionary<string, string>();
                unOrderedUrlParaCol = new Dictionary<string, string>();

                string[] dic_tmp = urlparams.Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries).ToArray();

                if (dic_tmp != null)
                {
                    // ToDictionary throws on a repeated key, and s[1] throws for a piece with no
                    // =. Either exception is caught below and returns the empty string. Input from
                    // AppendGC_All avoids both cases, because GetFormedString removes duplicates
                    // and writes key= for bare keys.
                    unOrderedUrlParaCol = dic_tmp.Select(item => item.Split(new char[] { '=' })).ToDictionary(s => s[0], s => s[1]);

                    list.ForEach(new Action<string>((string s) =>
                    {
                        if (unOrderedUrlParaCol.ContainsKey(s))
                        {
                            var val = unOrderedUrlParaCol.FirstOrDefault(x => x.Key == s);

                            orderedUrlParaCol.Add(val.Key, val.Value);
                        }
                    }));

                    if (orderedUrlParaCol != null && orderedUrlParaCol.Count > 0)
                    {
                        // Keys outside the fixed list keep their relative order from the input and
                        // are added after the listed ones.
                        unOrderedUrlParaCol.ToList().ForEach(new Action<KeyValuePair<string, string>>((KeyValuePair<string, string> s) =>
                        {
                            if (!orderedUrlParaCol.ContainsKey(s.Key))
                                orderedUrlParaCol.Add(s.Key, s.Value);
                        }));
                    }

                    foreach (KeyValuePair<string, string> item in orderedUrlParaCol)
                    {
                        returningUrl = returningUrl + item.Key + "=" + item.Value + "&";
                    }

                    returningUrl = returningUrl.TrimEnd('&');
                }

            }
            catch (Exception Ex)
            {
                cGlobalSettings.cLogger_0.method_16("GetUrlparamsSortedOrder ::", Ex, true);
                return returningUrl;
            }
            finally
            {
                list = null;
                orderedUrlParaCol = null;
                unOrderedUrlParaCol = null;
            }
            return returningUrl;
        }

        /// <summary>
        /// Lowercases the input, drops a leading ? and trailing &amp;, splits on &amp;, and keeps
        /// the first value seen for each key before rejoining as key=value. Keys are not sorted.
        /// Example: "?A=1&amp;b=2&amp;a=3" gives "a=1&amp;b=2".
        /// </summary>
        public static string GetUrlparamsSortedOrder(string url)
        {
            try
            {
                string url1 = url;

                if (string.IsNullOrEmpty(url1))
                {
                    return url;
                }
                //remove and symbol and ? symbol from the url
                url1 = url1.TrimStart('?').TrimEnd('&').ToLower();

                string[] seperators = new string[] { "&", "&amp;" };
                string[] urlParams = url1.Split(seperators, StringSplitOptions.RemoveEmptyEntries);

                Dictionary<string, string> urlParamCol = new Dictionary<string, string>();
                if (urlParams.Length > 0)
                {
                    for (int i = 0; i < urlParams.Length; i++)
                    {
                        // A value that itself contains = keeps only the text before its second =;
                        // for example "k=x=y" stores k with value x.
                        string[] paramValue = urlParams[i].Split('=');
                        if (!urlParamCol.ContainsKey(paramValue[0]))
                        {
                            if (paramValue.Length > 0)
                            {
                                //if key not found add it only, wont have value
                                if (paramValue.Length == 1)
                                    urlParamCol.Add(paramValue[0], "");


                                //key and value pair added
                                if (paramValue.Length >= 2)
                                    urlParamCol.Add(paramValue[0], paramValue[1]);
                            }
                        }
                    }
                }
                // A bare key is written back as "key=". Input made only of separators yields an
                // empty string, and any exception returns the original url.
                string finalParams = string.Join("&", urlParamCol.Select(x => x.Key + "=" + x.Value).ToArray());
                return finalParams;
            }
            catch (Exception Evx)
            {
                cGlobalSettings.cLogger_0.method_16("", Evx, true);
            }
            return url;
        }


        /// <summary>
        /// Uses Uri parsing, so a relative or malformed string throws and the empty catch returns
        /// the input unchanged. Otherwise the result is the scheme, host and path followed by the
        /// lowercased query with duplicate keys removed; the first value for each key is kept, and
        /// any fragment is dropped.
        /// </summary>
        public static string GetFormedString(string url)
        {
            string formedURL = url;

            try
            {
                var split = new Uri(formedURL);

                var urlQuery = split.Query;
                var pathAndQuery = split.GetLeftPart(UriPartial.Path);

                // A URL with no query is returned exactly as given, not rebuilt.
                if (string.IsNullOrEmpty(urlQuery))
                {
                    return formedURL;
                }

                //remove and symbol and ? symbol from the query
                urlQuery = urlQuery.TrimStart('?').TrimEnd('&').ToLower();

                string[] seperators = new string[] { "&", "&amp;" };
                string[] urlParams = urlQuery.Split(seperators, StringSplitOptions.RemoveEmptyEntries);

                Dictionary<string, string> urlParamCol = new Dictionary<string, string>();
                if (urlParams.Length > 0)
                {
                    for (var i = 0; i < urlParams.Length; i++)
                    {
                        string[] paramValue = urlParams[i].Split('=');
                        if (!urlParamCol.ContainsKey(paramValue[0]))
                        {
                            if (paramValue.Length > 0)
                            {
                                //if key not found add it only, wont have value
                                if (paramValue.Length == 1)
                                    urlParamCol.Add(paramValue[0], "");


                                //key and value pair added
                                if (paramValue.Length >= 2)
                                    urlParamCol.Add(paramValue[0], paramValue[1]);
                            }
                        }
                    }
                }

                if (urlParamCol.Count > 0)
                {
                    formedURL = string.Format("{0}?{1}", pathAndQuery, string.Join("&", urlParamCol.Select(x => x.Key + "=" + x.Value).ToArray()));
                }
                else
                {
                    // If the query held only separators, for example "page?&&", the ? is dropped
                    // as well and only the path part remains.
                    formedURL = pathAndQuery;
                }
            }
            catch (Exception)
            {
            }

            return formedURL;
        }


        /// <summary>
        /// Returns the text before the first dot of the Version value under the Internet Explorer
        /// key in HKLM; for example "11.0.9600" gives "11". The result is "0" when the value is
        /// absent.
        /// </summary>
        public static string GetClientOS()
        {
            string platform = "0";

            object os;
            using (RegistryKey ieKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer"))
                os = ieKey.GetValue("Version");
            if (os != null)
            {
                string[] t = os.ToString().Split('.');
                platform = t[0];
            }

            return platform;
        }

        /// <summary>
        /// Fills the placeholders in an analytics collect URL with the event fields and the
        /// campaign values from cGlobal; the client id comes from cGlobalSettings.string_1. Values
        /// are inserted as-is, without URL encoding, so callers must pass text that is already
        /// valid in a query.
        /// </summary>
        public static string ReturnFormattedPixelURL(string eventLabel, string eventCategory = "spewinapp", string eventAction = "btnclick", int eventValue = 1)
        {
            try
            {

                string urlTemplate = "http://www.google-analytics.com/collect?v=1&tid=<tid>&cid=<random_number>&" +
                                   "t=event&ec=<ec>&ea=<ea>&el=<el>&ev=<ev>&cs=<cs>&cm=<cm>&cn=<cn>";

                urlTemplate = urlTemplate.Replace("<random_number>", cGlobalSettings.string_1)
                    .Replace("<ec>", eventCategory).Replace("<ea>", eventAction).Replace("<el>", eventLabel)
                    .Replace("<ev>", eventValue.ToString()).Replace("<cs>", cGlobal.UTM_SOURCE).Replace("<cn>", cGlobal.UTM_CAMPAIGN)
                    .Replace("<cm>", cGlobal.UTM_MEDIUM).Replace("<tid>", cGlobal.TrackingId);

                return urlTemplate;
            }
            catch (Exception ex5)
            {
                cGlobalSettings.cLogger_0.method_16("ReturnFormattedPixelURL", ex5, true);
            }

            // Reached only when building the string throws. The error is logged, and callers get
            // an empty string instead of a URL.
            return string.Empty;
        }

        #endregion
    }
}
