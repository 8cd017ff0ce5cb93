/*
 * Shows the feedback image for any option, then replaces it: for A with a Buy offer tagged swid
 * 1302, and for B with the competitors image.
 */
using Uninstall.Utilites;
using Uninstall.ViewModel.QuestionItem;

namespace Uninstall.ViewModel.CommonQuestionItem
{
    public class ComQuestionItem3ViewModel : QuestionItemViewModelBase
    {
        public override void OnReasonChanged(CheckedType type)
        {
            // Fires first for every option, so subscribers get two events for A or B, and the
            // second one is the later update.
            EventManager.OnChangeQuestionImage("IMG_Question_Feedback", ButtonType.None);

            switch (type)
            {
                case CheckedType.Index_A:
                    string swID = "1302";
                    string url = URLTool.GetBuyURL();
                    url = url + "&swid=" + swID;
                    url += "&identifer=uninstall";
                    EventManager.OnChangeQuestionImage("IMG_Question_Exclusive", ButtonType.Buy, url);
                    break;
                case CheckedType.Index_B:
                    EventManager.OnChangeQuestionImage("IMG_Question_Competitors", ButtonType.None);
                    break;
            }
        }
    }
}
