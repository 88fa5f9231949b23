/*
 * Ties the list-and-edit base control to JobPosCostRowModel rows and runs the designer setup.
 */
namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation
{
    public partial class JobPosCostDesignerControl : ListEditBaseControl<JobPosCostRowModel>
    {
        public JobPosCostDesignerControl()
        {
            InitializeComponent();
        }
    }
}
