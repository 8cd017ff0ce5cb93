namespace Uninstall.Utilites.Tracing.Enum
{
    /// <summary>
    /// The member name is sent as the event's name.
    /// </summary>
    public enum EventAction
    {
        UR_Click,
        UR_Click_Product,
        US_Show_Click,
        US_Launch_App,
        US_Uninstall_Finished,
        US_Next,
        US_Start_Uninstall,
        US_Back,
        US_Click_View_Guide,
        US_Click_Buy_Now,
        US_Click_Update_Now,
        US_Submit,
        US_Close
    }
}
