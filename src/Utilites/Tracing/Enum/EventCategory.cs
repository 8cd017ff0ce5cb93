/*
 * Each member's name is sent as the category text of traced events.
 */
namespace Uninstall.Utilites.Tracing.Enum
{
    public enum EventCategory
    {
        Uninstall_Recommend,
        Uninstall_Survey,
        Uninstall_SW
    }
}
