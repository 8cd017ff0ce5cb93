/*
 * Shows the nine module types as choices and opens the survey page for the one picked. Each
 * ModuleTypeModel reports a check through EvetItemChecked, which records that item as selectedItem
 * and enables Next. CommandNext then builds a QuestionMainView with a new QuestionMainViewModel
 * for that module. Going Back from that page creates a fresh instance of this class, so no choice
 * carries over.
 */
using Uninstall.Model;
using Uninstall.Utilites;
using Uninstall.Utilites.Tracing;
using Uninstall.Utilites.Tracing.Enum;
using Uninstall.View.Question;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

namespace Uninstall.ViewModel.Question
{
    public class SelectedModuleViewModel : ViewModelBase
    {
        public ICommand CommandNext { get; set; }
        public ObservableCollection<ModuleTypeModel> ModuleList { get; set; }

        /// <summary>
        /// Null until an item is checked; OnNext does nothing while it is null.
        /// </summary>
        private ModuleTypeModel selectedItem;
        #region Property
        private bool isNextEnabled;
        public bool IsNextEnabled
        {
            get
            {
                return isNextEnabled;
            }

            set
            {
                isNextEnabled = value;
                OnPropertyChanged("IsNextEnabled");
            }
        }

        /// <summary>
        /// The default Visibility value is Visible, so Next stays shown until OnNext collapses it.
        /// </summary>
        private Visibility visibilityNext;
        public Visibility VisibilityNext
        {
            get
            {
                return visibilityNext;
            }

            set
            {
                visibilityNext = value;
                OnPropertyChanged("VisibilityNext");
            }
        }

        #endregion

        public SelectedModuleViewModel()
        {
            CommandNext = new RelayCommand(OnNext);
            CreateModuleList();
        }

        /// <summary>
        /// The order of the Add calls is the display order, and only the last item carries
        /// IsLastItem. Every item gets the checked handler.
        /// </summary>
        void CreateModuleList()
        {
            ModuleList = new ObservableCollection<ModuleTypeModel>();
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_ToolKit", ModuleType.Full_Toolkit));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Unlock", ModuleType.Screen_Unlocker));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Bypass", ModuleType.FRP_Bypass));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Recovery", ModuleType.Data_Recovery));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Fix", ModuleType.System_Fix));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Extractor", ModuleType.Data_Extractor));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Reinstall", ModuleType.System_Reinstall));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Manager", ModuleType.Data_Manager));
            ModuleList.Add(new ModuleTypeModel("Uninstalling_ModuleType_Cleaner", ModuleType.System_Cleaner) { IsLastItem = true });

            foreach (var item in ModuleList)
            {
                item.EvetItemChecked += Item_EvetItemChecked;
            }
        }

        /// <summary>
        /// A later check replaces the earlier selection. Next stays enabled once turned on. The
        /// cast assumes the sender is a ModuleTypeModel.
        /// </summary>
        public void Item_EvetItemChecked(ModelBase obj)
        {
            this.IsNextEnabled = true;
            selectedItem = (ModuleTypeModel)obj;
        }

        private void OnNext(object obj)
        {
            if (selectedItem == null)
            {
                return;
            }
            TracingService.Tracing(EventCategory.Uninstall_Survey, EventAction.US_Next, "Question:1;");
            // Step label: the question page sets it back to Question:1; on Back and clears it on
            // submit.
            GA4Service.closelabel = "Question:2;";
            VisibilityNext = Visibility.Collapsed;
            QuestionMainView view = new QuestionMainView
            {
                DataContext = new QuestionMainViewModel(selectedItem.ModuleType)
            };
            CacheTool.GetMainWindowViewModel().SwitchView(view);
        }
    }
}
