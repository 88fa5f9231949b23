namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
    /// <summary>
    /// What the work order process editor shows.
    /// </summary>
    public class WorkOrderProcessEditViewModel
    {
    }
}
