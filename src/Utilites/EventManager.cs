/*
 * Relays a question-image change from the survey view models to whoever subscribes to
 * EventChangeImageSource on the single shared instance. The change carries an image key, a button
 * kind and a URL or URL key.
 */
using System;

namespace Uninstall.Utilites
{
    public enum ButtonType
    {
        None = 0,
        Update = 1,
        Guide = 2,
        Buy = 3
    }

    public class EventManager
    {
        private static EventManager _instance;
        private static object _lockInit = new object();

        public event Action<string, ButtonType, string> EventChangeImageSource;


        private EventManager()
        {

        }


        public static EventManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new EventManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// Raises the event synchronously on the caller's thread, and with no subscriber the call
        /// does nothing. Omitted arguments arrive as ButtonType.None and an empty string.
        /// </summary>
        public static void OnChangeQuestionImage(string imgKey, ButtonType type = ButtonType.None, string urlKey = "")
        {
            Instance.EventChangeImageSource?.Invoke(imgKey, type, urlKey);
        }
    }
}
