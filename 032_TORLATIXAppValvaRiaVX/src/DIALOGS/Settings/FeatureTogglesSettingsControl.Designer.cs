namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Settings
{
    partial class FeatureTogglesSettingsControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox cbxAllowFolderSelectingInImport;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cbxAllowFolderSelectingInImport = new System.Windows.Forms.CheckBox();
            SuspendLayout();
            cbxAllowFolderSelectingInImport.AutoSize = true;
            cbxAllowFolderSelectingInImport.Location = new System.Drawing.Point(8, 10);
            cbxAllowFolderSelectingInImport.Name = "cbxAllowFolderSelectingInImport";
            cbxAllowFolderSelectingInImport.Size = new System.Drawing.Size(122, 17);
            cbxAllowFolderSelectingInImport.TabIndex = 0;
            cbxAllowFolderSelectingInImport.Text = "Allow folder selection during import";
            cbxAllowFolderSelectingInImport.UseVisualStyleBackColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(cbxAllowFolderSelectingInImport);
            Name = "FeatureTogglesSettingsControl";
            Size = new System.Drawing.Size(640, 60);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
