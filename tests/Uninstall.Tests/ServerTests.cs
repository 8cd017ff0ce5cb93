/*
 * Posts through the real tracing and survey senders, then reads back what the shared ServiceStub
 * received, matching requests by path and by a fragment of the body.
 */
using System.Collections.Generic;
using Uninstall.Stubs;
using Uninstall.Utilites;
using Uninstall.Utilites.HttpAPI;
using Uninstall.Utilites.Tracing;
using Uninstall.Utilites.Tracing.Enum;
using Xunit;

namespace Uninstall.Tests
{
    /// <summary>
    /// The tests' App.config points every server at this stub.
    /// </summary>
    public class ServerTests
    {
        /// <summary>
        /// Static, so one listener on port 18765 serves every test in this class.
        /// </summary>
        private static readonly ServiceStub Stub = new ServiceStub("http://127.0.0.1:18765/");

        [Fact]
        public void Tracing_SendsOneGA4EventAndOneUserActionRecord()
        {
            TracingService.Instance.SetParameters("3.2.1", "3.2.1", "tracing-test");
            TracingService.Tracing(EventCategory.Uninstall_Survey, EventAction.US_Submit, "");

            // Asking for two means WaitFor returns only after its five-second wait unless a second
            // match arrives, so Assert.Single also catches a duplicated send.
            var events = Stub.WaitFor("/mp/collect", "\"name\":\"US_Submit\"", 2);
            var ga4 = Assert.Single(events);
            Assert.Contains("measurement_id=" + TracingService._measurementId, ga4.Query);
            // An empty label is passed, yet the GA4 body must carry label 1.
            Assert.Contains("\"label\":\"1\"", ga4.Body);
            Assert.Contains("\"category\":\"Uninstall_Survey\"", ga4.Body);

            var records = Stub.WaitFor("/user-action", "\"action\":\"US_Submit\"", 2);
            var record = Assert.Single(records);
            Assert.Contains("\"app_version\":\"3.2.1\"", record.Body);
            Assert.Contains("\"track_source\":\"tracing-test\"", record.Body);
        }

        [Fact]
        public void Submit_PostsThePairsAsGiven()
        {
            ServiceAPI.Submit(new Dictionary<string, string>
            {
                { "answer", "selectIndex=5%26selectsubindex=2-3%26category=13" },
                { "lang", "en" },
                { "topic", "submit test" },
                { "source", "Win" },
            });

            // The body must equal the joined pairs exactly: %26 stays as given and the space in
            // the topic is not encoded.
            var survey = Assert.Single(Stub.WaitFor("/survey", "submit test", 2));
            Assert.Equal("answer=selectIndex=5%26selectsubindex=2-3%26category=13&lang=en&topic=submit test&source=Win", survey.Body);
        }

        [Fact]
        public void GetBuyURL_PicksTheStoreOfTheLanguage()
        {
            var userAction = TracingUserAction.Instance;
            string tracking = "?product=dk&os=win&v=" + userAction.AppVersion + "&source=" + userAction.TrackSource;
            // CurrentLanguage lives on a singleton, so finally restores en-US for the other tests
            // and for the check after it.
            try
            {
                userAction.CurrentLanguage = "ko-KR";
                // ko-KR selects the Korean store path; the tracking query is the same for both
                // languages.
                Assert.Equal("https://www.calrivio.com/kr/go/store.php" + tracking, URLTool.GetBuyURL());
            }
            finally
            {
                userAction.CurrentLanguage = "en-US";
            }
            Assert.Equal("https://www.calrivio.com/go/store.php" + tracking, URLTool.GetBuyURL());
        }
    }
}
