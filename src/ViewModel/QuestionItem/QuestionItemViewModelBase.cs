/*
 * Base for one survey question. The view binds option clicks to CommandClick and free-text fields
 * to Answer1 through Answer3. Each click records the sub-option in LastCheckedType and calls the
 * subclass's OnReasonChanged, which in most subclasses raises an image change through
 * EventManager. OnQuestionChecked tells the question its index, and GetSubmitData and GetOption
 * turn the stored choices into 1-based values for submission.
 */
using System;
using System.Collections.Generic;

namespace Uninstall.ViewModel.QuestionItem
{
    using System.Collections.ObjectModel;
    using System.Windows.Input;
    using Uninstall.Model;

    /// <summary>
    /// Sub-options in display order; their underlying values run from 0 to 4, and the code adds 1
    /// for submitted numbers.
    /// </summary>
    public enum CheckedType
    {
        Index_A,
        Index_B,
        Index_C,
        Index_D,
        Index_E
    }

    public abstract class QuestionItemViewModelBase : ModelBase
    {
        #region ListProperties
        private string softwareName = "";
        private CheckedType _selectedQuestionType;

        public ObservableCollection<QuestionModel> IssueList { get; set; }
        #endregion

        #region DelegateProperties
        protected CheckedType LastCheckedType { get; private set; }//survey optionType

        public ICommand CommandClick { get; private set; }
        #endregion

        #region SelectControlProperty
        private string answer1;
        private string answer2;
        private string answer3;

        public string SoftwareName
        {
            get { return softwareName; }
            set
            {
                softwareName = value;
                OnPropertyChanged("SoftwareName");
            }
        }

        public string Answer1
        {
            get { return answer1; }
            set
            {
                answer1 = value;
                OnPropertyChanged("Answer1");
            }
        }
        public string Answer2
        {
            get { return answer2; }
            set
            {
                answer2 = value;
                OnPropertyChanged("Answer2");
            }
        }
        public string Answer3
        {
            get { return answer3; }
            set
            {
                answer3 = value;
                OnPropertyChanged("Answer3");
            }
        }
        #endregion

        public QuestionItemViewModelBase()
        {
            LastCheckedType = CheckedType.Index_A;

            CommandClick = new RelayCommand(OnClick);
        }

        #region Delegate
        private void OnClick(object obj)
        {
            // The parameter must be an option name such as "Index_C", which is also what an enum
            // value gives through ToString. A null or unknown name makes Enum.Parse throw.
            var type = (CheckedType)Enum.Parse(typeof(CheckedType), obj?.ToString());
            LastCheckedType = type;
            OnReasonChanged(type);
        }

        /// <summary>
        /// Stores the outer question's index and replays the last sub-option, so the subclass
        /// raises its image event again for this question.
        /// </summary>
        public void OnQuestionChecked(int index)
        {
            _selectedQuestionType = (CheckedType)index;
            OnClick(LastCheckedType);
        }
        #endregion

        public Dictionary<string, string> GetSubmitData()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();

            // An enum's hash code is its underlying value, so question index 2 with
            // LastCheckedType Index_B gives "3-2".
            string option1 = (_selectedQuestionType.GetHashCode() + 1).ToString();
            string option2 = (LastCheckedType.GetHashCode() + 1).ToString();
            dic.Add("selectsubindex", option1 + "-" + option2);
            if (string.IsNullOrEmpty(softwareName))
            {
                dic.Add("competitor", "null");
            }
            else
            {
                dic.Add("competitor", softwareName);
            }

            
            string otherValue = string.Empty;
            // Only options A, B and C carry free text, taken from Answer1, Answer2 and Answer3. D,
            // E and blank answers send the literal string "null", as an empty competitor does.
            switch (LastCheckedType)//具体原因
            {
                case CheckedType.Index_A:
                    if (!string.IsNullOrEmpty(Answer1))
                    {
                        otherValue = Answer1;
                    }                
                    break;
                case CheckedType.Index_B:
                    if (!string.IsNullOrEmpty(Answer2))
                    {
                        otherValue = Answer2;
                    }             
                    break;
                case CheckedType.Index_C:
                    if (!string.IsNullOrEmpty(Answer3))
                    {
                        otherValue = Answer3;
                    }              
                    break;
            }

            if (string.IsNullOrEmpty(otherValue))
            {
                dic.Add("suggest", "null");
            }
            else
            {
                dic.Add("suggest", otherValue);
            }

            return dic;
        }

        /// <summary>
        /// 1-based number of the last sub-option; Index_A gives 1.
        /// </summary>
        public int GetOption()
        {
            return LastCheckedType.GetHashCode() + 1;
        }

        public abstract void OnReasonChanged(CheckedType type);
    }
}
