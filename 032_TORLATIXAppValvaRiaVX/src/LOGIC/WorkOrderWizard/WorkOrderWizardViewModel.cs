namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    /// <summary>
    /// What the work order wizard shows.
    /// </summary>
    public class WorkOrderWizardViewModel
    {
    }
}
