/*
 * Answer view model for the extraction question; changing the reason does nothing.
 */
namespace Uninstall.ViewModel.QuestionItem
{
    public class ExtractQItem1ViewModel : QuestionItemViewModelBase
    {
        public override void OnReasonChanged(CheckedType type)
        {

        }
    }
}
