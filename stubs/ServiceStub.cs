// Stand-in for the three servers that the uninstaller posts to: the survey server (SurveyUrl),
// the user-action server (UserActionUrl) and Google Analytics 4's collect endpoint (GA4Url).
// It listens on a loopback prefix, records the path, query and body of each request and
// answers 200.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Uninstall.Stubs
{
    public class ServiceStub
    {
        public class Request
        {
            public string Path;
            public string Query;
            public string Body;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly List<Request> _requests = new List<Request>();

        public ServiceStub(string prefix)
        {
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context = _listener.EndGetContext(result);
            _listener.BeginGetContext(OnContext, null);
            var request = new Request { Path = context.Request.Url.AbsolutePath, Query = context.Request.Url.Query };
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                request.Body = reader.ReadToEnd();
            }
            lock (_requests)
            {
                _requests.Add(request);
                Monitor.PulseAll(_requests);
            }
            context.Response.StatusCode = 200;
            context.Response.Close();
        }

        /// <summary>
        /// The requests to path whose body contains text, once there are that many, or those
        /// that came within five seconds.
        /// </summary>
        public List<Request> WaitFor(string path, string text, int count = 1)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            lock (_requests)
            {
                while (true)
                {
                    var found = _requests.Where(r => r.Path == path && r.Body.Contains(text)).ToList();
                    TimeSpan left = end - DateTime.Now;
                    if (found.Count >= count || left <= TimeSpan.Zero)
                    {
                        return found;
                    }
                    Monitor.Wait(_requests, left);
                }
            }
        }
    }
}
