/*
 * Builds one GA4 Measurement Protocol event per call and hands it to TracingService.PostJson. The
 * singleton only holds the version and source that SetTraceParameter stores. Tracing is static and
 * reads them through Instance, so they are null until SetTraceParameter runs. The target URL is
 * the GA4Url setting with the measurement id and API secret from TracingService as query
 * parameters, and the client id also comes from TracingService.
 */
using System.Collections.Generic;
using System.Configuration;
using Uninstall.Utilites.Tracing.Entity;

namespace Uninstall.Utilites.Tracing
{
    /// <summary>
    /// Sends each event to Google Analytics 4 through the Measurement Protocol.
    /// </summary>
    class GA4Service
    {
        private static GA4Service _instance;
        private static object _lockInit = new object();

        /// <summary>
        /// Names the page on screen; the close event carries it as its label.
        /// </summary>
        public static string closelabel;

        private string _version;
        private string _source;

        private GA4Service()
        {

        }

        public static GA4Service Instance
        {
            get
            {
                // The first check runs without the lock so calls after creation skip locking; the
                // second check inside the lock keeps two racing first calls from creating two
                // instances.
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new GA4Service();
                        }
                    }
                }
                return _instance;
            }
        }

        public void SetTraceParameter(string version, string source)
        {
            _version = version;
            _source = source;
        }

        public static void Tracing(Enum.EventCategory category, Enum.EventAction action, string label)
        {
            string url = ConfigurationManager.AppSettings["GA4Url"]
                + "?measurement_id=" + TracingService._measurementId
                + "&api_secret=" + TracingService._appKey;
            var body = new GA4Event
            {
                ClientId = TracingService._webClientID,
                Events = new List<GA4EventItem>
                {
                    new GA4EventItem
                    {
                        // The enum member name, such as US_Submit, becomes the GA4 event name.
                        Name = action.ToString(),
                        Params = new GA4EventParams
                        {
                            Category = category.ToString(),
                            Label = label,
                            Version = Instance._version,
                            Source = Instance._source
                        }
                    }
                }
            };
            TracingService.PostJson(url, body);
        }
    }
}
