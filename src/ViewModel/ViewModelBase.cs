/*
 * Adds instance helpers that forward resource keys to LanguageTool, so derived view models can get
 * localized strings, brushes and images without calling LanguageTool directly.
 */
using System.Windows.Media;
using Uninstall.Model;
using Uninstall.Utilites;

namespace Uninstall.ViewModel
{
    public class ViewModelBase : ModelBase
    {
        public string GetResourceString(string key)
        {
            return LanguageTool.GetResourceString(key);
        }

        public Brush GetResourceBrush(string key)
        {
            return LanguageTool.GetResourceBrush(key);
        }

        public ImageSource GetResourceImage(string key)
        {
            return LanguageTool.GetResourceImage(key);
        }
    }
}
