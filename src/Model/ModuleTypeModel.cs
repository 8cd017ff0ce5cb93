using Uninstall.Utilites;

namespace Uninstall.Model
{
    /// <summary>
    /// One entry of the module list: the module and its display text.
    /// </summary>
    public class ModuleTypeModel : ModelBase
    {
        public ModuleType ModuleType { get; set; }
        public string Name { get; set; }

        public ModuleTypeModel(string nameKey, ModuleType type)
        {
            ModuleType = type;
            Name = LanguageTool.GetResourceString(nameKey);
        }
    }
}
