namespace ValvaRia.Spirallo2
{
    partial class MainView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.fluentDesignFormControl1 = new DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl();
            this.barToggleMeasurementMode = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSegmentedControl1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.barButtonUserManual = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonSettings = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonHelp = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticDeviceStatus = new DevExpress.XtraBars.BarStaticItem();
            this.fluentFormDefaultManager1 = new DevExpress.XtraBars.FluentDesignSystem.FluentFormDefaultManager(this.components);
            this.mvvmContext1 = new DevExpress.Utils.MVVM.MVVMContext(this.components);
            this.panelTopRow1 = new DevExpress.XtraEditors.PanelControl();
            this.flowPanelUtilityButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnUserManual = new DevExpress.XtraEditors.SimpleButton();
            this.btnSettings = new DevExpress.XtraEditors.SimpleButton();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.panelAppTitle = new DevExpress.XtraEditors.PanelControl();
            this.labelAppTitle = new DevExpress.XtraEditors.LabelControl();
            this.pictureBoxAppIcon = new System.Windows.Forms.PictureBox();
            this.flowPanelMeasurementMode = new System.Windows.Forms.FlowLayoutPanel();
            this.labelMeasurementModeTitle = new DevExpress.XtraEditors.LabelControl();
            this.chkLaser = new DevExpress.XtraEditors.CheckButton();
            this.chkToF = new DevExpress.XtraEditors.CheckButton();
            this.labelDeviceDot = new DevExpress.XtraEditors.LabelControl();
            this.labelDeviceConnected = new DevExpress.XtraEditors.LabelControl();
            this.panelMeasurementMode = new DevExpress.XtraEditors.PanelControl();
            this.panelUtilityButtons = new DevExpress.XtraEditors.PanelControl();
            this.panelActionButtons = new DevExpress.XtraEditors.PanelControl();
            this.splitContainerMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerLeft = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelMeasurementsList = new DevExpress.XtraEditors.PanelControl();
            this.listBoxMeasurements = new ValvaRia.Spirallo2.Controls.MeasurementListBox();
            this.panelSearch = new System.Windows.Forms.Panel();
            this.panelSearchSpacer = new System.Windows.Forms.Panel();
            this.searchMeasurements = new DevExpress.XtraEditors.SearchControl();
            this.panelAddButton = new System.Windows.Forms.Panel();
            this.btnAddNewMeasurement = new DevExpress.XtraEditors.SimpleButton();
            this.labelMeasurementsHeader = new DevExpress.XtraEditors.LabelControl();
            this.labelTotalMeasurements = new DevExpress.XtraEditors.LabelControl();
            this.panelMeasurementInfo = new DevExpress.XtraEditors.PanelControl();
            this.layoutControlInfo = new DevExpress.XtraLayout.LayoutControl();
            this.labelDuration = new DevExpress.XtraEditors.LabelControl();
            this.labelDate = new DevExpress.XtraEditors.LabelControl();
            this.labelOperator = new DevExpress.XtraEditors.LabelControl();
            this.toggleCalibration = new DevExpress.XtraEditors.ToggleSwitch();
            this.spinEditSlope = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditIntercept = new DevExpress.XtraEditors.SpinEdit();
            this.layoutControlGroupInfo = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutGroupSessionDetails = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutItemDuration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemDate = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemOperator = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemToggleCalibration = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemSlope = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemIntercept = new DevExpress.XtraLayout.LayoutControlItem();
            this.panelMeasurementInfoHeader = new DevExpress.XtraEditors.PanelControl();
            this.labelStatus = new DevExpress.XtraEditors.SimpleButton();
            this.labelStatusCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelCurrentMode = new DevExpress.XtraEditors.SimpleButton();
            this.labelCurrentModeCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelMeasurementId = new DevExpress.XtraEditors.LabelControl();
            this.labelMeasurementIdCaption = new DevExpress.XtraEditors.LabelControl();
            this.labelMeasurementInfoTitle = new DevExpress.XtraEditors.LabelControl();
            this.panelMainContent = new DevExpress.XtraEditors.PanelControl();
            this.tabControlMain = new DevExpress.XtraTab.XtraTabControl();
            this.tabPageMeasurement = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageVideo = new DevExpress.XtraTab.XtraTabPage();
            this.tabPage3DView = new DevExpress.XtraTab.XtraTabPage();
            this.tabPageReport = new DevExpress.XtraTab.XtraTabPage();
            this.panelStatusCards = new DevExpress.XtraEditors.PanelControl();
            this.flowPanelStatusCards = new System.Windows.Forms.FlowLayoutPanel();
            this.panelDeviceStatusControl = new DevExpress.XtraEditors.PanelControl();
            this.labelSlope = new DevExpress.XtraEditors.LabelControl();
            this.labelIntercept = new DevExpress.XtraEditors.LabelControl();
            this.layoutItemMeasurementId = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemCurrentMode = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutItemStatus = new DevExpress.XtraLayout.LayoutControlItem();
            this.separatorSessionDetails = new DevExpress.XtraLayout.SimpleSeparator();
            ((System.ComponentModel.ISupportInitialize)(this.fluentDesignFormControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSegmentedControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentFormDefaultManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTopRow1)).BeginInit();
            this.panelTopRow1.SuspendLayout();
            this.flowPanelUtilityButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelAppTitle)).BeginInit();
            this.panelAppTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).BeginInit();
            this.flowPanelMeasurementMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUtilityButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelActionButtons)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain.Panel1)).BeginInit();
            this.splitContainerMain.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain.Panel2)).BeginInit();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft.Panel1)).BeginInit();
            this.splitContainerLeft.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft.Panel2)).BeginInit();
            this.splitContainerLeft.Panel2.SuspendLayout();
            this.splitContainerLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementsList)).BeginInit();
            this.panelMeasurementsList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxMeasurements)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchMeasurements.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementInfo)).BeginInit();
            this.panelMeasurementInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlInfo)).BeginInit();
            this.layoutControlInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.toggleCalibration.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSlope.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditIntercept.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSessionDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOperator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemToggleCalibration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSlope)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemIntercept)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementInfoHeader)).BeginInit();
            this.panelMeasurementInfoHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMainContent)).BeginInit();
            this.panelMainContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).BeginInit();
            this.tabControlMain.SuspendLayout();
            this.tabPageMeasurement.SuspendLayout();
            this.tabPageReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelStatusCards)).BeginInit();
            this.panelStatusCards.SuspendLayout();
            this.flowPanelStatusCards.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceStatusControl)).BeginInit();
            this.panelDeviceStatusControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMeasurementId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCurrentMode)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorSessionDetails)).BeginInit();
            this.SuspendLayout();
            // 
            // fluentDesignFormControl1
            // 
            this.fluentDesignFormControl1.FluentDesignForm = this;
            this.fluentDesignFormControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barToggleMeasurementMode,
            this.barButtonUserManual,
            this.barButtonSettings,
            this.barButtonHelp,
            this.barStaticDeviceStatus});
            this.fluentDesignFormControl1.Location = new System.Drawing.Point(0, 0);
            this.fluentDesignFormControl1.Manager = this.fluentFormDefaultManager1;
            this.fluentDesignFormControl1.Name = "fluentDesignFormControl1";
            this.fluentDesignFormControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSegmentedControl1});
            this.fluentDesignFormControl1.Size = new System.Drawing.Size(1400, 31);
            this.fluentDesignFormControl1.TabIndex = 0;
            this.fluentDesignFormControl1.TabStop = false;
            // 
            // barToggleMeasurementMode
            // 
            this.barToggleMeasurementMode.Caption = "Measurement Mode";
            this.barToggleMeasurementMode.Edit = this.repositoryItemSegmentedControl1;
            this.barToggleMeasurementMode.EditValue = 0;
            this.barToggleMeasurementMode.EditWidth = 150;
            this.barToggleMeasurementMode.Id = 1;
            this.barToggleMeasurementMode.Name = "barToggleMeasurementMode";
            // 
            // repositoryItemSegmentedControl1
            // 
            this.repositoryItemSegmentedControl1.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Laser"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "ToF")});
            this.repositoryItemSegmentedControl1.Name = "repositoryItemSegmentedControl1";
            // 
            // barButtonUserManual
            // 
            this.barButtonUserManual.Caption = "User Manual";
            this.barButtonUserManual.Id = 5;
            this.barButtonUserManual.Name = "barButtonUserManual";
            // 
            // barButtonSettings
            // 
            this.barButtonSettings.Caption = "Settings";
            this.barButtonSettings.Id = 6;
            this.barButtonSettings.Name = "barButtonSettings";
            // 
            // barButtonHelp
            // 
            this.barButtonHelp.Caption = "Help";
            this.barButtonHelp.Id = 7;
            this.barButtonHelp.Name = "barButtonHelp";
            // 
            // barStaticDeviceStatus
            // 
            this.barStaticDeviceStatus.Caption = "Device Connected";
            this.barStaticDeviceStatus.Id = 8;
            this.barStaticDeviceStatus.Name = "barStaticDeviceStatus";
            // 
            // fluentFormDefaultManager1
            // 
            this.fluentFormDefaultManager1.Form = this;
            this.fluentFormDefaultManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barToggleMeasurementMode,
            this.barButtonUserManual,
            this.barButtonSettings,
            this.barButtonHelp,
            this.barStaticDeviceStatus});
            this.fluentFormDefaultManager1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSegmentedControl1});
            // 
            // mvvmContext1
            // 
            this.mvvmContext1.ContainerControl = this;
            // 
            // panelTopRow1
            // 
            this.panelTopRow1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelTopRow1.Controls.Add(this.flowPanelUtilityButtons);
            this.panelTopRow1.Controls.Add(this.panelAppTitle);
            this.panelTopRow1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTopRow1.Location = new System.Drawing.Point(0, 31);
            this.panelTopRow1.Name = "panelTopRow1";
            this.panelTopRow1.Size = new System.Drawing.Size(1400, 45);
            this.panelTopRow1.TabIndex = 10;
            // 
            // flowPanelUtilityButtons
            // 
            this.flowPanelUtilityButtons.AutoSize = true;
            this.flowPanelUtilityButtons.BackColor = System.Drawing.Color.Transparent;
            this.flowPanelUtilityButtons.Controls.Add(this.btnUserManual);
            this.flowPanelUtilityButtons.Controls.Add(this.btnSettings);
            this.flowPanelUtilityButtons.Controls.Add(this.btnHelp);
            this.flowPanelUtilityButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowPanelUtilityButtons.Location = new System.Drawing.Point(684, 0);
            this.flowPanelUtilityButtons.Name = "flowPanelUtilityButtons";
            this.flowPanelUtilityButtons.Padding = new System.Windows.Forms.Padding(10, 3, 10, 4);
            this.flowPanelUtilityButtons.Size = new System.Drawing.Size(716, 45);
            this.flowPanelUtilityButtons.TabIndex = 1;
            this.flowPanelUtilityButtons.WrapContents = false;
            // 
            // btnUserManual
            // 
            this.btnUserManual.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnUserManual.Appearance.Options.UseFont = true;
            this.btnUserManual.AutoSize = true;
            this.btnUserManual.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnUserManual.ImageOptions.SvgImage")));
            this.btnUserManual.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btnUserManual.Location = new System.Drawing.Point(361, 6);
            this.btnUserManual.MinimumSize = new System.Drawing.Size(110, 32);
            this.btnUserManual.Name = "btnUserManual";
            this.btnUserManual.Size = new System.Drawing.Size(110, 32);
            this.btnUserManual.TabIndex = 0;
            this.btnUserManual.Text = "User Manual";
            // 
            // btnSettings
            // 
            this.btnSettings.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnSettings.Appearance.Options.UseFont = true;
            this.btnSettings.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnSettings.ImageOptions.SvgImage")));
            this.btnSettings.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btnSettings.Location = new System.Drawing.Point(477, 6);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(110, 32);
            this.btnSettings.TabIndex = 1;
            this.btnSettings.Text = "Settings";
            // 
            // btnHelp
            // 
            this.btnHelp.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.btnHelp.Appearance.Options.UseFont = true;
            this.btnHelp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnHelp.ImageOptions.SvgImage")));
            this.btnHelp.ImageOptions.SvgImageSize = new System.Drawing.Size(20, 20);
            this.btnHelp.Location = new System.Drawing.Point(593, 6);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(110, 32);
            this.btnHelp.TabIndex = 2;
            this.btnHelp.Text = "Help";
            // 
            // panelAppTitle
            // 
            this.panelAppTitle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelAppTitle.Controls.Add(this.labelAppTitle);
            this.panelAppTitle.Controls.Add(this.pictureBoxAppIcon);
            this.panelAppTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAppTitle.Location = new System.Drawing.Point(0, 0);
            this.panelAppTitle.Name = "panelAppTitle";
            this.panelAppTitle.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panelAppTitle.Size = new System.Drawing.Size(300, 45);
            this.panelAppTitle.TabIndex = 0;
            // 
            // labelAppTitle
            // 
            this.labelAppTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 16F, System.Drawing.FontStyle.Bold);
            this.labelAppTitle.Appearance.Options.UseFont = true;
            this.labelAppTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelAppTitle.Location = new System.Drawing.Point(45, 5);
            this.labelAppTitle.Name = "labelAppTitle";
            this.labelAppTitle.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.labelAppTitle.Size = new System.Drawing.Size(200, 30);
            this.labelAppTitle.TabIndex = 1;
            this.labelAppTitle.Text = "ValvaRia Spiral Laser";
            // 
            // pictureBoxAppIcon
            // 
            this.pictureBoxAppIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxAppIcon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxAppIcon.Image")));
            this.pictureBoxAppIcon.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxAppIcon.InitialImage")));
            this.pictureBoxAppIcon.Location = new System.Drawing.Point(10, 5);
            this.pictureBoxAppIcon.Name = "pictureBoxAppIcon";
            this.pictureBoxAppIcon.Size = new System.Drawing.Size(35, 35);
            this.pictureBoxAppIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxAppIcon.TabIndex = 0;
            this.pictureBoxAppIcon.TabStop = false;
            // 
            // flowPanelMeasurementMode
            // 
            this.flowPanelMeasurementMode.AutoSize = true;
            this.flowPanelMeasurementMode.BackColor = System.Drawing.Color.Transparent;
            this.flowPanelMeasurementMode.Controls.Add(this.labelMeasurementModeTitle);
            this.flowPanelMeasurementMode.Controls.Add(this.chkLaser);
            this.flowPanelMeasurementMode.Controls.Add(this.chkToF);
            this.flowPanelMeasurementMode.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowPanelMeasurementMode.Location = new System.Drawing.Point(0, 33);
            this.flowPanelMeasurementMode.Name = "flowPanelMeasurementMode";
            this.flowPanelMeasurementMode.Padding = new System.Windows.Forms.Padding(8, 4, 8, 4);
            this.flowPanelMeasurementMode.Size = new System.Drawing.Size(275, 38);
            this.flowPanelMeasurementMode.TabIndex = 0;
            this.flowPanelMeasurementMode.WrapContents = false;
            // 
            // labelMeasurementModeTitle
            // 
            this.labelMeasurementModeTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelMeasurementModeTitle.Appearance.Options.UseFont = true;
            this.labelMeasurementModeTitle.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelMeasurementModeTitle.Location = new System.Drawing.Point(11, 8);
            this.labelMeasurementModeTitle.Margin = new System.Windows.Forms.Padding(3, 4, 6, 3);
            this.labelMeasurementModeTitle.Name = "labelMeasurementModeTitle";
            this.labelMeasurementModeTitle.Size = new System.Drawing.Size(38, 20);
            this.labelMeasurementModeTitle.TabIndex = 0;
            this.labelMeasurementModeTitle.Text = "Type:";
            // 
            // chkLaser
            // 
            this.chkLaser.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkLaser.Appearance.Options.UseFont = true;
            this.chkLaser.Checked = true;
            this.chkLaser.GroupIndex = 1;
            this.chkLaser.Location = new System.Drawing.Point(55, 6);
            this.chkLaser.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.chkLaser.Name = "chkLaser";
            this.chkLaser.Size = new System.Drawing.Size(70, 26);
            this.chkLaser.TabIndex = 1;
            this.chkLaser.Text = "Laser";
            // 
            // chkToF
            // 
            this.chkToF.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.chkToF.Appearance.Options.UseFont = true;
            this.chkToF.GroupIndex = 1;
            this.chkToF.Location = new System.Drawing.Point(125, 6);
            this.chkToF.Margin = new System.Windows.Forms.Padding(0, 2, 3, 2);
            this.chkToF.Name = "chkToF";
            this.chkToF.Size = new System.Drawing.Size(70, 26);
            this.chkToF.TabIndex = 2;
            this.chkToF.TabStop = false;
            this.chkToF.Text = "ToF";
            // 
            // labelDeviceDot
            // 
            this.labelDeviceDot.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelDeviceDot.Appearance.ForeColor = System.Drawing.Color.FromArgb(46, 139, 87);
            this.labelDeviceDot.Appearance.Options.UseFont = true;
            this.labelDeviceDot.Appearance.Options.UseForeColor = true;
            this.labelDeviceDot.Location = new System.Drawing.Point(8, 9);
            this.labelDeviceDot.Name = "labelDeviceDot";
            this.labelDeviceDot.Size = new System.Drawing.Size(7, 15);
            this.labelDeviceDot.TabIndex = 0;
            this.labelDeviceDot.Text = "●";
            // 
            // labelDeviceConnected
            // 
            this.labelDeviceConnected.AllowHtmlString = true;
            this.labelDeviceConnected.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.labelDeviceConnected.Appearance.Options.UseFont = true;
            this.labelDeviceConnected.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.labelDeviceConnected.Location = new System.Drawing.Point(26, 8);
            this.labelDeviceConnected.Name = "labelDeviceConnected";
            this.labelDeviceConnected.Size = new System.Drawing.Size(130, 15);
            this.labelDeviceConnected.TabIndex = 1;
            this.labelDeviceConnected.Text = "<b>Device</b>  Disconnected";
            // 
            // panelMeasurementMode
            // 
            this.panelMeasurementMode.Location = new System.Drawing.Point(0, 0);
            this.panelMeasurementMode.Name = "panelMeasurementMode";
            this.panelMeasurementMode.Size = new System.Drawing.Size(200, 100);
            this.panelMeasurementMode.TabIndex = 0;
            // 
            // panelUtilityButtons
            // 
            this.panelUtilityButtons.Location = new System.Drawing.Point(0, 0);
            this.panelUtilityButtons.Name = "panelUtilityButtons";
            this.panelUtilityButtons.Size = new System.Drawing.Size(200, 100);
            this.panelUtilityButtons.TabIndex = 0;
            // 
            // panelActionButtons
            // 
            this.panelActionButtons.Location = new System.Drawing.Point(0, 0);
            this.panelActionButtons.Name = "panelActionButtons";
            this.panelActionButtons.Size = new System.Drawing.Size(200, 100);
            this.panelActionButtons.TabIndex = 0;
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 76);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.splitContainerMain.Panel1.Controls.Add(this.splitContainerLeft);
            this.splitContainerMain.Panel2.Controls.Add(this.panelMainContent);
            this.splitContainerMain.Size = new System.Drawing.Size(1400, 624);
            this.splitContainerMain.SplitterPosition = 550;
            this.splitContainerMain.TabIndex = 1;
            // 
            // splitContainerLeft
            // 
            this.splitContainerLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerLeft.Location = new System.Drawing.Point(0, 0);
            this.splitContainerLeft.Name = "splitContainerLeft";
            this.splitContainerLeft.Panel1.Controls.Add(this.panelMeasurementsList);
            this.splitContainerLeft.Panel2.Controls.Add(this.panelMeasurementInfo);
            this.splitContainerLeft.Size = new System.Drawing.Size(550, 624);
            this.splitContainerLeft.SplitterPosition = 275;
            this.splitContainerLeft.TabIndex = 0;
            // 
            // panelMeasurementsList
            // 
            this.panelMeasurementsList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMeasurementsList.Controls.Add(this.listBoxMeasurements);
            this.panelMeasurementsList.Controls.Add(this.panelSearchSpacer);
            this.panelMeasurementsList.Controls.Add(this.panelSearch);
            this.panelMeasurementsList.Controls.Add(this.panelAddButton);
            this.panelMeasurementsList.Controls.Add(this.flowPanelMeasurementMode);
            this.panelMeasurementsList.Controls.Add(this.labelMeasurementsHeader);
            this.panelMeasurementsList.Controls.Add(this.labelTotalMeasurements);
            this.panelMeasurementsList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMeasurementsList.Location = new System.Drawing.Point(0, 0);
            this.panelMeasurementsList.Name = "panelMeasurementsList";
            this.panelMeasurementsList.Size = new System.Drawing.Size(275, 624);
            this.panelMeasurementsList.TabIndex = 0;
            // 
            // listBoxMeasurements
            // 
            this.listBoxMeasurements.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.listBoxMeasurements.Appearance.Options.UseFont = true;
            this.listBoxMeasurements.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.listBoxMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxMeasurements.ItemHeight = 80;
            this.listBoxMeasurements.Location = new System.Drawing.Point(0, 131);
            this.listBoxMeasurements.Name = "listBoxMeasurements";
            this.listBoxMeasurements.Size = new System.Drawing.Size(275, 447);
            this.listBoxMeasurements.TabIndex = 3;
            // 
            // panelSearchSpacer
            // 
            this.panelSearchSpacer.Name = "panelSearchSpacer";
            this.panelSearchSpacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearchSpacer.Size = new System.Drawing.Size(275, 10);
            this.panelSearchSpacer.TabStop = false;
            // 
            // panelSearch
            // 
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Controls.Add(this.searchMeasurements);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSearch.Padding = new System.Windows.Forms.Padding(10, 5, 10, 5);
            this.panelSearch.Size = new System.Drawing.Size(275, 34);
            this.panelSearch.TabIndex = 2;
            // 
            // searchMeasurements
            // 
            this.searchMeasurements.Dock = System.Windows.Forms.DockStyle.Fill;
            this.searchMeasurements.Name = "searchMeasurements";
            this.searchMeasurements.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.searchMeasurements.Properties.Appearance.Options.UseFont = true;
            this.searchMeasurements.Properties.NullValuePrompt = "Search measurements...";
            this.searchMeasurements.Properties.ShowClearButton = false;
            this.searchMeasurements.Properties.ShowSearchButton = false;
            this.searchMeasurements.Size = new System.Drawing.Size(275, 24);
            this.searchMeasurements.TabIndex = 0;
            // 
            // panelAddButton
            // 
            this.panelAddButton.Name = "panelAddButton";
            this.panelAddButton.Controls.Add(this.btnAddNewMeasurement);
            this.panelAddButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAddButton.Padding = new System.Windows.Forms.Padding(10, 6, 10, 6);
            this.panelAddButton.Size = new System.Drawing.Size(275, 44);
            this.panelAddButton.TabIndex = 1;
            // 
            // btnAddNewMeasurement
            // 
            this.btnAddNewMeasurement.Appearance.BackColor = System.Drawing.Color.FromArgb(50, 50, 55);
            this.btnAddNewMeasurement.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.btnAddNewMeasurement.Appearance.ForeColor = System.Drawing.Color.White;
            this.btnAddNewMeasurement.Appearance.Options.UseBackColor = true;
            this.btnAddNewMeasurement.Appearance.Options.UseFont = true;
            this.btnAddNewMeasurement.Appearance.Options.UseForeColor = true;
            this.btnAddNewMeasurement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnAddNewMeasurement.Name = "btnAddNewMeasurement";
            this.btnAddNewMeasurement.Size = new System.Drawing.Size(255, 32);
            this.btnAddNewMeasurement.TabIndex = 0;
            this.btnAddNewMeasurement.Text = "+ Add New Measurement";
            // 
            // labelMeasurementsHeader
            // 
            this.labelMeasurementsHeader.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelMeasurementsHeader.Appearance.Options.UseFont = true;
            this.labelMeasurementsHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelMeasurementsHeader.Location = new System.Drawing.Point(0, 0);
            this.labelMeasurementsHeader.Name = "labelMeasurementsHeader";
            this.labelMeasurementsHeader.Padding = new System.Windows.Forms.Padding(10, 8, 10, 8);
            this.labelMeasurementsHeader.Size = new System.Drawing.Size(110, 33);
            this.labelMeasurementsHeader.TabIndex = 0;
            this.labelMeasurementsHeader.Text = "Measurements";
            // 
            // labelTotalMeasurements
            // 
            this.labelTotalMeasurements.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labelTotalMeasurements.Location = new System.Drawing.Point(0, 578);
            this.labelTotalMeasurements.Name = "labelTotalMeasurements";
            this.labelTotalMeasurements.Padding = new System.Windows.Forms.Padding(5);
            this.labelTotalMeasurements.Size = new System.Drawing.Size(120, 23);
            this.labelTotalMeasurements.TabIndex = 4;
            this.labelTotalMeasurements.Text = "Total Measurements: 5";
            // 
            // panelMeasurementInfo
            // 
            this.panelMeasurementInfo.Controls.Add(this.layoutControlInfo);
            this.panelMeasurementInfo.Controls.Add(this.panelMeasurementInfoHeader);
            this.panelMeasurementInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMeasurementInfo.Location = new System.Drawing.Point(0, 0);
            this.panelMeasurementInfo.Name = "panelMeasurementInfo";
            this.panelMeasurementInfo.Size = new System.Drawing.Size(265, 624);
            this.panelMeasurementInfo.TabIndex = 0;
            // 
            // layoutControlInfo
            // 
            this.layoutControlInfo.AutoSize = true;
            this.layoutControlInfo.Controls.Add(this.labelDuration);
            this.layoutControlInfo.Controls.Add(this.labelDate);
            this.layoutControlInfo.Controls.Add(this.labelOperator);
            this.layoutControlInfo.Controls.Add(this.toggleCalibration);
            this.layoutControlInfo.Controls.Add(this.spinEditSlope);
            this.layoutControlInfo.Controls.Add(this.spinEditIntercept);
            this.layoutControlInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.layoutControlInfo.Location = new System.Drawing.Point(2, 220);
            this.layoutControlInfo.Name = "layoutControlInfo";
            this.layoutControlInfo.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(100, 100, 650, 400);
            this.layoutControlInfo.Root = this.layoutControlGroupInfo;
            this.layoutControlInfo.Size = new System.Drawing.Size(261, 184);
            this.layoutControlInfo.TabIndex = 0;
            // 
            // labelDuration
            // 
            this.labelDuration.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelDuration.Appearance.Options.UseFont = true;
            this.labelDuration.Location = new System.Drawing.Point(120, 38);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(48, 17);
            this.labelDuration.StyleController = this.layoutControlInfo;
            this.labelDuration.TabIndex = 3;
            this.labelDuration.Text = "-";
            // 
            // labelDate
            // 
            this.labelDate.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelDate.Appearance.Options.UseFont = true;
            this.labelDate.Location = new System.Drawing.Point(120, 80);
            this.labelDate.Name = "labelDate";
            this.labelDate.Size = new System.Drawing.Size(72, 17);
            this.labelDate.StyleController = this.layoutControlInfo;
            this.labelDate.TabIndex = 5;
            this.labelDate.Text = "-";
            // 
            // labelOperator
            // 
            this.labelOperator.Appearance.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelOperator.Appearance.Options.UseFont = true;
            this.labelOperator.Location = new System.Drawing.Point(120, 101);
            this.labelOperator.Name = "labelOperator";
            this.labelOperator.Size = new System.Drawing.Size(44, 17);
            this.labelOperator.StyleController = this.layoutControlInfo;
            this.labelOperator.TabIndex = 6;
            this.labelOperator.Text = "-";
            // 
            // toggleCalibration
            // 
            this.toggleCalibration.Location = new System.Drawing.Point(120, 122);
            this.toggleCalibration.Name = "toggleCalibration";
            this.toggleCalibration.Properties.OffText = "Off";
            this.toggleCalibration.Properties.OnText = "On";
            this.toggleCalibration.Size = new System.Drawing.Size(124, 18);
            this.toggleCalibration.StyleController = this.layoutControlInfo;
            this.toggleCalibration.TabIndex = 7;
            // 
            // spinEditSlope
            // 
            this.spinEditSlope.EditValue = new decimal(new int[] {
            10000,
            0,
            0,
            262144});
            this.spinEditSlope.Location = new System.Drawing.Point(120, 144);
            this.spinEditSlope.Name = "spinEditSlope";
            this.spinEditSlope.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditSlope.Properties.DisplayFormat.FormatString = "F4";
            this.spinEditSlope.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSlope.Properties.EditFormat.FormatString = "F4";
            this.spinEditSlope.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditSlope.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinEditSlope.Properties.MaxValue = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.spinEditSlope.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinEditSlope.Properties.ReadOnly = true;
            this.spinEditSlope.Size = new System.Drawing.Size(124, 20);
            this.spinEditSlope.StyleController = this.layoutControlInfo;
            this.spinEditSlope.TabIndex = 8;
            // 
            // spinEditIntercept
            // 
            this.spinEditIntercept.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditIntercept.Location = new System.Drawing.Point(120, 168);
            this.spinEditIntercept.Name = "spinEditIntercept";
            this.spinEditIntercept.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditIntercept.Properties.DisplayFormat.FormatString = "F4";
            this.spinEditIntercept.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditIntercept.Properties.EditFormat.FormatString = "F4";
            this.spinEditIntercept.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.spinEditIntercept.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            262144});
            this.spinEditIntercept.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.spinEditIntercept.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            -2147418112});
            this.spinEditIntercept.Properties.ReadOnly = true;
            this.spinEditIntercept.Size = new System.Drawing.Size(124, 20);
            this.spinEditIntercept.StyleController = this.layoutControlInfo;
            this.spinEditIntercept.TabIndex = 9;
            // 
            // layoutControlGroupInfo
            // 
            this.layoutControlGroupInfo.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupInfo.GroupBordersVisible = false;
            this.layoutControlGroupInfo.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutGroupSessionDetails});
            this.layoutControlGroupInfo.Name = "Root";
            this.layoutControlGroupInfo.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutControlGroupInfo.Size = new System.Drawing.Size(261, 184);
            this.layoutControlGroupInfo.TextVisible = false;
            // 
            // layoutGroupSessionDetails
            // 
            this.layoutGroupSessionDetails.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutItemDuration,
            this.layoutItemDate,
            this.layoutItemOperator,
            this.layoutItemToggleCalibration,
            this.layoutItemSlope,
            this.layoutItemIntercept});
            this.layoutGroupSessionDetails.Location = new System.Drawing.Point(0, 0);
            this.layoutGroupSessionDetails.Name = "layoutGroupSessionDetails";
            this.layoutGroupSessionDetails.Padding = new DevExpress.XtraLayout.Utils.Padding(6, 6, 6, 6);
            this.layoutGroupSessionDetails.Size = new System.Drawing.Size(249, 172);
            this.layoutGroupSessionDetails.Text = "Session Details";
            // 
            // layoutItemDuration
            // 
            this.layoutItemDuration.Control = this.labelDuration;
            this.layoutItemDuration.Location = new System.Drawing.Point(0, 0);
            this.layoutItemDuration.Name = "layoutItemDuration";
            this.layoutItemDuration.Size = new System.Drawing.Size(231, 21);
            this.layoutItemDuration.Text = "Duration";
            this.layoutItemDuration.TextSize = new System.Drawing.Size(91, 13);
            // 
            // layoutItemDate
            // 
            this.layoutItemDate.Control = this.labelDate;
            this.layoutItemDate.Location = new System.Drawing.Point(0, 21);
            this.layoutItemDate.Name = "layoutItemDate";
            this.layoutItemDate.Size = new System.Drawing.Size(231, 21);
            this.layoutItemDate.Text = "Date";
            this.layoutItemDate.TextSize = new System.Drawing.Size(91, 13);
            // 
            // layoutItemOperator
            // 
            this.layoutItemOperator.Control = this.labelOperator;
            this.layoutItemOperator.Location = new System.Drawing.Point(0, 42);
            this.layoutItemOperator.Name = "layoutItemOperator";
            this.layoutItemOperator.Size = new System.Drawing.Size(231, 21);
            this.layoutItemOperator.Text = "Operator";
            this.layoutItemOperator.TextSize = new System.Drawing.Size(91, 13);
            // 
            // layoutItemToggleCalibration
            // 
            this.layoutItemToggleCalibration.Control = this.toggleCalibration;
            this.layoutItemToggleCalibration.Location = new System.Drawing.Point(0, 63);
            this.layoutItemToggleCalibration.Name = "layoutItemToggleCalibration";
            this.layoutItemToggleCalibration.Size = new System.Drawing.Size(231, 22);
            this.layoutItemToggleCalibration.Text = "Camera Calibration";
            this.layoutItemToggleCalibration.TextSize = new System.Drawing.Size(91, 13);
            // 
            // layoutItemSlope
            // 
            this.layoutItemSlope.Control = this.spinEditSlope;
            this.layoutItemSlope.Location = new System.Drawing.Point(0, 85);
            this.layoutItemSlope.Name = "layoutItemSlope";
            this.layoutItemSlope.Size = new System.Drawing.Size(231, 24);
            this.layoutItemSlope.Text = "Slope";
            this.layoutItemSlope.TextSize = new System.Drawing.Size(91, 13);
            // 
            // layoutItemIntercept
            // 
            this.layoutItemIntercept.Control = this.spinEditIntercept;
            this.layoutItemIntercept.Location = new System.Drawing.Point(0, 109);
            this.layoutItemIntercept.Name = "layoutItemIntercept";
            this.layoutItemIntercept.Size = new System.Drawing.Size(231, 24);
            this.layoutItemIntercept.Text = "Intercept";
            this.layoutItemIntercept.TextSize = new System.Drawing.Size(91, 13);
            // 
            // panelMeasurementInfoHeader
            // 
            this.panelMeasurementInfoHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMeasurementInfoHeader.Controls.Add(this.labelStatus);
            this.panelMeasurementInfoHeader.Controls.Add(this.labelStatusCaption);
            this.panelMeasurementInfoHeader.Controls.Add(this.labelCurrentMode);
            this.panelMeasurementInfoHeader.Controls.Add(this.labelCurrentModeCaption);
            this.panelMeasurementInfoHeader.Controls.Add(this.labelMeasurementId);
            this.panelMeasurementInfoHeader.Controls.Add(this.labelMeasurementIdCaption);
            this.panelMeasurementInfoHeader.Controls.Add(this.labelMeasurementInfoTitle);
            this.panelMeasurementInfoHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelMeasurementInfoHeader.Location = new System.Drawing.Point(2, 2);
            this.panelMeasurementInfoHeader.Name = "panelMeasurementInfoHeader";
            this.panelMeasurementInfoHeader.Size = new System.Drawing.Size(261, 218);
            this.panelMeasurementInfoHeader.TabIndex = 1;
            // 
            // labelStatus
            // 
            this.labelStatus.AllowFocus = false;
            this.labelStatus.Appearance.BackColor = System.Drawing.Color.FromArgb(70, 130, 180);
            this.labelStatus.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelStatus.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelStatus.Appearance.Options.UseBackColor = true;
            this.labelStatus.Appearance.Options.UseFont = true;
            this.labelStatus.Appearance.Options.UseForeColor = true;
            this.labelStatus.Location = new System.Drawing.Point(15, 183);
            this.labelStatus.Name = "labelStatus";
            this.labelStatus.Padding = new System.Windows.Forms.Padding(12, 5, 12, 5);
            this.labelStatus.Size = new System.Drawing.Size(120, 28);
            this.labelStatus.TabIndex = 6;
            this.labelStatus.TabStop = false;
            this.labelStatus.Text = "-";
            // 
            // labelStatusCaption
            // 
            this.labelStatusCaption.Appearance.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.labelStatusCaption.Appearance.Options.UseFont = true;
            this.labelStatusCaption.Location = new System.Drawing.Point(15, 163);
            this.labelStatusCaption.Name = "labelStatusCaption";
            this.labelStatusCaption.Size = new System.Drawing.Size(37, 13);
            this.labelStatusCaption.TabIndex = 5;
            this.labelStatusCaption.Text = "STATUS";
            // 
            // labelCurrentMode
            // 
            this.labelCurrentMode.AllowFocus = false;
            this.labelCurrentMode.Appearance.BackColor = System.Drawing.Color.FromArgb(50, 50, 55);
            this.labelCurrentMode.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelCurrentMode.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelCurrentMode.Appearance.Options.UseBackColor = true;
            this.labelCurrentMode.Appearance.Options.UseFont = true;
            this.labelCurrentMode.Appearance.Options.UseForeColor = true;
            this.labelCurrentMode.Location = new System.Drawing.Point(15, 128);
            this.labelCurrentMode.Name = "labelCurrentMode";
            this.labelCurrentMode.Padding = new System.Windows.Forms.Padding(12, 5, 12, 5);
            this.labelCurrentMode.Size = new System.Drawing.Size(90, 28);
            this.labelCurrentMode.TabIndex = 4;
            this.labelCurrentMode.TabStop = false;
            this.labelCurrentMode.Text = "-";
            // 
            // labelCurrentModeCaption
            // 
            this.labelCurrentModeCaption.Appearance.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.labelCurrentModeCaption.Appearance.Options.UseFont = true;
            this.labelCurrentModeCaption.Location = new System.Drawing.Point(15, 108);
            this.labelCurrentModeCaption.Name = "labelCurrentModeCaption";
            this.labelCurrentModeCaption.Size = new System.Drawing.Size(84, 13);
            this.labelCurrentModeCaption.TabIndex = 3;
            this.labelCurrentModeCaption.Text = "CURRENT MODE";
            // 
            // labelMeasurementId
            // 
            this.labelMeasurementId.Appearance.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.labelMeasurementId.Appearance.Options.UseFont = true;
            this.labelMeasurementId.Location = new System.Drawing.Point(15, 73);
            this.labelMeasurementId.Name = "labelMeasurementId";
            this.labelMeasurementId.Size = new System.Drawing.Size(107, 20);
            this.labelMeasurementId.TabIndex = 2;
            this.labelMeasurementId.Text = "-";
            // 
            // labelMeasurementIdCaption
            // 
            this.labelMeasurementIdCaption.Appearance.Font = new System.Drawing.Font("Segoe UI", 8F);
            this.labelMeasurementIdCaption.Appearance.Options.UseFont = true;
            this.labelMeasurementIdCaption.Location = new System.Drawing.Point(15, 55);
            this.labelMeasurementIdCaption.Name = "labelMeasurementIdCaption";
            this.labelMeasurementIdCaption.Size = new System.Drawing.Size(93, 13);
            this.labelMeasurementIdCaption.TabIndex = 1;
            this.labelMeasurementIdCaption.Text = "MEASUREMENT ID";
            // 
            // labelMeasurementInfoTitle
            // 
            this.labelMeasurementInfoTitle.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold);
            this.labelMeasurementInfoTitle.Appearance.Options.UseFont = true;
            this.labelMeasurementInfoTitle.Location = new System.Drawing.Point(15, 15);
            this.labelMeasurementInfoTitle.Name = "labelMeasurementInfoTitle";
            this.labelMeasurementInfoTitle.Size = new System.Drawing.Size(164, 25);
            this.labelMeasurementInfoTitle.TabIndex = 0;
            this.labelMeasurementInfoTitle.Text = "Measurement Info";
            // 
            // panelMainContent
            // 
            this.panelMainContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMainContent.Controls.Add(this.settingsTabView);
            this.panelMainContent.Controls.Add(this.tabControlMain);
            this.panelMainContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMainContent.Location = new System.Drawing.Point(0, 0);
            this.panelMainContent.Name = "panelMainContent";
            this.panelMainContent.Size = new System.Drawing.Size(835, 624);
            this.panelMainContent.TabIndex = 0;
            // 
            // tabControlMain
            // 
            this.tabControlMain.AppearancePage.Header.Font = new System.Drawing.Font("Segoe UI", 11F);
            this.tabControlMain.AppearancePage.Header.Options.UseFont = true;
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Padding = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.tabControlMain.SelectedTabPage = this.tabPageMeasurement;
            this.tabControlMain.Size = new System.Drawing.Size(835, 624);
            this.tabControlMain.TabIndex = 0;
            this.tabControlMain.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPageMeasurement,
            this.tabPageVideo,
            this.tabPage3DView,
            this.tabPageReport});
            // 
            // tabPageMeasurement
            // 
            this.tabPageMeasurement.Controls.Add(this.recordingTabView);
            this.tabPageMeasurement.Name = "tabPageMeasurement";
            this.tabPageMeasurement.Size = new System.Drawing.Size(833, 592);
            this.tabPageMeasurement.Text = "Measurement";
            // 
            // recordingTabView
            // 
            this.recordingTabView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordingTabView.Location = new System.Drawing.Point(0, 0);
            this.recordingTabView.Name = "recordingTabView";
            this.recordingTabView.Size = new System.Drawing.Size(833, 592);
            this.recordingTabView.TabIndex = 0;
            // 
            // videoTab
            // 
            this.videoTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.videoTab.Location = new System.Drawing.Point(0, 0);
            this.videoTab.Margin = new System.Windows.Forms.Padding(0);
            this.videoTab.Name = "videoTab";
            this.videoTab.TabIndex = 0;
            // 
            // tabPageVideo
            // 
            this.tabPageVideo.Controls.Add(this.videoTab);
            this.tabPageVideo.Name = "tabPageVideo";
            this.tabPageVideo.Size = new System.Drawing.Size(833, 592);
            this.tabPageVideo.Text = "Video";
            // 
            // tabPage3DView
            // 
            this.tabPage3DView.Controls.Add(this.pipe3DView);
            this.tabPage3DView.Name = "tabPage3DView";
            this.tabPage3DView.Size = new System.Drawing.Size(833, 592);
            this.tabPage3DView.Text = "3D View";
            // 
            // tabPageReport
            // 
            this.tabPageReport.Controls.Add(this.reportTabView);
            this.tabPageReport.Name = "tabPageReport";
            this.tabPageReport.Size = new System.Drawing.Size(833, 592);
            this.tabPageReport.Text = "Report";
            // 
            // reportTabView
            // 
            this.reportTabView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportTabView.Location = new System.Drawing.Point(0, 0);
            this.reportTabView.Name = "reportTabView";
            this.reportTabView.Size = new System.Drawing.Size(833, 592);
            this.reportTabView.TabIndex = 0;
            // 
            // settingsTabView
            // 
            this.settingsTabView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.settingsTabView.Location = new System.Drawing.Point(0, 0);
            this.settingsTabView.Name = "settingsTabView";
            this.settingsTabView.Size = new System.Drawing.Size(833, 592);
            this.settingsTabView.TabIndex = 0;
            this.settingsTabView.Visible = false;
            // 
            // pipe3DView
            // 
            this.pipe3DView.AccessibleName = "Pipe3DView";
            this.pipe3DView.Location = new System.Drawing.Point(0, 0);
            this.pipe3DView.Name = "pipe3DView";
            this.pipe3DView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pipe3DView.Size = new System.Drawing.Size(831, 527);
            // 
            // panelStatusCards
            // 
            this.panelStatusCards.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelStatusCards.Controls.Add(this.flowPanelStatusCards);
            this.panelStatusCards.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelStatusCards.Location = new System.Drawing.Point(0, 700);
            this.panelStatusCards.Name = "panelStatusCards";
            this.panelStatusCards.Size = new System.Drawing.Size(1400, 50);
            this.panelStatusCards.TabIndex = 1;
            // 
            // flowPanelStatusCards
            // 
            this.flowPanelStatusCards.Controls.Add(this.panelDeviceStatusControl);
            this.flowPanelStatusCards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowPanelStatusCards.Location = new System.Drawing.Point(0, 0);
            this.flowPanelStatusCards.Name = "flowPanelStatusCards";
            this.flowPanelStatusCards.Padding = new System.Windows.Forms.Padding(8, 9, 8, 9);
            this.flowPanelStatusCards.Size = new System.Drawing.Size(1400, 50);
            this.flowPanelStatusCards.TabIndex = 0;
            this.flowPanelStatusCards.WrapContents = false;
            // 
            // panelDeviceStatusControl
            // 
            this.panelDeviceStatusControl.Appearance.BackColor = System.Drawing.Color.White;
            this.panelDeviceStatusControl.Appearance.Options.UseBackColor = true;
            this.panelDeviceStatusControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.panelDeviceStatusControl.Controls.Add(this.labelDeviceDot);
            this.panelDeviceStatusControl.Controls.Add(this.labelDeviceConnected);
            this.panelDeviceStatusControl.Location = new System.Drawing.Point(742, 9);
            this.panelDeviceStatusControl.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.panelDeviceStatusControl.Name = "panelDeviceStatusControl";
            this.panelDeviceStatusControl.Size = new System.Drawing.Size(240, 32);
            this.panelDeviceStatusControl.TabIndex = 3;
            // 
            // labelSlope
            // 
            this.labelSlope.Location = new System.Drawing.Point(12, 353);
            this.labelSlope.Name = "labelSlope";
            this.labelSlope.Size = new System.Drawing.Size(101, 16);
            this.labelSlope.StyleController = this.layoutControlInfo;
            this.labelSlope.TabIndex = 10;
            this.labelSlope.Text = "Range: 0.5 - 2.0";
            // 
            // labelIntercept
            // 
            this.labelIntercept.Location = new System.Drawing.Point(12, 379);
            this.labelIntercept.Name = "labelIntercept";
            this.labelIntercept.Size = new System.Drawing.Size(101, 16);
            this.labelIntercept.StyleController = this.layoutControlInfo;
            this.labelIntercept.TabIndex = 11;
            this.labelIntercept.Text = "Range: -1.0 - 1.0";
            // 
            // layoutItemMeasurementId
            // 
            this.layoutItemMeasurementId.Control = this.labelMeasurementId;
            this.layoutItemMeasurementId.Location = new System.Drawing.Point(0, 0);
            this.layoutItemMeasurementId.Name = "layoutItemMeasurementId";
            this.layoutItemMeasurementId.Size = new System.Drawing.Size(239, 49);
            this.layoutItemMeasurementId.Text = "MEASUREMENT ID";
            this.layoutItemMeasurementId.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutItemMeasurementId.TextSize = new System.Drawing.Size(117, 16);
            // 
            // layoutItemCurrentMode
            // 
            this.layoutItemCurrentMode.Control = this.labelCurrentMode;
            this.layoutItemCurrentMode.Location = new System.Drawing.Point(0, 49);
            this.layoutItemCurrentMode.Name = "layoutItemCurrentMode";
            this.layoutItemCurrentMode.Size = new System.Drawing.Size(239, 45);
            this.layoutItemCurrentMode.Text = "CURRENT MODE";
            this.layoutItemCurrentMode.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutItemCurrentMode.TextSize = new System.Drawing.Size(117, 16);
            // 
            // layoutItemStatus
            // 
            this.layoutItemStatus.Control = this.labelStatus;
            this.layoutItemStatus.Location = new System.Drawing.Point(0, 94);
            this.layoutItemStatus.Name = "layoutItemStatus";
            this.layoutItemStatus.Size = new System.Drawing.Size(239, 45);
            this.layoutItemStatus.Text = "STATUS";
            this.layoutItemStatus.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutItemStatus.TextSize = new System.Drawing.Size(117, 16);
            // 
            // separatorSessionDetails
            // 
            this.separatorSessionDetails.Location = new System.Drawing.Point(0, 139);
            this.separatorSessionDetails.Name = "separatorSessionDetails";
            this.separatorSessionDetails.Size = new System.Drawing.Size(239, 10);
            // 
            // MainView
            // 
            this.ClientSize = new System.Drawing.Size(1400, 750);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.panelStatusCards);
            this.Controls.Add(this.panelTopRow1);
            this.Controls.Add(this.fluentDesignFormControl1);
            this.FluentDesignFormControl = this.fluentDesignFormControl1;
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("MainView.IconOptions.Image")));
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ValvaRia Spiral Laser";
            ((System.ComponentModel.ISupportInitialize)(this.fluentDesignFormControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSegmentedControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fluentFormDefaultManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mvvmContext1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelTopRow1)).EndInit();
            this.panelTopRow1.ResumeLayout(false);
            this.panelTopRow1.PerformLayout();
            this.flowPanelUtilityButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelAppTitle)).EndInit();
            this.panelAppTitle.ResumeLayout(false);
            this.panelAppTitle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAppIcon)).EndInit();
            this.flowPanelMeasurementMode.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelUtilityButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelActionButtons)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain.Panel1)).EndInit();
            this.splitContainerMain.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain.Panel2)).EndInit();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft.Panel1)).EndInit();
            this.splitContainerLeft.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft.Panel2)).EndInit();
            this.splitContainerLeft.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerLeft)).EndInit();
            this.splitContainerLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementsList)).EndInit();
            this.panelMeasurementsList.ResumeLayout(false);
            this.panelMeasurementsList.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxMeasurements)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchMeasurements.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementInfo)).EndInit();
            this.panelMeasurementInfo.ResumeLayout(false);
            this.panelMeasurementInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlInfo)).EndInit();
            this.layoutControlInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.toggleCalibration.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditSlope.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditIntercept.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutGroupSessionDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemOperator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemToggleCalibration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemSlope)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemIntercept)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelMeasurementInfoHeader)).EndInit();
            this.panelMeasurementInfoHeader.ResumeLayout(false);
            this.panelMeasurementInfoHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelMainContent)).EndInit();
            this.panelMainContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControlMain)).EndInit();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageMeasurement.ResumeLayout(false);
            this.tabPageReport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelStatusCards)).EndInit();
            this.panelStatusCards.ResumeLayout(false);
            this.flowPanelStatusCards.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelDeviceStatusControl)).EndInit();
            this.panelDeviceStatusControl.ResumeLayout(false);
            this.panelDeviceStatusControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemMeasurementId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemCurrentMode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutItemStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.separatorSessionDetails)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraBars.FluentDesignSystem.FluentDesignFormControl fluentDesignFormControl1;
        private DevExpress.XtraBars.FluentDesignSystem.FluentFormDefaultManager fluentFormDefaultManager1;
        private DevExpress.Utils.MVVM.MVVMContext mvvmContext1;
        private DevExpress.XtraEditors.PanelControl panelTopRow1;
        private DevExpress.XtraEditors.PanelControl panelAppTitle;
        private System.Windows.Forms.PictureBox pictureBoxAppIcon;
        private DevExpress.XtraEditors.LabelControl labelAppTitle;
        private DevExpress.XtraEditors.PanelControl panelUtilityButtons;
        private DevExpress.XtraEditors.SimpleButton btnUserManual;
        private DevExpress.XtraEditors.SimpleButton btnSettings;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private DevExpress.XtraEditors.PanelControl panelMeasurementMode;
        private DevExpress.XtraEditors.LabelControl labelMeasurementModeTitle;
        private DevExpress.XtraEditors.CheckButton chkLaser;
        private DevExpress.XtraEditors.CheckButton chkToF;
        private DevExpress.XtraEditors.PanelControl panelActionButtons;
        private DevExpress.XtraEditors.LabelControl labelDeviceDot;
        private DevExpress.XtraEditors.LabelControl labelDeviceConnected;
        private DevExpress.XtraBars.BarEditItem barToggleMeasurementMode;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemSegmentedControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonUserManual;
        private DevExpress.XtraBars.BarButtonItem barButtonSettings;
        private DevExpress.XtraBars.BarButtonItem barButtonHelp;
        private DevExpress.XtraBars.BarStaticItem barStaticDeviceStatus;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerMain;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerLeft;
        private DevExpress.XtraEditors.PanelControl panelMeasurementsList;
        private DevExpress.XtraEditors.LabelControl labelMeasurementsHeader;
        private System.Windows.Forms.Panel panelAddButton;
        private DevExpress.XtraEditors.SimpleButton btnAddNewMeasurement;
        private System.Windows.Forms.Panel panelSearch;
        private System.Windows.Forms.Panel panelSearchSpacer;
        private DevExpress.XtraEditors.SearchControl searchMeasurements;
        private ValvaRia.Spirallo2.Controls.MeasurementListBox listBoxMeasurements;
        private DevExpress.XtraEditors.LabelControl labelTotalMeasurements;
        private DevExpress.XtraEditors.PanelControl panelMeasurementInfo;
        private DevExpress.XtraEditors.PanelControl panelMeasurementInfoHeader;
        private DevExpress.XtraEditors.LabelControl labelMeasurementInfoTitle;
        private DevExpress.XtraEditors.LabelControl labelMeasurementIdCaption;
        private DevExpress.XtraEditors.LabelControl labelMeasurementId;
        private DevExpress.XtraEditors.LabelControl labelCurrentModeCaption;
        private DevExpress.XtraEditors.SimpleButton labelCurrentMode;
        private DevExpress.XtraEditors.LabelControl labelStatusCaption;
        private DevExpress.XtraEditors.SimpleButton labelStatus;
        private DevExpress.XtraLayout.LayoutControl layoutControlInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupInfo;
        private DevExpress.XtraEditors.LabelControl labelDuration;
        private DevExpress.XtraEditors.LabelControl labelDate;
        private DevExpress.XtraEditors.LabelControl labelOperator;
        private DevExpress.XtraEditors.ToggleSwitch toggleCalibration;
        private DevExpress.XtraEditors.SpinEdit spinEditSlope;
        private DevExpress.XtraEditors.SpinEdit spinEditIntercept;
        private DevExpress.XtraEditors.LabelControl labelSlope;
        private DevExpress.XtraEditors.LabelControl labelIntercept;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemMeasurementId;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemCurrentMode;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemStatus;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDuration;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemDate;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemOperator;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemToggleCalibration;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemSlope;
        private DevExpress.XtraLayout.LayoutControlItem layoutItemIntercept;
        private DevExpress.XtraLayout.SimpleSeparator separatorSessionDetails;
        private DevExpress.XtraLayout.LayoutControlGroup layoutGroupSessionDetails;
        private DevExpress.XtraEditors.PanelControl panelMainContent;
        private DevExpress.XtraTab.XtraTabControl tabControlMain;
        private DevExpress.XtraTab.XtraTabPage tabPageMeasurement;
        private DevExpress.XtraTab.XtraTabPage tabPageVideo;
        private ValvaRia.Spirallo2.Views.VideoTabView videoTab;
        private DevExpress.XtraTab.XtraTabPage tabPage3DView;
        private ValvaRia.Spirallo2.Views.Pipe3DView pipe3DView;
        private DevExpress.XtraTab.XtraTabPage tabPageReport;
        private ValvaRia.Spirallo2.Views.SettingsTabView settingsTabView;
        private ValvaRia.Spirallo2.Views.RecordingTabView recordingTabView;
        private DevExpress.XtraEditors.PanelControl panelStatusCards;
        private System.Windows.Forms.FlowLayoutPanel flowPanelStatusCards;
        private System.Windows.Forms.FlowLayoutPanel flowPanelUtilityButtons;
        private System.Windows.Forms.FlowLayoutPanel flowPanelMeasurementMode;
        private ValvaRia.Spirallo2.Views.ReportTabView reportTabView;
        private DevExpress.XtraEditors.PanelControl panelDeviceStatusControl;
    }
}
