/*
 * Ties the list-and-edit base control to WorkGroupRowModel rows and runs the designer setup.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkGroup
{
    public partial class WorkGroupObjectEditDesignerControl : ListEditBaseControl<WorkGroupRowModel>
    {
        public WorkGroupObjectEditDesignerControl()
        {
            InitializeComponent();
        }
    }
}
