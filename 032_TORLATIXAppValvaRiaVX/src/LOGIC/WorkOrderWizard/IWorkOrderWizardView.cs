/*
 * View contract that shows the work order wizard model or a message.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderWizard
{
    public interface IWorkOrderWizardView
    {
        void Show(WorkOrderWizardViewModel model);
        void ShowMessageToUser(string message);
    }
}
