using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValvaRia.Spirallo2.Views {
    partial class ReportTabView {
        private IContainer components;
        private DevExpress.Utils.MVVM.MVVMContext reportMvvmContext;
        private PanelControl rightPanel;
        private SimpleButton zoomPlusBtn;
        private SimpleButton zoomMinusBtn;
        private GroupControl settingsGroup;
        private GroupControl grpSettings;
        private GroupControl grpImages;
        private GroupControl grpDiameter;
        private GroupControl grpFormat;
        private GroupControl grpUnit;
        private GroupControl grpActions;
        private LabelControl offsetLabel;
        private SpinEdit offsetSpin;
        private LabelControl ovalityLimitLabel;
        private SpinEdit ovalityLimitSpin;
        private CheckEdit showImgOvalityChk;
        private CheckEdit showImgDiameterChk;
        private CheckEdit showImgCapacityChk;
        private RadioGroup diamRefRadio;
        private RadioGroup pageA4Radio;
        private RadioGroup unitMmRadio;
        private SimpleButton generateBtn;
        private SimpleButton cancelGenerationBtn;
        private SimpleButton printBtn;
        private SimpleButton exportBtn;
        private DevExpress.XtraPrinting.Preview.DocumentViewer documentPreview;
        private PanelControl busyPanel;
        private LabelControl busyLabel;
        private System.Windows.Forms.TableLayoutPanel busyCenterTable;
        private System.Windows.Forms.FlowLayoutPanel busyFlowPanel;
        private MarqueeProgressBarControl busyProgressBar;

        protected override void Dispose(bool disposing) {
            if (disposing) {
                reportMvvmContext.GetViewModel<ValvaRia.Spirallo2.ViewModels.ReportTabViewModel>()?.Dispose();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
            reportMvvmContext = new DevExpress.Utils.MVVM.MVVMContext(components);
            rightPanel = new DevExpress.XtraEditors.PanelControl();
            zoomPlusBtn = new DevExpress.XtraEditors.SimpleButton();
            zoomMinusBtn = new DevExpress.XtraEditors.SimpleButton();
            busyPanel = new DevExpress.XtraEditors.PanelControl();
            busyCenterTable = new System.Windows.Forms.TableLayoutPanel();
            busyFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
            busyLabel = new DevExpress.XtraEditors.LabelControl();
            busyProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            cancelGenerationBtn = new DevExpress.XtraEditors.SimpleButton();
            documentPreview = new DevExpress.XtraPrinting.Preview.DocumentViewer();
            settingsGroup = new DevExpress.XtraEditors.GroupControl();
            grpSettings = new DevExpress.XtraEditors.GroupControl();
            offsetLabel = new DevExpress.XtraEditors.LabelControl();
            offsetSpin = new DevExpress.XtraEditors.SpinEdit();
            ovalityLimitLabel = new DevExpress.XtraEditors.LabelControl();
            ovalityLimitSpin = new DevExpress.XtraEditors.SpinEdit();
            grpImages = new DevExpress.XtraEditors.GroupControl();
            showImgOvalityChk = new DevExpress.XtraEditors.CheckEdit();
            showImgDiameterChk = new DevExpress.XtraEditors.CheckEdit();
            showImgCapacityChk = new DevExpress.XtraEditors.CheckEdit();
            grpDiameter = new DevExpress.XtraEditors.GroupControl();
            diamRefRadio = new DevExpress.XtraEditors.RadioGroup();
            grpFormat = new DevExpress.XtraEditors.GroupControl();
            pageA4Radio = new DevExpress.XtraEditors.RadioGroup();
            grpUnit = new DevExpress.XtraEditors.GroupControl();
            unitMmRadio = new DevExpress.XtraEditors.RadioGroup();
            grpActions = new DevExpress.XtraEditors.GroupControl();
            generateBtn = new DevExpress.XtraEditors.SimpleButton();
            printBtn = new DevExpress.XtraEditors.SimpleButton();
            exportBtn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)reportMvvmContext).BeginInit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).BeginInit();
            rightPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)busyPanel).BeginInit();
            busyPanel.SuspendLayout();
            busyCenterTable.SuspendLayout();
            busyFlowPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)busyProgressBar.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)settingsGroup).BeginInit();
            settingsGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grpSettings).BeginInit();
            grpSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)offsetSpin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)ovalityLimitSpin.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpImages).BeginInit();
            grpImages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)showImgOvalityChk.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showImgDiameterChk.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)showImgCapacityChk.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpDiameter).BeginInit();
            grpDiameter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)diamRefRadio.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpFormat).BeginInit();
            grpFormat.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pageA4Radio.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpUnit).BeginInit();
            grpUnit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)unitMmRadio.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)grpActions).BeginInit();
            grpActions.SuspendLayout();
            SuspendLayout();
            // 
            // reportMvvmContext
            // 
            reportMvvmContext.ContainerControl = this;
            reportMvvmContext.ViewModelType = typeof(ValvaRia.Spirallo2.ViewModels.ReportTabViewModel);
            // 
            // rightPanel
            // 
            rightPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            rightPanel.Controls.Add(zoomPlusBtn);
            rightPanel.Controls.Add(zoomMinusBtn);
            rightPanel.Controls.Add(busyPanel);
            rightPanel.Controls.Add(documentPreview);
            rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            rightPanel.Location = new System.Drawing.Point(0, 152);
            rightPanel.Name = "rightPanel";
            rightPanel.Size = new System.Drawing.Size(1347, 351);
            rightPanel.TabIndex = 1;
            // 
            // zoomPlusBtn
            // 
            zoomPlusBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            zoomPlusBtn.Location = new System.Drawing.Point(1279, 320);
            zoomPlusBtn.Name = "zoomPlusBtn";
            zoomPlusBtn.Size = new System.Drawing.Size(30, 23);
            zoomPlusBtn.TabIndex = 3;
            zoomPlusBtn.Text = "+";
            // 
            // zoomMinusBtn
            // 
            zoomMinusBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            zoomMinusBtn.Location = new System.Drawing.Point(1311, 320);
            zoomMinusBtn.Name = "zoomMinusBtn";
            zoomMinusBtn.Size = new System.Drawing.Size(30, 23);
            zoomMinusBtn.TabIndex = 4;
            zoomMinusBtn.Text = "-";
            // 
            // busyPanel
            // 
            busyPanel.Controls.Add(busyCenterTable);
            busyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            busyPanel.Location = new System.Drawing.Point(0, 0);
            busyPanel.Name = "busyPanel";
            busyPanel.Size = new System.Drawing.Size(1347, 351);
            busyPanel.TabIndex = 1;
            // 
            // busyCenterTable
            // 
            busyCenterTable.ColumnCount = 1;
            busyCenterTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            busyCenterTable.Controls.Add(busyFlowPanel, 0, 0);
            busyCenterTable.Dock = System.Windows.Forms.DockStyle.Fill;
            busyCenterTable.Location = new System.Drawing.Point(2, 2);
            busyCenterTable.Name = "busyCenterTable";
            busyCenterTable.RowCount = 1;
            busyCenterTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            busyCenterTable.Size = new System.Drawing.Size(1343, 347);
            busyCenterTable.TabIndex = 0;
            // 
            // busyFlowPanel
            // 
            busyFlowPanel.Anchor = System.Windows.Forms.AnchorStyles.None;
            busyFlowPanel.AutoSize = true;
            busyFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            busyFlowPanel.Controls.Add(busyLabel);
            busyFlowPanel.Controls.Add(busyProgressBar);
            busyFlowPanel.Controls.Add(cancelGenerationBtn);
            busyFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            busyFlowPanel.Location = new System.Drawing.Point(521, 136);
            busyFlowPanel.Name = "busyFlowPanel";
            busyFlowPanel.Size = new System.Drawing.Size(300, 75);
            busyFlowPanel.TabIndex = 0;
            busyFlowPanel.WrapContents = false;
            // 
            // busyLabel
            // 
            busyLabel.Appearance.Options.UseTextOptions = true;
            busyLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            busyLabel.Location = new System.Drawing.Point(0, 0);
            busyLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            busyLabel.Name = "busyLabel";
            busyLabel.Size = new System.Drawing.Size(98, 13);
            busyLabel.TabIndex = 0;
            busyLabel.Text = "Generating report...";
            // 
            // busyProgressBar
            // 
            busyProgressBar.EditValue = 0;
            busyProgressBar.Location = new System.Drawing.Point(0, 21);
            busyProgressBar.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            busyProgressBar.Name = "busyProgressBar";
            busyProgressBar.Size = new System.Drawing.Size(300, 20);
            busyProgressBar.TabIndex = 1;
            // 
            // cancelGenerationBtn
            // 
            cancelGenerationBtn.Location = new System.Drawing.Point(110, 49);
            cancelGenerationBtn.Margin = new System.Windows.Forms.Padding(110, 0, 110, 0);
            cancelGenerationBtn.Name = "cancelGenerationBtn";
            cancelGenerationBtn.Size = new System.Drawing.Size(80, 26);
            cancelGenerationBtn.TabIndex = 2;
            cancelGenerationBtn.Text = "Cancel";
            // 
            // documentPreview
            // 
            documentPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            documentPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            documentPreview.IsMetric = true;
            documentPreview.Location = new System.Drawing.Point(0, 0);
            documentPreview.Name = "documentPreview";
            documentPreview.Size = new System.Drawing.Size(1347, 351);
            documentPreview.TabIndex = 0;
            // 
            // settingsGroup
            // 
            settingsGroup.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            settingsGroup.Controls.Add(grpSettings);
            settingsGroup.Controls.Add(grpImages);
            settingsGroup.Controls.Add(grpDiameter);
            settingsGroup.Controls.Add(grpFormat);
            settingsGroup.Controls.Add(grpUnit);
            settingsGroup.Controls.Add(grpActions);
            settingsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            settingsGroup.Location = new System.Drawing.Point(0, 0);
            settingsGroup.Name = "settingsGroup";
            settingsGroup.Size = new System.Drawing.Size(1347, 125);
            settingsGroup.TabIndex = 0;
            // 
            // grpSettings
            // 
            grpSettings.Controls.Add(offsetLabel);
            grpSettings.Controls.Add(offsetSpin);
            grpSettings.Controls.Add(ovalityLimitLabel);
            grpSettings.Controls.Add(ovalityLimitSpin);
            grpSettings.Location = new System.Drawing.Point(5, 5);
            grpSettings.Name = "grpSettings";
            grpSettings.Size = new System.Drawing.Size(175, 100);
            grpSettings.TabIndex = 0;
            grpSettings.Text = "Settings";
            // 
            // offsetLabel
            // 
            offsetLabel.Location = new System.Drawing.Point(8, 35);
            offsetLabel.Name = "offsetLabel";
            offsetLabel.Size = new System.Drawing.Size(107, 13);
            offsetLabel.TabIndex = 0;
            offsetLabel.Text = "Vert. Axis Offset (%):";
            // 
            // offsetSpin
            // 
            offsetSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            offsetSpin.Location = new System.Drawing.Point(126, 31);
            offsetSpin.Name = "offsetSpin";
            offsetSpin.Properties.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            offsetSpin.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            offsetSpin.Size = new System.Drawing.Size(43, 28);
            offsetSpin.TabIndex = 1;
            // 
            // ovalityLimitLabel
            // 
            ovalityLimitLabel.Location = new System.Drawing.Point(8, 63);
            ovalityLimitLabel.Name = "ovalityLimitLabel";
            ovalityLimitLabel.Size = new System.Drawing.Size(84, 13);
            ovalityLimitLabel.TabIndex = 2;
            ovalityLimitLabel.Text = "Ovality Limit (%):";
            // 
            // ovalityLimitSpin
            // 
            ovalityLimitSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            ovalityLimitSpin.Location = new System.Drawing.Point(126, 58);
            ovalityLimitSpin.Name = "ovalityLimitSpin";
            ovalityLimitSpin.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            ovalityLimitSpin.Size = new System.Drawing.Size(43, 28);
            ovalityLimitSpin.TabIndex = 3;
            // 
            // grpImages
            // 
            grpImages.Controls.Add(showImgOvalityChk);
            grpImages.Controls.Add(showImgDiameterChk);
            grpImages.Controls.Add(showImgCapacityChk);
            grpImages.Location = new System.Drawing.Point(185, 5);
            grpImages.Name = "grpImages";
            grpImages.Size = new System.Drawing.Size(130, 100);
            grpImages.TabIndex = 1;
            grpImages.Text = "Images";
            // 
            // showImgOvalityChk
            // 
            showImgOvalityChk.Location = new System.Drawing.Point(8, 32);
            showImgOvalityChk.Name = "showImgOvalityChk";
            showImgOvalityChk.Properties.Caption = "Ovality image";
            showImgOvalityChk.Size = new System.Drawing.Size(115, 22);
            showImgOvalityChk.TabIndex = 0;
            // 
            // showImgDiameterChk
            // 
            showImgDiameterChk.Location = new System.Drawing.Point(8, 53);
            showImgDiameterChk.Name = "showImgDiameterChk";
            showImgDiameterChk.Properties.Caption = "Diameter image";
            showImgDiameterChk.Size = new System.Drawing.Size(115, 22);
            showImgDiameterChk.TabIndex = 1;
            // 
            // showImgCapacityChk
            // 
            showImgCapacityChk.Location = new System.Drawing.Point(8, 74);
            showImgCapacityChk.Name = "showImgCapacityChk";
            showImgCapacityChk.Properties.Caption = "Capacity image";
            showImgCapacityChk.Size = new System.Drawing.Size(115, 22);
            showImgCapacityChk.TabIndex = 2;
            // 
            // grpDiameter
            // 
            grpDiameter.Controls.Add(diamRefRadio);
            grpDiameter.Location = new System.Drawing.Point(320, 5);
            grpDiameter.Name = "grpDiameter";
            grpDiameter.Size = new System.Drawing.Size(100, 100);
            grpDiameter.TabIndex = 2;
            grpDiameter.Text = "Diameter";
            // 
            // diamRefRadio
            // 
            diamRefRadio.Location = new System.Drawing.Point(6, 32);
            diamRefRadio.Name = "diamRefRadio";
            diamRefRadio.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            diamRefRadio.Properties.Appearance.Options.UseBackColor = true;
            diamRefRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            diamRefRadio.Properties.Columns = 1;
            diamRefRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "Median"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Mean")});
            diamRefRadio.Properties.ItemsLayout = DevExpress.XtraEditors.RadioGroupItemsLayout.Column;
            diamRefRadio.Size = new System.Drawing.Size(88, 62);
            diamRefRadio.TabIndex = 0;
            // 
            // grpFormat
            // 
            grpFormat.Controls.Add(pageA4Radio);
            grpFormat.Location = new System.Drawing.Point(425, 5);
            grpFormat.Name = "grpFormat";
            grpFormat.Size = new System.Drawing.Size(105, 100);
            grpFormat.TabIndex = 3;
            grpFormat.Text = "Format";
            // 
            // pageA4Radio
            // 
            pageA4Radio.Location = new System.Drawing.Point(6, 32);
            pageA4Radio.Name = "pageA4Radio";
            pageA4Radio.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            pageA4Radio.Properties.Appearance.Options.UseBackColor = true;
            pageA4Radio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            pageA4Radio.Properties.Columns = 1;
            pageA4Radio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "A4"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "Letter")});
            pageA4Radio.Size = new System.Drawing.Size(93, 62);
            pageA4Radio.TabIndex = 0;
            // 
            // grpUnit
            // 
            grpUnit.Controls.Add(unitMmRadio);
            grpUnit.Location = new System.Drawing.Point(535, 5);
            grpUnit.Name = "grpUnit";
            grpUnit.Size = new System.Drawing.Size(84, 100);
            grpUnit.TabIndex = 4;
            grpUnit.Text = "Unit";
            // 
            // unitMmRadio
            // 
            unitMmRadio.Location = new System.Drawing.Point(5, 32);
            unitMmRadio.Name = "unitMmRadio";
            unitMmRadio.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            unitMmRadio.Properties.Appearance.Options.UseBackColor = true;
            unitMmRadio.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            unitMmRadio.Properties.Columns = 1;
            unitMmRadio.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(true, "m"),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(false, "feet")});
            unitMmRadio.Size = new System.Drawing.Size(74, 62);
            unitMmRadio.TabIndex = 0;
            // 
            // grpActions
            // 
            grpActions.Controls.Add(generateBtn);
            grpActions.Controls.Add(cancelGenerationBtn);
            grpActions.Controls.Add(printBtn);
            grpActions.Controls.Add(exportBtn);
            grpActions.Location = new System.Drawing.Point(624, 5);
            grpActions.Name = "grpActions";
            grpActions.Size = new System.Drawing.Size(240, 100);
            grpActions.TabIndex = 5;
            grpActions.Text = "Actions";
            // 
            // generateBtn
            // 
            generateBtn.Location = new System.Drawing.Point(6, 30);
            generateBtn.Name = "generateBtn";
            generateBtn.Size = new System.Drawing.Size(228, 26);
            generateBtn.TabIndex = 0;
            generateBtn.Text = "Generate Report";
            // 
            // cancelGenerationBtn
            // 
            cancelGenerationBtn.Location = new System.Drawing.Point(6, 30);
            cancelGenerationBtn.Name = "cancelGenerationBtn";
            cancelGenerationBtn.Size = new System.Drawing.Size(228, 26);
            cancelGenerationBtn.TabIndex = 1;
            cancelGenerationBtn.Text = "Cancel";
            cancelGenerationBtn.Visible = false;
            // 
            // printBtn
            // 
            printBtn.Location = new System.Drawing.Point(6, 62);
            printBtn.Name = "printBtn";
            printBtn.Size = new System.Drawing.Size(88, 26);
            printBtn.TabIndex = 2;
            printBtn.Text = "Print";
            // 
            // exportBtn
            // 
            exportBtn.Location = new System.Drawing.Point(100, 62);
            exportBtn.Name = "exportBtn";
            exportBtn.Size = new System.Drawing.Size(128, 26);
            exportBtn.TabIndex = 3;
            exportBtn.Text = "Export to Excel";
            // 
            // ReportTabView
            // 
            Controls.Add(rightPanel);
            Controls.Add(settingsGroup);
            Name = "ReportTabView";
            Size = new System.Drawing.Size(1347, 503);
            ((System.ComponentModel.ISupportInitialize)reportMvvmContext).EndInit();
            ((System.ComponentModel.ISupportInitialize)rightPanel).EndInit();
            rightPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)busyPanel).EndInit();
            busyPanel.ResumeLayout(false);
            busyCenterTable.ResumeLayout(false);
            busyCenterTable.PerformLayout();
            busyFlowPanel.ResumeLayout(false);
            busyFlowPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)busyProgressBar.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)settingsGroup).EndInit();
            settingsGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)grpSettings).EndInit();
            grpSettings.ResumeLayout(false);
            grpSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)offsetSpin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)ovalityLimitSpin.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpImages).EndInit();
            grpImages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)showImgOvalityChk.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showImgDiameterChk.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)showImgCapacityChk.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpDiameter).EndInit();
            grpDiameter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)diamRefRadio.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpFormat).EndInit();
            grpFormat.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)pageA4Radio.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpUnit).EndInit();
            grpUnit.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)unitMmRadio.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)grpActions).EndInit();
            grpActions.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
