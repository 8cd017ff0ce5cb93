/*
 * Drives the uninstall survey page for one chosen module. The constructor builds IssueList from
 * the module's own first question or questions plus five shared ones, and subscribes to the shared
 * image-change event. While the page is open, that event swaps the picture, shows at most one of
 * the Guide, Buy and Update buttons, and stores the URL that CommandOpenWeb opens. Checking a
 * question whose GroupName is "RB" enables submit and records that item for the Buy click. Submit
 * and Back both detach the event handler and switch the main window to another view; Submit first
 * collects the checked items' answers, posts them as one encoded string and sends a tracing event.
 */
using Uninstall.Model;
using Uninstall.Utilites;
using Uninstall.Utilites.HttpAPI;
using Uninstall.Utilites.Tracing;
using Uninstall.Utilites.Tracing.Enum;
using Uninstall.View;
using Uninstall.View.Question;
using Uninstall.View.Question.CommonQuestionItem;
using Uninstall.View.Question.QuestionItem;
using Uninstall.ViewModel.CommonQuestionItem;
using Uninstall.ViewModel.QuestionItem;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace Uninstall.ViewModel.Question
{
    public class QuestionMainViewModel : ViewModelBase
    {
        /// <summary>
        /// Set once in the constructor. It chooses the question set in CreateIssueList, the leading
        /// digit in CreateLabel and the selectIndex value in OnSubmit.
        /// </summary>
        private ModuleType _selectedModuleType;
        /// <summary>
        /// The URL that CommandOpenWeb opens. It stays empty until the image-change handler sets it
        /// for a Guide, Buy or Update button, and a None event leaves the previous value in place.
        /// </summary>
        private string _openUrl = "";

        /// <summary>
        /// Built once by CreateIssueList. Each item's Index is its list position plus one, so
        /// IssueList[3] has Index 4; CreateLabel relies on these fixed positions.
        /// </summary>
        public ObservableCollection<QuestionModel> IssueList { get; set; }

        #region Property
        private ImageSource questionImage;
        public ImageSource QuestionImage
        {
            get
            {
                return questionImage;
            }

            set
            {
                questionImage = value;
                OnPropertyChanged("QuestionImage");
            }
        }

        /// <summary>
        /// Set only for Data_Recovery and Data_Extractor, by CreateSubTitle; for other modules it
        /// stays null.
        /// </summary>
        private TextBlock subTitle;
        public TextBlock SubTitle
        {
            get
            {
                return subTitle;
            }

            set
            {
                subTitle = value;
                OnPropertyChanged("SubTitle");
            }
        }

        /// <summary>
        /// Starts false. Item_EvetItemChecked turns it on, and nothing in this class turns it off
        /// again.
        /// </summary>
        private bool isSubmitEnabled;
        public bool IsSubmitEnabled
        {
            get
            {
                return isSubmitEnabled;
            }

            set
            {
                isSubmitEnabled = value;
                OnPropertyChanged("IsSubmitEnabled");
            }
        }

        /// <summary>
        /// The three button visibilities start Collapsed and are changed only together, by
        /// Instance_EventChangeImageSource, which leaves at most one of them Visible. OnOpenWeb
        /// chooses its tracing branch from whichever one that is.
        /// </summary>
        private Visibility visibilityGuide = Visibility.Collapsed;
        public Visibility VisibilityGuide
        {
            get { return visibilityGuide; }
            set
            {
                visibilityGuide = value;
                OnPropertyChanged("VisibilityGuide");
            }
        }

        private Visibility visibilityBuy = Visibility.Collapsed;
        public Visibility VisibilityBuy
        {
            get { return visibilityBuy; }
            set
            {
                visibilityBuy = value;
                OnPropertyChanged("VisibilityBuy");
            }
        }

        private Visibility visibilityUpdate = Visibility.Collapsed;
        public Visibility VisibilityUpdate
        {
            get { return visibilityUpdate; }
            set
            {
                visibilityUpdate = value;
                OnPropertyChanged("VisibilityUpdate");
            }
        }

        /// <summary>
        /// Made Visible in CreateIssueList only for Data_Recovery and Data_Extractor, the two
        /// modules that get a subtitle.
        /// </summary>
        private Visibility visibilitySubTitle = Visibility.Collapsed;

        public Visibility VisibilitySubTitle
        {
            get { return visibilitySubTitle; }
            set
            {
                visibilitySubTitle = value;
                OnPropertyChanged("VisibilitySubTitle");
            }
        }

        public ICommand CommandSubmit { get; set; }
        public ICommand CommandOpenWeb { get; set; }
        public ICommand CommandBack { get; set; }


        #endregion

        /// <summary>
        /// type fixes the module for the whole life of this page. SelectedModuleViewModel.OnNext
        /// builds a new instance each time the user moves forward.
        /// </summary>
        public QuestionMainViewModel(ModuleType type)
        {
            this._selectedModuleType = type;
            CommandSubmit = new RelayCommand(OnSubmit);
            CommandOpenWeb = new RelayCommand(OnOpenWeb);
            CommandBack = new RelayCommand(OnCommandBack);
            // The handler is attached before the questions are built, and detached when the page
            // is left. The feedback image is set after that, so it is the starting image.
            Uninstall.Utilites.EventManager.Instance.EventChangeImageSource += Instance_EventChangeImageSource;
            CreateIssueList(type);
            QuestionImage = GetResourceImage("IMG_Question_Feedback");
            // Logged once per construction, so going Back and then forward again logs it a second
            // time.
            TracingService.Tracing(EventCategory.Uninstall_SW, EventAction.US_Start_Uninstall);
        }

        /// <summary>
        /// Returns to module selection with a fresh SelectedModuleViewModel, so the earlier module
        /// choice is not kept and Next starts disabled.
        /// </summary>
        private void OnCommandBack(object obj)
        {
            TracingService.Tracing(EventCategory.Uninstall_SW, EventAction.US_Back, "Question:2");
            // EventManager.Instance outlives this page. Without this detach, the abandoned
            // instance would keep reacting to image-change events raised later.
            Uninstall.Utilites.EventManager.Instance.EventChangeImageSource -= Instance_EventChangeImageSource;
            // Step label: Back sets it to Question:1;, SelectedModuleViewModel.OnNext sets
            // Question:2; and OnSubmit clears it.
            GA4Service.closelabel = "Question:1;";
            var view = new SelectedModuleView
            {
                DataContext = new SelectedModuleViewModel()
            };
            CacheTool.GetMainWindowViewModel().SwitchView(view);
        }

        /// <summary>
        /// Sends the trace for whichever button is visible, then opens _openUrl in every case.
        /// index is the Index of the first checked item in IssueList. It only affects the Update
        /// trace: Index 3 gives From:Third and any other Index gives From:Frist.
        /// </summary>
        private void OnOpenWeb(object obj)
        {
            int index = IssueList.FirstOrDefault(j => j.IsChecked).Index;
            if (this.VisibilityGuide == Visibility.Visible)
            {
                TracingService.Tracing(EventCategory.Uninstall_SW, EventAction.US_Click_View_Guide);
            }
            else if (this.VisibilityBuy == Visibility.Visible)
            {
                // selectedItem is the item last recorded by Item_EvetItemChecked. GetOption is
                // called on its answer view model before the label is built.
                var viewModel = selectedItem.Control.DataContext as QuestionItemViewModelBase;
                if (viewModel != null)
                {
                    viewModel.GetOption();

                    // For example, Screen_Unlocker whose first checked item has Index 2 gives
                    // From:2-2.
                    string label = CreateLabel();
                    TracingService.Tracing(EventCategory.Uninstall_SW, EventAction.US_Click_Buy_Now, $"From:{label}");
                }
            }
            else if (this.VisibilityUpdate == Visibility.Visible)
            {
                TracingService.Tracing(EventCategory.Uninstall_SW, EventAction.US_Click_Update_Now, index == 3 ? "From:Third" : "From:Frist");
            }
            URLTool.OpenUrl(this._openUrl);
        }

        /// <summary>
        /// Builds a label of the form code-index: the digit before the dash is fixed per module (1
        /// to 9 in the order of the cases), and the number after it is the first checked item's
        /// Index. Full_Toolkit with Index 3 checked first gives 1-3. Data_Recovery and
        /// Data_Extractor test fixed list positions instead and return an empty string when neither
        /// position is checked. A module type with no case also returns an empty string.
        /// </summary>
        private string CreateLabel()
        {
            string str = "";
            int id = 0;
            switch (_selectedModuleType)
            {
                case ModuleType.Full_Toolkit:
                    //1-
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"1-{id}";
                    break;
                case ModuleType.Screen_Unlocker:
                    //2-
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"2-{id}";
                    break;
                case ModuleType.FRP_Bypass:
                    //3-
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"3-{id}";
                    break;
                // In the Data_Recovery list, two Recover questions and the module's Common_Q1 come
                // first. Positions 3 and 5 are therefore the shared questions with Index 4 and 6,
                // and the label carries those Index values.
                case ModuleType.Data_Recovery:
                    //4-
                    if (IssueList[3].IsChecked)
                        str = "4-4";
                    else if (IssueList[5].IsChecked)
                        str = "4-6";
                    break;
                case ModuleType.System_Fix:
                    //5-
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"5-{id}";
                    break;
                // Data_Extractor has one Extract question and its Common_Q1 before the shared
                // questions, so positions 2 and 4 hold Index 3 and 5.
                case ModuleType.Data_Extractor:
                    //6-
                    if (IssueList[2].IsChecked)
                        str = "6-3";
                    else if (IssueList[4].IsChecked)
                        str = "6-5";
                    break;
                case ModuleType.System_Reinstall:
                    //7
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"7-{id}";
                    break;
                case ModuleType.Data_Manager:
                    //8
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"8-{id}";
                    break;
                case ModuleType.System_Cleaner:
                    //9
                    id = IssueList.FirstOrDefault(j => j.IsChecked).Index;
                    str = $"9-{id}";
                    break;
                default:
                    break;
            }
            return str;
        }

        /// <summary>
        /// Holds the checked items keyed by Index and is cleared and refilled on each submit. Index
        /// values are unique within IssueList, so Add never meets a duplicate key.
        /// </summary>
        private Dictionary<int, QuestionModel> _onSelected = new Dictionary<int, QuestionModel>();
        private void OnSubmit(object obj)
        {
            GA4Service.closelabel = "";
            Uninstall.Utilites.EventManager.Instance.EventChangeImageSource -= Instance_EventChangeImageSource;
            this._onSelected.Clear();

            foreach (var item in IssueList)
            {
                if (item.IsChecked)
                {
                    this._onSelected.Add(item.Index, item);
                }
            }
            Dictionary<string, string> datas = null;
            string bigCategory = "";
            string smallCategory = "";
            // Each checked item is tested by type. Extraction views and second recovery views give
            // smallCategory, first recovery views give bigCategory, and any other item whose
            // DataContext is a QuestionItemViewModelBase gives datas. A later match of the same
            // kind replaces the earlier value, so only one value of each kind is kept.
            foreach (var item in this._onSelected)
            {
                QuestionModel value = item.Value;
                var extractView = value.Control as ExtractQItem1View;
                if (extractView != null)
                {
                    smallCategory = extractView.OnSelected();
                }
                else
                {
                    var recoverView1 = value.Control as RecoverQItem1View;
                    if (recoverView1 != null)
                    {
                        bigCategory = recoverView1.OnSelected();
                    }
                    else
                    {
                        var recoverView2 = value.Control as RecoverQItem2View;
                        if (recoverView2 != null)
                        {
                            smallCategory = recoverView2.OnSelected();
                        }
                        else
                        {
                            var viewmodel = value.Control.DataContext as QuestionItemViewModelBase;
                            if (viewmodel != null)
                            {
                                datas = viewmodel.GetSubmitData();
                            }
                        }
                    }
                }
            }

            // Nothing is posted when no checked item produced datas, even if bigCategory or
            // smallCategory was filled.
            if (datas != null)
            {
                StringBuilder sb = new StringBuilder();
                // For an enum, GetHashCode returns its underlying value, so a module whose value
                // is 0 sends selectIndex=1.
                sb.Append($"selectIndex={_selectedModuleType.GetHashCode() + 1}");
                foreach (var item in datas)
                {
                    // %26 is the percent-encoded ampersand, so all pairs stay inside the single
                    // answer field; keys and values are appended as given. With datas {k: v} and
                    // selectIndex 4, the result is selectIndex=4%26k=v.
                    sb.Append("%26" + item.Key + "=" + item.Value);
                }
                if (!string.IsNullOrEmpty(bigCategory))
                {
                    sb.Append("%26feature=" + bigCategory);
                }
                if (!string.IsNullOrEmpty(smallCategory))
                {
                    sb.Append("%26category=" + smallCategory);
                }
                Console.WriteLine($"Data: {sb}");
                ServiceAPI.Submit(new Dictionary<string, string>() {
                    {"answer", $"{sb}" },
                    {"lang", LanguageTool.Language},
                    {"topic", "DroidKit uninstall" },
                    {"source", "Win" },
                });
            }
            // Runs whether or not anything was posted.
            this.SubmitGoogleTracing();
            UninstallingView view = new UninstallingView
            {
                DataContext = new UninstallingViewModel()
            };
            CacheTool.GetMainWindowViewModel().SwitchView(view);
        }

        private void SubmitGoogleTracing()
        {
            switch (_selectedModuleType)
            {
                case ModuleType.Full_Toolkit:
                    break;
                case ModuleType.Screen_Unlocker:
                    break;
                case ModuleType.FRP_Bypass:
                    break;
                case ModuleType.Data_Recovery:
                    break;
                case ModuleType.System_Fix:
                    break;
                case ModuleType.Data_Extractor:
                    break;
                case ModuleType.System_Reinstall:
                    break;
                case ModuleType.Data_Manager:
                    break;
                case ModuleType.System_Cleaner:
                    break;
                default:
                    break;
            }

            // Sent in the same way for every module type.
            TracingService.Tracing(EventCategory.Uninstall_Survey, EventAction.US_Submit);
        }

        /// <summary>
        /// imageKey is the image resource key. All three buttons are hidden first, so at most one
        /// shows. Guide and Update take url as a resource key, while Buy uses url as given.
        /// </summary>
        private void Instance_EventChangeImageSource(string imageKey, ButtonType buttonType,string url)
        {
            VisibilityGuide = Visibility.Collapsed;
            VisibilityUpdate = Visibility.Collapsed;
            VisibilityBuy = Visibility.Collapsed;
            switch (buttonType)
            {
                case ButtonType.Guide:
                    VisibilityGuide = Visibility.Visible;
                    this._openUrl = GetResourceString(url);
                    break;
                case ButtonType.Buy:
                    VisibilityBuy = Visibility.Visible;
                    this._openUrl = url;
                    break;
                case ButtonType.Update:
                    VisibilityUpdate = Visibility.Visible;
                    this._openUrl = GetResourceString(url);
                    break;
                // None leaves all three buttons hidden and keeps the previous _openUrl.
                case ButtonType.None:
                    break;
                default:
                    break;
            }
            // The image changes for every button type, including None and values with no case.
            QuestionImage = GetResourceImage(imageKey);
        }

        /// <summary>
        /// Numbers the items from 1 in the order they are added. Each module first adds its own
        /// question or questions, then five shared questions follow, and the last of them is marked
        /// IsLastItem. Data_Recovery and Data_Extractor also show a subtitle and add questions that
        /// have a GroupName and start checked.
        /// </summary>
        private void CreateIssueList(ModuleType type)
        {
            IssueList = new ObservableCollection<QuestionModel>();
            int indexNum = 1;
            switch (type)
            {
                case ModuleType.Full_Toolkit:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem1View { DataContext = new QuestionItem1ViewModel() } });
                    break;
                case ModuleType.System_Reinstall:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem1View { DataContext = new QuestionItem1ViewModel() } });
                    break;
                case ModuleType.System_Cleaner:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem1View { DataContext = new QuestionItem1ViewModel() } });
                    break;
                case ModuleType.Data_Manager:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem1View { DataContext = new QuestionItem1ViewModel() } });
                    break;
                case ModuleType.Screen_Unlocker:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem2View { DataContext = new QuestionItem2ViewModel() } });
                    break;
                case ModuleType.FRP_Bypass:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem3View { DataContext = new QuestionItem3ViewModel() } });
                    break;
                case ModuleType.Data_Recovery:
                    this.VisibilitySubTitle = Visibility.Visible;
                    this.CreateSubTitle("Uninstalling_Recover_SubTitle");
                    this.IssueList.Add(new QuestionModel("Uninstalling_Recover_Q1", indexNum++)
                    {
                        Control = new RecoverQItem1View { DataContext = new RecoverQItem1ViewModel() },
                        GroupName = "RB1",
                        IsChecked = true
                    });
                    this.IssueList.Add(new QuestionModel("Uninstalling_Recover_Q2", indexNum++)
                    {
                        Control = new RecoverQItem2View { DataContext = new RecoverQItem2ViewModel() },
                        GroupName = "RB1",
                        IsChecked = true
                    });
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem4View { DataContext = new QuestionItem4ViewModel() } });
                    break;
                case ModuleType.Data_Extractor:
                    this.VisibilitySubTitle = Visibility.Visible;
                    this.CreateSubTitle("Uninstalling_Extract_SubTitle");
                    this.IssueList.Add(new QuestionModel("Uninstalling_Extract_Q1", indexNum++)
                    {
                        Control = new ExtractQItem1View { DataContext = new ExtractQItem1ViewModel() },
                        GroupName = "RB2",
                        IsChecked = true
                    });
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem5View { DataContext = new QuestionItem5ViewModel() } });
                    break;
                case ModuleType.System_Fix:
                    IssueList.Add(new QuestionModel("Uninstalling_Common_Q1", indexNum++) { Control = new QuestionItem6View { DataContext = new QuestionItem6ViewModel() } });
                    break;
            }


            // These shared questions are added for every module. Their Index values continue after
            // the module's own items: 2 to 6 for Full_Toolkit, and 4 to 8 for Data_Recovery.
            IssueList.Add(new QuestionModel("Uninstalling_Common_Q2", indexNum++) { Control = new ComQuestionItem1View { DataContext = new ComQuestionItem1ViewModel() } });
            IssueList.Add(new QuestionModel("Uninstalling_Common_Q3", indexNum++) { Control = new ComQuestionItem2View { DataContext = new ComQuestionItem2ViewModel() } });
            IssueList.Add(new QuestionModel("Uninstalling_Common_Q4", indexNum++) { Control = new ComQuestionItem3View { DataContext = new ComQuestionItem3ViewModel() } });
            IssueList.Add(new QuestionModel("Uninstalling_Common_Q5", indexNum++) { Control = new ComQuestionItem4View { DataContext = new ComQuestionItem4ViewModel() } });
            IssueList.Add(new QuestionModel("Uninstalling_Common_Q6", indexNum++) { Control = new ComQuestionItem5View { DataContext = new ComQuestionItem5ViewModel() }, IsLastItem = true });

            // Only items whose GroupName is exactly "RB" are attached to Item_EvetItemChecked.
            foreach (var item in IssueList)
            {
                if (item.GroupName.Equals("RB"))
                {
                    item.EvetItemChecked += Item_EvetItemChecked;
                }
            }
        }

        

        /// <summary>
        /// The item last reported through Item_EvetItemChecked, or null until then. The Buy branch
        /// of OnOpenWeb reads its Control's DataContext.
        /// </summary>
        private QuestionModel selectedItem;
        /// <summary>
        /// Enables submit and keeps the item that the buy click reads its option from. The
        /// question's answer view learns its position and shows the hint of its current answer.
        /// </summary>
        private void Item_EvetItemChecked(ModelBase obj)
        {
            this.IsSubmitEnabled = true;
            // The cast assumes the sender is a QuestionModel. Index counts from 1, so the third
            // item passes 2.
            selectedItem = (QuestionModel)obj;
            (selectedItem.Control.DataContext as QuestionItemViewModelBase)?.OnQuestionChecked(selectedItem.Index - 1);
        }

        /// <summary>
        /// Splits the localized text at the "XXXX" marker and rebuilds it as a TextBlock of three
        /// runs: the text before, a highlighted phrase from the matching SubTitle1 resource, and
        /// the text after. For example, "Scan XXXX now" yields "Scan ", the phrase, then " now".
        /// Text after a second marker is dropped, and nothing is built when the marker is missing
        /// or no Application exists.
        /// </summary>
        private void CreateSubTitle(string sourceKey)
        {
            if (GetResourceString(sourceKey).Contains("XXXX"))
            {
                string[] arrayText = GetResourceString(sourceKey).Split(new string[] { "XXXX" }, StringSplitOptions.None);
                if (arrayText != null && arrayText.Length > 1)
                {
                    if (Application.Current == null)
                        return;
                    // Dispatcher.Invoke creates the TextBlock on the UI thread, as WPF elements
                    // require. It blocks until it finishes, so SubTitle is already set when
                    // CreateSubTitle returns.
                    Application.Current.Dispatcher.Invoke(delegate

                    {
                        SubTitle = new TextBlock();
                        SubTitle.FontSize = 16;
                        Run run1 = new Run();
                        run1.Text = arrayText[0];
                        SubTitle.Inlines.Add(run1);

                        Run run2 = new Run();
                        // The phrase is chosen from the key name; a key that names neither Recover
                        // nor Extract leaves run2 empty.
                        if (sourceKey.Contains("Recover"))
                        {
                            run2.Text = LanguageTool.GetResourceString("Uninstalling_Recover_SubTitle1");
                        }
                        else if (sourceKey.Contains("Extract"))
                        {
                            run2.Text = LanguageTool.GetResourceString("Uninstalling_Extract_SubTitle1");
                        }
                        run2.Foreground = GetResourceBrush("Bursh_Foreground_TextBlock");
                        SubTitle.Inlines.Add(run2);

                        Run run3 = new Run();
                        run3.Text = arrayText[1];
                        SubTitle.Inlines.Add(run3);
                    });
                }
            }
        }
    }
}
