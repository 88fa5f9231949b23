namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.WorkProcess
{
    using System.ComponentModel;

    partial class WorkProcessControl
    {
        private IContainer components = null;

        #region Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WorkProcessControl
            // 
            this.Name = "WorkProcessControl";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
