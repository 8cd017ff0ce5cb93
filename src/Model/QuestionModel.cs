using System.Windows.Controls;
using Uninstall.Utilites;

namespace Uninstall.Model
{
    /// <summary>
    /// One question of the survey page: its 1-based Index, its title and the answer view shown
    /// under it.
    /// </summary>
    public class QuestionModel : ModelBase
    {
        public int Index { get; set; }
        public string Title { get; set; }
        public UserControl Control { get; set; }
        public string GroupName { get; set; } = "RB";

        public QuestionModel(string titleKey, int index)
        {
            Index = index;
            Title = LanguageTool.GetResourceString(titleKey);
        }
    }
}
