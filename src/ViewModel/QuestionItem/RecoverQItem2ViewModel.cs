/*
 * Selections are only recorded by the base class, with no image change.
 */
namespace Uninstall.ViewModel.QuestionItem
{
    public class RecoverQItem2ViewModel : QuestionItemViewModelBase
    {
        public override void OnReasonChanged(CheckedType type)
        {

        }
    }
}
