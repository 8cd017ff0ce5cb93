/*
 * Whichever option is picked, the feedback image is shown with no button and no URL.
 */
using Uninstall.Utilites;
using Uninstall.ViewModel.QuestionItem;

namespace Uninstall.ViewModel.CommonQuestionItem
{
    public class ComQuestionItem5ViewModel : QuestionItemViewModelBase
    {
        public override void OnReasonChanged(CheckedType type)
        {
            EventManager.OnChangeQuestionImage("IMG_Question_Feedback", ButtonType.None);
        }
    }
}
