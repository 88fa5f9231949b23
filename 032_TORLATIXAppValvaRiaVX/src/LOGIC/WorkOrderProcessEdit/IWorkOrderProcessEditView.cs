/*
 * View contract that shows a work order process model or a message.
 */
namespace TORLATIX.App.ValvaRia.VX.LOGIC.WorkOrderProcessEdit
{
    public interface IWorkOrderProcessEditView
    {
        void Show(WorkOrderProcessEditViewModel model);
        void ShowMessageToUser(string message);
    }
}
