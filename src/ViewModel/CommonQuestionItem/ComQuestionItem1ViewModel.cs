/*
 * Answers the first common survey question with a purchase offer. Options A and B both show the
 * exclusive-offer image with a Buy button and a store link tagged swid 1301, and other options
 * raise no event.
 */
using Uninstall.Utilites;
using Uninstall.ViewModel.QuestionItem;

namespace Uninstall.ViewModel.CommonQuestionItem
{
    public class ComQuestionItem1ViewModel : QuestionItemViewModelBase
    {
        public override void OnReasonChanged(CheckedType type)
        {
            string swID = "";
            string url = "";
            switch (type)
            {
                case CheckedType.Index_A:
                    swID = "1301";
                    url = URLTool.GetBuyURL();
                    // Appends with "&" because GetBuyURL already ends in a query string, giving
                    // for example ...&source=web&swid=1301&identifer=uninstall.
                    url = url + "&swid=" + swID;
                    url += "&identifer=uninstall";
                    EventManager.OnChangeQuestionImage("IMG_Question_Exclusive", ButtonType.Buy, url);
                    break;
                case CheckedType.Index_B:
                    swID = "1301";
                    url = URLTool.GetBuyURL();
                    url = url + "&swid=" + swID;
                    url += "&identifer=uninstall";
                    EventManager.OnChangeQuestionImage("IMG_Question_Exclusive", ButtonType.Buy, url);
                    break;
            }
        }
    }
}
