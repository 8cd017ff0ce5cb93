using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Uninstall.Utilites.HttpAPI
{
    /// <summary>
    /// Sends the survey answers to the survey server.
    /// </summary>
    class ServiceAPI
    {
        /// <summary>
        /// Posts the pairs as form data off the calling thread. Values go as given, already
        /// encoded by the caller; a failed send is dropped.
        /// </summary>
        public static void Submit(Dictionary<string, string> datas)
        {
            string body = string.Join("&", datas.Select(p => p.Key + "=" + p.Value));
            Task.Run(() =>
            {
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                        client.UploadString(ConfigurationManager.AppSettings["SurveyUrl"], body);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Survey send failed, message:" + ex.Message);
                }
            });
        }
    }
}
