using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Uninstall.Utilites.HttpAPI
{
    /// <summary>
    /// Sends the survey answers to the survey server.
    /// </summary>
    class ServiceAPI
    {
        /// <summary>
        /// Posts the pairs as form data. Values go as given, already encoded by the caller.
        /// </summary>
        public static void Submit(Dictionary<string, string> datas)
        {
            string body = string.Join("&", datas.Select(p => p.Key + "=" + p.Value));
            Post(ConfigurationManager.AppSettings["SurveyUrl"], "application/x-www-form-urlencoded", Encoding.UTF8.GetBytes(body));
        }

        /// <summary>
        /// Sends on a foreground thread, so the process finishes the send before it exits; the
        /// caller does not wait, and a failed send is dropped, so neither the survey nor its
        /// tracing is stopped or slowed.
        /// </summary>
        internal static void Post(string url, string contentType, byte[] body)
        {
            new Thread(() =>
            {
                try
                {
                    using (var client = new WebClient())
                    {
                        client.Headers[HttpRequestHeader.ContentType] = contentType;
                        client.UploadData(url, body);
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceInformation("Send failed, message:" + ex.Message);
                }
            }).Start();
        }
    }
}
