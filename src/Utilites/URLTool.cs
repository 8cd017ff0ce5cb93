/*
 * Builds the localized store link and opens links through Process.Start. GetBuyURL picks a base
 * URL from TracingUserAction.CurrentLanguage, which LanguageTool sets, then appends a query string
 * carrying product, OS, app version and tracking source, so callers can add more parameters with
 * "&".
 */
using System;
using System.Diagnostics;

namespace Uninstall.Utilites
{
    class URLTool
    {
        private const string _url_Buy_EN = "https://www.calrivio.com/go/store.php";
        private const string _url_Buy_JP = "https://www.calrivio.jp/go/store.php";
        private const string _url_Buy_DE = "https://www.calrivio.com/de/go/store.php";
        private const string _url_Buy_FR = "https://www.calrivio.com/fr/go/store.php";
        private const string _url_Buy_AR = "https://www.calrivio.com/ar/go/store.php";
        private const string _url_Buy_ES = "https://www.calrivio.com/es/go/store.php";
        private const string _url_Buy_IT = "https://www.calrivio.com/it/go/store.php";
        private const string _url_Buy_PT = "https://www.calrivio.com/br/go/store.php";
        private const string _url_Buy_KR = "https://www.calrivio.com/kr/go/store.php";
        private const string _url_Buy_TW = "https://www.calrivio.com/tw/go/store.php";
        private const string _url_Buy_NL = "https://www.calrivio.com/nl/go/store.php";
        private const string _url_Buy_TR = "https://www.calrivio.com/tr/go/store.php";

        /// <summary>
        /// Null or empty URLs are ignored, and any exception from Process.Start is swallowed, so a
        /// link that cannot be opened fails silently.
        /// </summary>
        public static void OpenUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return;
            }
            try
            {
                Process.Start(url);
            }
            catch (Exception ex)
            {
            }
        }

        public static string GetBuyURL()
        {
            string url = _url_Buy_EN;

            url = GetLangBaseURL() ?? url;

            url += GetURLTrackingParameters();
            return url;
        }

        /// <summary>
        /// Substring tests on the lowercased culture name run in this order, and the first match
        /// wins. For example ko-KR matches kr, zh-TW matches tw and pt-PT matches pt, while en-US
        /// matches nothing and keeps the English store URL.
        /// </summary>
        private static string GetLangBaseURL()
        {
            string url = _url_Buy_EN;
            string language = Tracing.TracingUserAction.Instance.CurrentLanguage.ToLower();
            if (language.Contains("ja"))
            {
                url = _url_Buy_JP;
            }
            else if (language.Contains("fr"))
            {
                url = _url_Buy_FR;
            }
            else if (language.Contains("de"))
            {
                url = _url_Buy_DE;
            }
            else if (language.Contains("ar"))
            {
                url = _url_Buy_AR;
            }
            else if (language.Contains("es"))
            {
                url = _url_Buy_ES;
            }
            else if (language.Contains("it"))
            {
                url = _url_Buy_IT;
            }
            else if (language.Contains("pt") || language.Contains("br"))
            {
                url = _url_Buy_PT;
            }
            else if (language.Contains("kr"))
            {
                url = _url_Buy_KR;
            }
            else if (language.Contains("tw"))
            {
                url = _url_Buy_TW;
            }
            else if (language.Contains("nl"))
            {
                url = _url_Buy_NL;
            }
            else if (language.Contains("tr"))
            {
                url = _url_Buy_TR;
            }
            return url;
        }


        #region Tracking

        /// <summary>
        /// Always starts with "?", so the result must follow a base URL that has no query of its
        /// own. Version 1.2 and source web give ?product=dk&amp;os=win&amp;v=1.2&amp;source=web,
        /// and a null value leaves its parameter empty.
        /// </summary>
        private static string GetURLTrackingParameters()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append("?product=dk");
            sb.Append("&os=win");
            sb.Append("&v=" + Tracing.TracingUserAction.Instance.AppVersion);
            sb.Append("&source=" + Tracing.TracingUserAction.Instance.TrackSource);
            return sb.ToString();
        }

        #endregion
    }
}
