/*
 * Chooses the UI language, records its culture name for tracing, and swaps the application's
 * merged language resource dictionary so resource lookups return the new texts. The static getters
 * then read resources through Application.Current. LoadResource needs a running WPF application
 * whose resources already hold a dictionary loaded from /Resource/Language/Language.*.xaml,
 * because it only replaces that entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Uninstall.Utilites
{
    class LanguageTool
    {
        private static object _lockInit = new object();
        private static LanguageTool _instance;

        public static string Language { get; private set; }

        private LanguageTool()
        {

        }

        public static LanguageTool Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new LanguageTool();
                        }
                    }
                }
                return _instance;
            }
        }


        public void LoadResource(string lan = "")
        {
            // Starts from English and derives a short code from the thread's UI culture by
            // substring tests, checked in this order. For example pt-BR gives br, ko-KR gives kr,
            // and an unmatched culture such as en-GB keeps en.
            string _lan = "en";
            var ci = System.Threading.Thread.CurrentThread.CurrentUICulture;
            string cultureEn = ci.Name.ToLower();
            if (ci != null)
            {
                if (cultureEn.Contains("fr-"))
                    _lan = "fr";
                else if (cultureEn.Contains("es-"))
                    _lan = "es";
                else if (cultureEn.Contains("de-"))
                    _lan = "de";
                else if (cultureEn.Contains("ar-"))
                    _lan = "ar";
                else if (cultureEn.Contains("ja-"))
                    _lan = "ja";
                else if (cultureEn.Contains("it-"))
                    _lan = "it";
                else if (cultureEn.Contains("pt-"))
                    _lan = "br";
                else if (cultureEn.Contains("ko"))
                    _lan = "kr";
                else if (cultureEn.Contains("zh-tw"))
                    _lan = "tw";
                else if (cultureEn.Contains("nl"))
                    _lan = "nl";
                else if (cultureEn.Contains("tr"))
                    _lan = "tr";
            }
            // Keeps the detected code as the fallback file name in case the requested code has no
            // dictionary. A non-empty lan argument overrides detection.
            var localLanguage = _lan;
            if (!string.IsNullOrEmpty(lan))
            {
                _lan = lan;
            }
            LanguageTool.Language = _lan;
            // Maps the short code to the culture name that TracingUserAction reports, so br
            // becomes pt-PT. Any code not listed, including an explicit one like xx, reports
            // en-US.
            switch (_lan)
            {
                case "ar":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "ar-AR";
                    break;
                case "de":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "de-DE";
                    break;
                case "es":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "es-MX";
                    break;
                case "fr":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "fr-FR";
                    break;
                case "ja":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "ja-JP";
                    break;
                case "it":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "it-IT";
                    break;
                case "pt":
                case "br":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "pt-PT";
                    break;
                case "kr":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "ko-KR";
                    break;
                case "tw":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "zh-TW";
                    break;
                case "nl":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "nl-NL";
                    break;
                case "tr":
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "tr-TR";
                    break;
                default:
                    Tracing.TracingUserAction.Instance.CurrentLanguage = "en-US";
                    break;
            }
            ResourceDictionary rd = new ResourceDictionary();
            // Setting Source loads the XAML at once, so a missing Language.<code>.xaml throws here
            // and the detected culture's file is loaded instead. Language and the tracing culture
            // still keep the values for the requested code.
            try
            {
                rd.Source = new Uri("/Resource/Language/Language." + _lan + ".xaml", UriKind.Relative);
            }
            catch (Exception ex)
            {
                rd.Source = new Uri("/Resource/Language/Language." + localLanguage + ".xaml", UriKind.Relative);
            }
            ResourceDictionary rdApp = Application.Current.Resources;
            ResourceDictionary rdTarget = null;
            // Finds the existing language dictionary by its Source path; with several matches the
            // last one wins.
            foreach (ResourceDictionary td in rdApp.MergedDictionaries)
            {
                if (td.Source.ToString().Contains("/Resource/Language/Language."))
                {
                    rdTarget = td;
                }
            }
            // The new dictionary only replaces an existing one, so if none was merged the call
            // changes no resources.
            if (rdTarget != null)
            {
                rdApp.MergedDictionaries.Remove(rdTarget);
                rdApp.MergedDictionaries.Add(rd);
            }
        }


        public static string GetResourceString(string key)
        {          
            return GetResourceObject(key)?.ToString();
        }
        public static ImageSource GetResourceImage(string key)
        {
            return GetResourceObject(key) as ImageSource;
        }

        public static Brush GetResourceBrush(string key)
        {
            return GetResourceObject(key) as Brush;
        }

        /// <summary>
        /// Empty or null keys return null. Otherwise TryFindResource searches the application
        /// resources, including the merged language dictionary, and returns null for a missing key.
        /// The image and brush getters return null when the found object is not of their type, and
        /// the string getter calls ToString on whatever is found.
        /// </summary>
        public static object GetResourceObject(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }
            return Application.Current.TryFindResource(key);
        }
    }
}
