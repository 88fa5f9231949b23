namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkGroup
{
    using System.ComponentModel;

    partial class WorkGroupControl
    {
        private IContainer components = null;

        #region Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorkGroupControl
            // 
            this.Name = "WorkGroupControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
