namespace OSD_Simulator
{
    partial class frmGenericOSD
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pbVideo;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.TabControl tabMain;
        private System.Windows.Forms.TabPage tabSerial;
        private System.Windows.Forms.TabPage tabMqtt;
        private System.Windows.Forms.Label lblSimulator;
        private System.Windows.Forms.ComboBox cmbSimulator;
        private System.Windows.Forms.Label lblComPort;
        private System.Windows.Forms.NumericUpDown nudComPort;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.CheckBox chkLogSerial;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblTimeouts;
        private System.Windows.Forms.Label lblActivity;
        private System.Windows.Forms.GroupBox grpValues;
        private MqttSpiralloSimulatorControl ctlMqtt;
        private System.Windows.Forms.Timer tmrTick;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                m_Overlay.Dispose();
                m_Background.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pbVideo = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabSerial = new System.Windows.Forms.TabPage();
            this.tabMqtt = new System.Windows.Forms.TabPage();
            this.lblSimulator = new System.Windows.Forms.Label();
            this.cmbSimulator = new System.Windows.Forms.ComboBox();
            this.lblComPort = new System.Windows.Forms.Label();
            this.nudComPort = new System.Windows.Forms.NumericUpDown();
            this.btnStart = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.chkLogSerial = new System.Windows.Forms.CheckBox();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblTimeouts = new System.Windows.Forms.Label();
            this.lblActivity = new System.Windows.Forms.Label();
            this.grpValues = new System.Windows.Forms.GroupBox();
            this.ctlMqtt = new MqttSpiralloSimulatorControl();
            this.tmrTick = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudComPort)).BeginInit();
            this.tabMain.SuspendLayout();
            this.tabSerial.SuspendLayout();
            this.tabMqtt.SuspendLayout();
            this.SuspendLayout();
            //
            // pbVideo
            //
            this.pbVideo.BackColor = System.Drawing.Color.Black;
            this.pbVideo.Location = new System.Drawing.Point(8, 8);
            this.pbVideo.Name = "pbVideo";
            this.pbVideo.Size = new System.Drawing.Size(640, 512);
            this.pbVideo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            //
            // lblStatus
            //
            this.lblStatus.AutoSize = true;
            this.lblStatus.Location = new System.Drawing.Point(8, 530);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Text = "Stopped";
            //
            // tabMain
            //
            this.tabMain.Controls.Add(this.tabSerial);
            this.tabMain.Controls.Add(this.tabMqtt);
            this.tabMain.Location = new System.Drawing.Point(656, 8);
            this.tabMain.Name = "tabMain";
            this.tabMain.SelectedIndex = 0;
            this.tabMain.Size = new System.Drawing.Size(390, 560);
            //
            // tabSerial
            //
            this.tabSerial.Controls.Add(this.lblSimulator);
            this.tabSerial.Controls.Add(this.cmbSimulator);
            this.tabSerial.Controls.Add(this.lblComPort);
            this.tabSerial.Controls.Add(this.nudComPort);
            this.tabSerial.Controls.Add(this.btnStart);
            this.tabSerial.Controls.Add(this.btnStop);
            this.tabSerial.Controls.Add(this.chkLogSerial);
            this.tabSerial.Controls.Add(this.lblVersion);
            this.tabSerial.Controls.Add(this.lblTimeouts);
            this.tabSerial.Controls.Add(this.lblActivity);
            this.tabSerial.Controls.Add(this.grpValues);
            this.tabSerial.Name = "tabSerial";
            this.tabSerial.Text = "Serial OSD";
            //
            // lblSimulator
            //
            this.lblSimulator.AutoSize = true;
            this.lblSimulator.Location = new System.Drawing.Point(8, 12);
            this.lblSimulator.Name = "lblSimulator";
            this.lblSimulator.Text = "Simulator:";
            //
            // cmbSimulator
            //
            this.cmbSimulator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSimulator.Location = new System.Drawing.Point(90, 8);
            this.cmbSimulator.Name = "cmbSimulator";
            this.cmbSimulator.Size = new System.Drawing.Size(190, 21);
            //
            // lblComPort
            //
            this.lblComPort.AutoSize = true;
            this.lblComPort.Location = new System.Drawing.Point(8, 42);
            this.lblComPort.Name = "lblComPort";
            this.lblComPort.Text = "COM port:";
            //
            // nudComPort
            //
            this.nudComPort.Location = new System.Drawing.Point(90, 38);
            this.nudComPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudComPort.Maximum = new decimal(new int[] { 256, 0, 0, 0 });
            this.nudComPort.Name = "nudComPort";
            this.nudComPort.Size = new System.Drawing.Size(60, 20);
            this.nudComPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            //
            // btnStart
            //
            this.btnStart.Location = new System.Drawing.Point(8, 68);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(80, 24);
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            //
            // btnStop
            //
            this.btnStop.Location = new System.Drawing.Point(96, 68);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(80, 24);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            //
            // chkLogSerial
            //
            this.chkLogSerial.AutoSize = true;
            this.chkLogSerial.Location = new System.Drawing.Point(190, 72);
            this.chkLogSerial.Name = "chkLogSerial";
            this.chkLogSerial.Text = "Log serial data";
            this.chkLogSerial.CheckedChanged += new System.EventHandler(this.chkLogSerial_CheckedChanged);
            //
            // lblVersion
            //
            this.lblVersion.AutoSize = true;
            this.lblVersion.Location = new System.Drawing.Point(8, 102);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Text = "Version:";
            //
            // lblTimeouts
            //
            this.lblTimeouts.AutoSize = true;
            this.lblTimeouts.Location = new System.Drawing.Point(8, 124);
            this.lblTimeouts.Name = "lblTimeouts";
            this.lblTimeouts.Text = "Timeouts: 0";
            //
            // lblActivity
            //
            this.lblActivity.AutoSize = true;
            this.lblActivity.Location = new System.Drawing.Point(8, 146);
            this.lblActivity.Name = "lblActivity";
            this.lblActivity.Text = "Last telegram: -";
            //
            // grpValues
            //
            this.grpValues.Location = new System.Drawing.Point(8, 172);
            this.grpValues.Name = "grpValues";
            this.grpValues.Size = new System.Drawing.Size(300, 280);
            this.grpValues.Text = "Simulated values";
            //
            // tabMqtt
            //
            this.tabMqtt.Controls.Add(this.ctlMqtt);
            this.tabMqtt.Name = "tabMqtt";
            this.tabMqtt.Text = "MQTT Spirallo";
            //
            // tmrTick
            //
            this.tmrTick.Enabled = true;
            this.tmrTick.Interval = 100;
            this.tmrTick.Tick += new System.EventHandler(this.tmrTick_Tick);
            //
            // frmGenericOSD
            //
            this.ClientSize = new System.Drawing.Size(1054, 576);
            this.Controls.Add(this.pbVideo);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.tabMain);
            this.Name = "frmGenericOSD";
            this.Text = "OSD Simulator";
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudComPort)).EndInit();
            this.tabMain.ResumeLayout(false);
            this.tabSerial.ResumeLayout(false);
            this.tabSerial.PerformLayout();
            this.tabMqtt.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
