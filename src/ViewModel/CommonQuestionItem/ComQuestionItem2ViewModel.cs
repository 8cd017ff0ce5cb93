/*
 * Every option of this question shows the update image with an Update button and the
 * Uninstalling_Update_URL key.
 */
using Uninstall.Utilites;
using Uninstall.ViewModel.QuestionItem;

namespace Uninstall.ViewModel.CommonQuestionItem
{
    internal class ComQuestionItem2ViewModel : QuestionItemViewModelBase
    {
        public override void OnReasonChanged(CheckedType type)
        {
            EventManager.OnChangeQuestionImage("IMG_Question_Update", ButtonType.Update, "Uninstalling_Update_URL");
        }
    }
}
