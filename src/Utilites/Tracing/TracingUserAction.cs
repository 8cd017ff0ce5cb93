/*
 * Posts one UserActionRecord per SubmitAction call to the UserActionUrl setting through
 * TracingService.PostJson. The singleton's properties supply every field except category, action
 * and label, which come from the enum names and the label of the call. Any property still unset at
 * call time is sent as null.
 */
using System.Configuration;
using Uninstall.Utilites.Tracing.Entity;

namespace Uninstall.Utilites.Tracing
{
    /// <summary>
    /// Records each user action, with the language, version, source and machine, on the store's
    /// server.
    /// </summary>
    class TracingUserAction
    {
        private static TracingUserAction _instance;
        private static object _lockInit = new object();

        /// <summary>
        /// Defaults to en-US until set; URLTool.GetBuyURL also reads it, and ServerTests expects
        /// ko-KR to pick the Korean store.
        /// </summary>
        public string CurrentLanguage { get; set; } = "en-US";
        public string AppVersion { get; set; }
        public string TrackVersion { get; set; }
        public string TrackSource { get; set; }
        public string ComputerID { get; set; }

        private TracingUserAction()
        {

        }

        public static TracingUserAction Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new TracingUserAction();
                        }
                    }
                }
                return _instance;
            }
        }

        public void SubmitAction(Enum.EventCategory category, Enum.EventAction action, string label)
        {
            // Values are read when the call is made, so later property changes do not alter a
            // record already built.
            var record = new UserActionRecord
            {
                Language = CurrentLanguage,
                AppVersion = AppVersion,
                TrackVersion = TrackVersion,
                TrackSource = TrackSource,
                ComputerID = ComputerID,
                Category = category.ToString(),
                Action = action.ToString(),
                Label = label
            };
            TracingService.PostJson(ConfigurationManager.AppSettings["UserActionUrl"], record);
        }
    }
}
