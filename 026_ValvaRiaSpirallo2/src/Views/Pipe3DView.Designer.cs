namespace ValvaRia.Spirallo2.Views
{
    partial class Pipe3DView
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel UxPipe3DViewPanel;
        private System.Windows.Forms.Label Ux3DStatusLabel;
        private System.Windows.Forms.Panel UxLoadingPanel;
        private System.Windows.Forms.TableLayoutPanel UxLoadingCenterTable;
        private System.Windows.Forms.FlowLayoutPanel UxLoadingFlowPanel;
        private DevExpress.XtraEditors.LabelControl UxLoadingLabel;
        private DevExpress.XtraEditors.MarqueeProgressBarControl UxLoadingProgressBar;

        private void InitializeComponent()
        {
            this.UxPipe3DViewPanel = new System.Windows.Forms.Panel();
            this.Ux3DStatusLabel = new System.Windows.Forms.Label();
            this.UxLoadingPanel = new System.Windows.Forms.Panel();
            this.UxLoadingCenterTable = new System.Windows.Forms.TableLayoutPanel();
            this.UxLoadingFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.UxLoadingLabel = new DevExpress.XtraEditors.LabelControl();
            this.UxLoadingProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.UxPipe3DViewPanel.SuspendLayout();
            this.UxLoadingPanel.SuspendLayout();
            this.UxLoadingCenterTable.SuspendLayout();
            this.UxLoadingFlowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UxLoadingProgressBar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // UxPipe3DViewPanel
            // 
            this.UxPipe3DViewPanel.Controls.Add(this.Ux3DStatusLabel);
            this.UxPipe3DViewPanel.Controls.Add(this.UxLoadingPanel);
            this.UxPipe3DViewPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxPipe3DViewPanel.Location = new System.Drawing.Point(0, 0);
            this.UxPipe3DViewPanel.Name = "UxPipe3DViewPanel";
            this.UxPipe3DViewPanel.AccessibleName = "Pipe3DViewPanel";
            this.UxPipe3DViewPanel.Size = new System.Drawing.Size(800, 600);
            this.UxPipe3DViewPanel.TabIndex = 0;
            // 
            // UxLoadingPanel
            // 
            this.UxLoadingPanel.Controls.Add(this.UxLoadingCenterTable);
            this.UxLoadingPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxLoadingPanel.Name = "UxLoadingPanel";
            this.UxLoadingPanel.TabIndex = 3;
            this.UxLoadingPanel.TabStop = false;
            this.UxLoadingPanel.Visible = true;
            // 
            // UxLoadingCenterTable
            // 
            this.UxLoadingCenterTable.ColumnCount = 1;
            this.UxLoadingCenterTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.UxLoadingCenterTable.Controls.Add(this.UxLoadingFlowPanel, 0, 0);
            this.UxLoadingCenterTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UxLoadingCenterTable.Name = "UxLoadingCenterTable";
            this.UxLoadingCenterTable.RowCount = 1;
            this.UxLoadingCenterTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.UxLoadingCenterTable.TabIndex = 0;
            // 
            // UxLoadingFlowPanel
            // 
            this.UxLoadingFlowPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.UxLoadingFlowPanel.AutoSize = true;
            this.UxLoadingFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.UxLoadingFlowPanel.Controls.Add(this.UxLoadingLabel);
            this.UxLoadingFlowPanel.Controls.Add(this.UxLoadingProgressBar);
            this.UxLoadingFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.UxLoadingFlowPanel.Name = "UxLoadingFlowPanel";
            this.UxLoadingFlowPanel.Size = new System.Drawing.Size(300, 41);
            this.UxLoadingFlowPanel.TabIndex = 0;
            this.UxLoadingFlowPanel.WrapContents = false;
            // 
            // UxLoadingLabel
            // 
            this.UxLoadingLabel.Appearance.Options.UseTextOptions = true;
            this.UxLoadingLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.UxLoadingLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.UxLoadingLabel.Location = new System.Drawing.Point(0, 0);
            this.UxLoadingLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.UxLoadingLabel.Name = "UxLoadingLabel";
            this.UxLoadingLabel.Size = new System.Drawing.Size(300, 13);
            this.UxLoadingLabel.TabIndex = 0;
            this.UxLoadingLabel.Text = "Loading...";
            // 
            // UxLoadingProgressBar
            // 
            this.UxLoadingProgressBar.EditValue = 0;
            this.UxLoadingProgressBar.Location = new System.Drawing.Point(0, 21);
            this.UxLoadingProgressBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.UxLoadingProgressBar.Name = "UxLoadingProgressBar";
            this.UxLoadingProgressBar.Size = new System.Drawing.Size(300, 20);
            this.UxLoadingProgressBar.TabIndex = 1;
            // 
            // Ux3DStatusLabel
            // 
            this.Ux3DStatusLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Ux3DStatusLabel.AutoSize = false;
            this.Ux3DStatusLabel.BackColor = System.Drawing.Color.FromArgb(45, 45, 48);
            this.Ux3DStatusLabel.ForeColor = System.Drawing.Color.FromArgb(200, 200, 200);
            this.Ux3DStatusLabel.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Ux3DStatusLabel.Location = new System.Drawing.Point(150, 250);
            this.Ux3DStatusLabel.Name = "Ux3DStatusLabel";
            this.Ux3DStatusLabel.AccessibleName = "3DStatus";
            this.Ux3DStatusLabel.Size = new System.Drawing.Size(500, 100);
            this.Ux3DStatusLabel.TabIndex = 1;
            this.Ux3DStatusLabel.Text = "No measurement data loaded. Perform a measurement to see the 3D pipe view.";
            this.Ux3DStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Ux3DStatusLabel.Visible = false;
            // 
            // Pipe3DView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UxPipe3DViewPanel);
            this.Name = "UxPipe3DView";
            this.AccessibleName = "Pipe3DView";
            this.Size = new System.Drawing.Size(800, 600);
            this.UxPipe3DViewPanel.ResumeLayout(false);
            this.UxLoadingFlowPanel.ResumeLayout(false);
            this.UxLoadingCenterTable.ResumeLayout(false);
            this.UxLoadingCenterTable.PerformLayout();
            this.UxLoadingPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UxLoadingProgressBar.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
