/*
 * Three answer view models map the chosen reason to a picture, a button and a link key by calling
 * EventManager.OnChangeQuestionImage. QuestionItem1ViewModel handles reasons A to C, sending the
 * guide, update or feedback picture. QuestionItem2ViewModel and QuestionItem3ViewModel use one
 * shared mapping for reasons A to E. Reasons outside a class's cases send nothing.
 */
using Uninstall.Utilites;

namespace Uninstall.ViewModel.QuestionItem
{
    public class QuestionItem1ViewModel : QuestionItemViewModelBase
    {
        /// <summary>
        /// The arguments follow the (image key, button type, url) order of the main page's handler.
        /// Guide and Update pass resource keys, and None passes an empty link.
        /// </summary>
        public override void OnReasonChanged(CheckedType type)
        {
            switch (type)
            {
                case CheckedType.Index_A:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_URL");

                    break;
                case CheckedType.Index_B:
                    EventManager.OnChangeQuestionImage("IMG_Question_Update", ButtonType.Update, "Uninstalling_Update_URL");

                    break;
                case CheckedType.Index_C:
                    EventManager.OnChangeQuestionImage("IMG_Question_Feedback", ButtonType.None, "");

                    break;
                // For any other reason no call is made, so the current picture and button stay as
                // they were.
                default:
                    break;
            }
        }

    }

    public class QuestionItem2ViewModel:QuestionItemViewModelBase
    {
        /// <summary>
        /// A and B give the same guide link, C gives a separate connect guide link, D gives the
        /// feedback picture with no button, and E gives the update link.
        /// </summary>
        public override void OnReasonChanged(CheckedType type)
        {
            switch (type)
            {
                case CheckedType.Index_A:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_URL");

                    break;
                case CheckedType.Index_B:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_URL");

                    break;
                case CheckedType.Index_C:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_Connect_URL");

                    break;
                case CheckedType.Index_D:
                    EventManager.OnChangeQuestionImage("IMG_Question_Feedback", ButtonType.None, "");

                    break;
                case CheckedType.Index_E:
                    EventManager.OnChangeQuestionImage("IMG_Question_Update", ButtonType.Update, "Uninstalling_Update_URL");

                    break;
                default:
                    break;
            }
        }
    }

    public class QuestionItem3ViewModel : QuestionItemViewModelBase
    {
        /// <summary>
        /// Same mapping as QuestionItem2ViewModel, case for case.
        /// </summary>
        public override void OnReasonChanged(CheckedType type)
        {
            switch (type)
            {
                case CheckedType.Index_A:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_URL");

                    break;
                case CheckedType.Index_B:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_URL");

                    break;
                case CheckedType.Index_C:
                    EventManager.OnChangeQuestionImage("IMG_Question_Guide", ButtonType.Guide, "Uninstalling_Guide_Connect_URL");

                    break;
                case CheckedType.Index_D:
                    EventManager.OnChangeQuestionImage("IMG_Question_Feedback", ButtonType.None, "");

                    break;
                case CheckedType.Index_E:
                    EventManager.OnChangeQuestionImage("IMG_Question_Update", ButtonType.Update, "Uninstalling_Update_URL");

                    break;
                default:
                    break;
            }
        }
    }
}
