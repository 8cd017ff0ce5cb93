namespace Uninstall.Model
{
    /// <summary>
    /// The modules in display order. The value plus one is the module number that is submitted
    /// and traced, so the order must not change.
    /// </summary>
    public enum ModuleType
    {
        Full_Toolkit,
        Screen_Unlocker,
        FRP_Bypass,
        Data_Recovery,
        System_Fix,
        Data_Extractor,
        System_Reinstall,
        Data_Manager,
        System_Cleaner
    }
}
