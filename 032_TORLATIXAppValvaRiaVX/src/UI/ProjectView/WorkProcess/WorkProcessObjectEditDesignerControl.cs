/*
 * Ties the list-and-edit base control to WorkProcessRowModel rows and runs the designer setup.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess
{
    public partial class WorkProcessObjectEditDesignerControl : ListEditBaseControl<WorkProcessRowModel>
    {
        public WorkProcessObjectEditDesignerControl()
        {
            InitializeComponent();
        }
    }
}
