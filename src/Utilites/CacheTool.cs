/*
 * Keeps one shared MainWindowViewModel so every caller of GetMainWindowViewModel gets the same
 * object. The tool itself is a lazily created singleton, built under a lock with a second null
 * check so two threads cannot both create it.
 */
using Uninstall.ViewModel;

namespace Uninstall.Utilites
{
    class CacheTool
    {
        private static CacheTool _instance;
        private static object _lockInit = new object();

        private CacheTool()
        {

        }

        public static CacheTool Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockInit)
                    {
                        if (_instance == null)
                        {
                            _instance = new CacheTool();
                        }
                    }
                }
                return _instance;
            }
        }

        MainWindowViewModel MainVM { get; set; }

        /// <summary>
        /// The view model is created on the first call only; later calls return that same instance.
        /// </summary>
        public static MainWindowViewModel GetMainWindowViewModel()
        {
            if (Instance.MainVM == null)
            {
                Instance.MainVM = new MainWindowViewModel();
            }
            return Instance.MainVM;
        }
    }
}
