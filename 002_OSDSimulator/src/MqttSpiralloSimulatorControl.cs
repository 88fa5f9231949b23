/*
 * Provides a Windows Forms panel that starts a local MQTT broker, connects a simulator client to
 * it, and lets the user publish device state, camera ID and laser calibration messages or run
 * start/resume macros through one MqttSimulatorService instance. Button clicks call async wrappers
 * that read the current inputs, call the service and write any exception text to the log box.
 * Service events can arrive off the UI thread, so each handler is marshalled with BeginInvoke
 * before it touches labels. Device registration properties and heartbeats fill the status group, a
 * 500 ms timer ages the heartbeat indicator, and losing the connection clears the whole status
 * group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace OSD_Simulator
{
    /// <summary>
    /// WinForm control for MQTT/Spirallo2 device simulation.
    /// </summary>
    public class MqttSpiralloSimulatorControl : UserControl
    {
        /// <summary>
        /// Single service instance owned by this control: every event handler and command goes
        /// through it, and Dispose releases it.
        /// </summary>
        private readonly MqttSimulatorService _mqttService;

        // Map of known Ipek RCX cameras for easy discovery/selection.
        private static readonly Dictionary<string, string> CAMERA_MAP = new Dictionary<string, string>
        {
            { "Ipek RCX90 new", "50332795" },
            { "Ipek RCX90X HD", "50332826" },
            { "Ipek RCX100 HD Serie V", "50332823" },
            { "Ipek RCX100 HD Serie H", "50398359" }
        };

        // UI Controls
        private TextBox _txtHost;
        private NumericUpDown _numPort;
        private TextBox _txtClientId;
        private Button _btnStartBrokerAndConnect;
        private Button _btnDisconnect;
        private Label _lblStatus;
        private Label _lblBrokerStatus;

        // Device-status display
        private Label _lblDeviceDisplayName;
        private Label _lblDeviceVersion;
        private Label _lblDeviceProductId;
        private Label _lblDeviceSink;
        private Label _lblHeartbeat;

        // Heartbeat watchdog state.
        private Timer _heartbeatWatchdog;
        /// <summary>
        /// Time of the most recent heartbeat in UTC. Null means none has been seen since start or
        /// since the last disconnect, which RefreshHeartbeatDisplay shows as grey Offline rather
        /// than red.
        /// </summary>
        private DateTime? _lastHeartbeatUtc;

        private Button _btnStartMacro;
        private Button _btnResumeMacro;
        private RadioButton _rbSinkAuto;
        private RadioButton _rbSinkForceHandshake;
        private RadioButton _rbSinkForceLegacy;
        /// <summary>
        /// Kept in step with the service's FeedbackTimeout: it is initialised from that value and
        /// writes it back on every change.
        /// </summary>
        private NumericUpDown _numFeedbackTimeout;

        /// <summary>
        /// These radios choose the type value sent with both state commands and macros: ToF gives
        /// 2, otherwise 1.
        /// </summary>
        private RadioButton _rbLaser;
        private RadioButton _rbToF;
        private ComboBox _cmbCamera;
        private Button _btnSendCamera;
        private NumericUpDown _numSlope;
        private NumericUpDown _numIntercept;
        private Button _btnSendCalibration;
        private RichTextBox _rtbLog;

        public MqttSpiralloSimulatorControl()
        {
            _mqttService = new MqttSimulatorService();
            // Log events go straight to AppendLog, which marshals itself onto the UI thread, so no
            // BeginInvoke is needed here.
            _mqttService.MessagePublished += (s, msg) => AppendLog(msg);
            _mqttService.MessageReceived += (s, msg) => AppendLog(msg);
            _mqttService.DeviceRegistrationReceived += (s, e) =>
            {
                // Service events may be raised on a non-UI thread; BeginInvoke queues the label
                // update onto the thread that owns this control without blocking the caller.
                this.BeginInvoke(new Action(() => UpdateDeviceRegistration(e)));
            };
            _mqttService.HeartbeatReceived += (s, deviceId) =>
            {
                this.BeginInvoke(new Action(() => UpdateHeartbeat()));
            };
            _mqttService.ConnectionStateChanged += (s, connected) =>
            {
                this.BeginInvoke(new Action(() => UpdateConnectionStatus(connected)));
            };
            _mqttService.BrokerStateChanged += (s, running) =>
            {
                this.BeginInvoke(new Action(() => UpdateBrokerStatus(running)));
            };

            // Re-evaluate heartbeat status twice a second so the "Online"/"Offline"
            // indicator falls back to Offline automatically once the device stops
            // publishing heartbeats.
            _heartbeatWatchdog = new Timer { Interval = 500 };
            _heartbeatWatchdog.Tick += (s, e) => RefreshHeartbeatDisplay();
            _heartbeatWatchdog.Start();

            InitializeControls();
        }

        private void InitializeControls()
        {
            int controlWidth = 345;
            int buttonWidth = 80;
            int smallButtonWidth = 70;
            int smallButtonWidth2 = 105;
            // firstButtonY = 345 - 70 * 2 = 205, used as the x position of the Send buttons in the
            // camera and calibration groups, so they end at 285 inside the 345 px group.
            int firstButtonY = controlWidth - smallButtonWidth * 2;
            this.AutoScroll = true;

            // Running top of the next group; each section adds its group height plus a 5 px gap,
            // e.g. 5 becomes 110 after the connection group.
            int currentY = 5;

            // =========================
            // Connection Section
            // =========================
            var grpConnection = CreateGroupBox("Broker & Connection", 5, currentY, controlWidth, 100);
            grpConnection.Controls.Add(CreateLabel("Host:", 5, 21));
            _txtHost = CreateTextBox("127.0.0.1", 70, 18, 110);
            // Port range 1–65535; this one value is used both as the broker's listening port and
            // as the port the client connects to.
            _numPort = CreateNumericUpDown(1990, 1, 65535, 190, 18, 60);
            grpConnection.Controls.Add(_txtHost);
            grpConnection.Controls.Add(_numPort);

            grpConnection.Controls.Add(CreateLabel("Client:", 5, 45));
            _txtClientId = CreateTextBox("OSD_MQTT_Sim", 70, 42, 110);
            grpConnection.Controls.Add(_txtClientId);

            _btnStartBrokerAndConnect = CreateButton("Start Broker & Connect", 5, 68, 160);
            _btnStartBrokerAndConnect.Click += async (s, e) => await StartBrokerAndConnectAsync();
            grpConnection.Controls.Add(_btnStartBrokerAndConnect);

            _btnDisconnect = CreateButton("Disconnect", 170, 68, 80);
            _btnDisconnect.Click += async (s, e) => await DisconnectAsync();
            grpConnection.Controls.Add(_btnDisconnect);

            // Both status labels sit 85 px in from the group width (x = 260).
            _lblBrokerStatus = new Label { Text = "Broker: Off", ForeColor = Color.Gray, Location = new Point(controlWidth - 85, 21), AutoSize = true };
            _lblStatus = new Label { Text = "Disconnected", ForeColor = Color.Red, Location = new Point(controlWidth - 85, 45), AutoSize = true };
            grpConnection.Controls.Add(_lblBrokerStatus);
            grpConnection.Controls.Add(_lblStatus);

            this.Controls.Add(grpConnection);
            currentY += 105;

            // =========================
            // Spirallo2 Device Status (filled in from registration/heartbeat)
            // =========================
            var grpDeviceStatus = CreateGroupBox("Spirallo2 Device Status", 5, currentY, controlWidth, 130);

            grpDeviceStatus.Controls.Add(CreateLabel("Display Name:", 5, 20));
            _lblDeviceDisplayName = new Label { Text = "-", Location = new Point(120, 20), AutoSize = true };
            grpDeviceStatus.Controls.Add(_lblDeviceDisplayName);

            grpDeviceStatus.Controls.Add(CreateLabel("Version:", 5, 42));
            _lblDeviceVersion = new Label { Text = "-", Location = new Point(120, 42), AutoSize = true };
            grpDeviceStatus.Controls.Add(_lblDeviceVersion);

            grpDeviceStatus.Controls.Add(CreateLabel("Product ID:", 5, 64));
            _lblDeviceProductId = new Label { Text = "-", Location = new Point(120, 64), AutoSize = true };
            grpDeviceStatus.Controls.Add(_lblDeviceProductId);

            grpDeviceStatus.Controls.Add(CreateLabel("Spirallo Sink:", 5, 86));
            _lblDeviceSink = new Label { Text = "-", Location = new Point(120, 86), AutoSize = true };
            grpDeviceStatus.Controls.Add(_lblDeviceSink);

            grpDeviceStatus.Controls.Add(CreateLabel("Heartbeat:", 5, 108));
            _lblHeartbeat = new Label { Text = "● Offline", ForeColor = Color.Gray, Location = new Point(120, 108), AutoSize = true };
            grpDeviceStatus.Controls.Add(_lblHeartbeat);

            this.Controls.Add(grpDeviceStatus);
            currentY += 135;

            // =========================
            // Macro Section (simulation of a real device)
            //
            // The radio buttons choose which flow the simulator runs; the timeout
            // controls how long it waits for feedback.
            // =========================
            var grpMacro = CreateGroupBox("Macro (simulate real IPEK device)", 5, currentY, controlWidth, 130);

            _btnStartMacro = CreateButton("Start Recording (macro)", 5, 20, 160);
            _btnStartMacro.Click += async (s, e) => await RunMacroAsync(isResume: false);
            grpMacro.Controls.Add(_btnStartMacro);

            _btnResumeMacro = CreateButton("Resume (macro)", 175, 20, 160);
            _btnResumeMacro.Click += async (s, e) => await RunMacroAsync(isResume: true);
            grpMacro.Controls.Add(_btnResumeMacro);

            grpMacro.Controls.Add(CreateLabel("Flow to simulate:", 5, 52));
            _rbSinkAuto = new RadioButton { Text = "Auto (observed sink)", Location = new Point(5, 70), AutoSize = true, Checked = true };
            _rbSinkForceHandshake = new RadioButton { Text = "Force handshake (sink+heartbeat)", Location = new Point(150, 70), AutoSize = true };
            _rbSinkForceLegacy = new RadioButton { Text = "Force legacy (no sink)", Location = new Point(5, 88), AutoSize = true };
            // CheckedChanged fires on the radio losing the check as well as on the one gaining it,
            // so each handler writes SinkOverride only when its own button is now checked. Auto is
            // checked in its initializer before any handler is attached, so at start the service
            // keeps its own SinkOverride.
            _rbSinkAuto.CheckedChanged += (s, e) => { if (_rbSinkAuto.Checked) _mqttService.SinkOverride = SinkSimulationMode.Auto; };
            _rbSinkForceHandshake.CheckedChanged += (s, e) => { if (_rbSinkForceHandshake.Checked) _mqttService.SinkOverride = SinkSimulationMode.ForceHandshake; };
            _rbSinkForceLegacy.CheckedChanged += (s, e) => { if (_rbSinkForceLegacy.Checked) _mqttService.SinkOverride = SinkSimulationMode.ForceLegacy; };
            grpMacro.Controls.Add(_rbSinkAuto);
            grpMacro.Controls.Add(_rbSinkForceHandshake);
            grpMacro.Controls.Add(_rbSinkForceLegacy);

            grpMacro.Controls.Add(CreateLabel("Feedback timeout (s):", 5, 108));
            // NumericUpDown rejects a Value outside Minimum..Maximum, so the service's initial
            // FeedbackTimeout must lie between 1 and 300 seconds for this line to succeed.
            _numFeedbackTimeout = CreateNumericUpDown((decimal)_mqttService.FeedbackTimeout.TotalSeconds, 1, 300, 150, 106, 60);
            _numFeedbackTimeout.ValueChanged += (s, e) => _mqttService.FeedbackTimeout = TimeSpan.FromSeconds((double)_numFeedbackTimeout.Value);
            grpMacro.Controls.Add(_numFeedbackTimeout);

            this.Controls.Add(grpMacro);
            currentY += 135;

            // =========================
            // State Commands Section
            // =========================
            var grpStates = CreateGroupBox("State Commands (manual)", 5, currentY, controlWidth, 165);

            _rbLaser = new RadioButton { Text = "Laser (type=1)", Location = new Point(5, 18), AutoSize = true, Checked = true };
            _rbToF = new RadioButton { Text = "ToF (type=2)", Location = new Point(140, 18), AutoSize = true };
            grpStates.Controls.Add(_rbLaser);
            grpStates.Controls.Add(_rbToF);

            // Each pair is a button caption and the numeric state value that SendStateAsync
            // publishes.
            var stateButtons = new[]
            {
                ("None(0)", 0),
                ("Selected(1)", 1),
                ("Preparing(2)", 2),
                ("Prepared(3)", 3),
                ("WaitingForRecording(4)", 4),
                ("Measuring(5)", 5),
                ("Paused(6)", 6),
                ("Finished(7)", 7),
                ("Canceled(8)", 8),
                ("Error(9)", 9)
            };

            // Three buttons per row, 100 px apart horizontally and 28 px per row: the ten buttons
            // fill rows at y 42, 70, 98 and 126, the last one alone at x 5, inside the 165 px high
            // group.
            int btnX = 5, btnY = 42, col = 3, i = 0;
            foreach (var (text, stateValue) in stateButtons)
            {
                var btn = CreateButton(text, btnX, btnY, buttonWidth);
                btn.Font = new Font(btn.Font.FontFamily, 7);
                // A per-iteration copy is captured so each button's click sends its own value.
                int capturedValue = stateValue;
                btn.Click += async (s, e) => await SendStateAsync(capturedValue);
                grpStates.Controls.Add(btn);

                btnX += buttonWidth + 20;
                i++;
                if (i % col == 0)
                {
                    btnX = 5;
                    btnY += 28;
                }
            }

            this.Controls.Add(grpStates);
            currentY += 170;

            // =========================
            // Camera ID Section
            // =========================
            var grpCamera = CreateGroupBox("Camera ID", 5, currentY, controlWidth, 55);
            _cmbCamera = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(5, 20), Width = 180 };
            // The combo lists CAMERA_MAP keys; SendCameraIdAsync maps the selected name back to
            // its ID string.
            foreach (var camera in CAMERA_MAP.Keys)
            {
                _cmbCamera.Items.Add(camera);
            }
            if (_cmbCamera.Items.Count > 0) _cmbCamera.SelectedIndex = 0;
            _btnSendCamera = CreateButton("Send", firstButtonY, 18, buttonWidth);
            _btnSendCamera.Click += async (s, e) => await SendCameraIdAsync();
            grpCamera.Controls.Add(_cmbCamera);
            grpCamera.Controls.Add(_btnSendCamera);
            this.Controls.Add(grpCamera);
            currentY += 60;

            // =========================
            // Laser Calibration Section
            // =========================
            var grpLaser = CreateGroupBox("Laser Calibration", 5, currentY, controlWidth, 70);
            grpLaser.Controls.Add(CreateLabel("Slope:", 5, 18));
            // Slope defaults to 1500 with three decimals and intercept to 0.015 with six decimals
            // in -10..10; both are converted to double when sent.
            _numSlope = CreateNumericUpDown(1500, 0, 99999, 80, 16, smallButtonWidth2);
            _numSlope.DecimalPlaces = 3;
            grpLaser.Controls.Add(_numSlope);

            grpLaser.Controls.Add(CreateLabel("Intercept:", 5, 46));
            _numIntercept = CreateNumericUpDown(0.015m, -10, 10, 80, 44, smallButtonWidth2);
            _numIntercept.DecimalPlaces = 6;
            grpLaser.Controls.Add(_numIntercept);

            _btnSendCalibration = CreateButton("Send", firstButtonY, 18, buttonWidth);
            _btnSendCalibration.Click += async (s, e) => await SendLaserCalibrationAsync();
            grpLaser.Controls.Add(_btnSendCalibration);
            this.Controls.Add(grpLaser);
            currentY += 75;

            // =========================
            // Log Section
            // =========================
            _rtbLog = new RichTextBox
            {
                Location = new Point(5, currentY),
                Size = new Size(controlWidth, 50),
                ReadOnly = true,
                Font = new Font("Consolas", 8)
            };
            this.Controls.Add(_rtbLog);

            this.Dock = DockStyle.Fill;
        }

        private async Task StartBrokerAndConnectAsync()
        {
            try
            {
                // The broker starts on the chosen port, then after a fixed 1 s delay the client
                // connects to the host field and the same port. If starting the broker throws, the
                // connect is skipped and only the error is logged.
                await _mqttService.StartBrokerAsync((int)_numPort.Value);
                await Task.Delay(1000); // Wait for broker to start
                await _mqttService.ConnectAsync(_txtHost.Text, (int)_numPort.Value, _txtClientId.Text);
            }
            catch (Exception ex)
            {
                AppendLog($"ERROR: {ex.Message}");
            }
        }

        private async Task DisconnectAsync()
        {
            try
            {
                // The client disconnects before the broker stops; if the disconnect throws,
                // StopBrokerAsync is never reached.
                await _mqttService.DisconnectAsync();
                await _mqttService.StopBrokerAsync();
            }
            catch (Exception ex)
            {
                AppendLog($"ERROR: {ex.Message}");
            }
        }

        private void UpdateConnectionStatus(bool connected)
        {
            _lblStatus.Text = connected ? "Connected" : "Disconnected";
            _lblStatus.ForeColor = connected ? Color.Green : Color.Red;
            // Losing the connection clears the device fields and heartbeat time, since they
            // describe a device seen over that connection.
            if (!connected)
            {
                ResetDeviceStatusDisplay();
            }
        }

        private void UpdateBrokerStatus(bool running)
        {
            _lblBrokerStatus.Text = running ? "Broker: On" : "Broker: Off";
            _lblBrokerStatus.ForeColor = running ? Color.Green : Color.Gray;
        }

        private async Task RunMacroAsync(bool isResume)
        {
            try
            {
                // Type follows the Laser/ToF radios of the manual state section.
                int type = _rbToF.Checked ? 2 : 1;
                bool success = isResume
                    ? await _mqttService.ResumeRecordingMacroAsync(type)
                    : await _mqttService.StartRecordingMacroAsync(type);
                // A false result only adds this log line, which points to earlier log entries for
                // the reason.
                if (!success)
                {
                    AppendLog("[MACRO] Did not reach Measuring - see log above for reason.");
                }
            }
            catch (Exception ex)
            {
                AppendLog($"ERROR: {ex.Message}");
            }
        }

        private void UpdateDeviceRegistration(DeviceRegistrationEventArgs e)
        {
            // Property names are matched case-insensitively; any other property is ignored and
            // changes nothing.
            switch (e.Property.ToLowerInvariant())
            {
                case "display_name":
                    _lblDeviceDisplayName.Text = e.Value;
                    break;
                case "version":
                    _lblDeviceVersion.Text = e.Value;
                    break;
                case "product_id":
                    _lblDeviceProductId.Text = e.Value;
                    break;
                case "spirallo_sink":
                    // The sink counts as present for any non-blank value other than "0" after
                    // trimming: " 1 " gives Yes, while "0 ", "" and null give No.
                    bool sinkPresent = !string.IsNullOrWhiteSpace(e.Value) && e.Value.Trim() != "0";
                    _lblDeviceSink.Text = sinkPresent ? "Yes" : "No";
                    _lblDeviceSink.ForeColor = sinkPresent ? Color.Green : Color.Gray;
                    break;
            }
        }

        private void UpdateHeartbeat()
        {
            // Stored in UTC so the age check in RefreshHeartbeatDisplay is not affected by local
            // clock shifts; it is only converted to local time for display.
            _lastHeartbeatUtc = DateTime.UtcNow;
            RefreshHeartbeatDisplay();
        }

        /// <summary>
        /// Called both on each heartbeat and on each watchdog tick, so the indicator changes to
        /// Offline without any new message arriving.
        /// </summary>
        private void RefreshHeartbeatDisplay()
        {
            if (_lblHeartbeat == null) return;

            if (_lastHeartbeatUtc == null)
            {
                _lblHeartbeat.Text = "● Offline";
                _lblHeartbeat.ForeColor = Color.Gray;
                return;
            }

            // Example: with a last heartbeat at 10:00:00.000, a tick at 10:00:02.600 gives 2.6 s >
            // 2.5, so red Offline with a seconds-only time; at 10:00:02.400 it stays green with
            // milliseconds. With 500 ms ticks, Offline shows within about 3 s of the last
            // heartbeat.
            TimeSpan sinceLast = DateTime.UtcNow - _lastHeartbeatUtc.Value;
            if (sinceLast.TotalSeconds > 2.5)
            {
                _lblHeartbeat.Text = $"● Offline (last: {_lastHeartbeatUtc.Value.ToLocalTime():HH:mm:ss})";
                _lblHeartbeat.ForeColor = Color.Red;
            }
            else
            {
                _lblHeartbeat.Text = $"● Online (last: {_lastHeartbeatUtc.Value.ToLocalTime():HH:mm:ss.fff})";
                _lblHeartbeat.ForeColor = Color.Green;
            }
        }

        private void ResetDeviceStatusDisplay()
        {
            _lblDeviceDisplayName.Text = "-";
            _lblDeviceVersion.Text = "-";
            _lblDeviceProductId.Text = "-";
            _lblDeviceSink.Text = "-";
            // Black resets the green or grey colour set by a previous Yes/No.
            _lblDeviceSink.ForeColor = Color.Black;
            // Clearing the timestamp makes the heartbeat show grey Offline, not red, until a new
            // heartbeat arrives.
            _lastHeartbeatUtc = null;
            RefreshHeartbeatDisplay();
        }

        private async Task SendStateAsync(int stateValue)
        {
            try
            {
                // The state value comes from the clicked button; the type is read from the radios
                // at click time.
                int type = _rbToF.Checked ? 2 : 1;
                await _mqttService.PublishStateAsync(type, stateValue);
            }
            catch (Exception ex)
            {
                AppendLog($"ERROR: {ex.Message}");
            }
        }

        private async Task SendCameraIdAsync()
        {
            // With nothing selected, or a name missing from CAMERA_MAP, nothing is published and
            // nothing is logged.
            if (_cmbCamera.SelectedItem == null) return;
            string camera = _cmbCamera.SelectedItem.ToString();
            if (CAMERA_MAP.TryGetValue(camera, out string cameraId))
            {
                try
                {
                    await _mqttService.PublishCameraIdAsync(cameraId);
                }
                catch (Exception ex)
                {
                    AppendLog($"ERROR: {ex.Message}");
                }
            }
        }

        private async Task SendLaserCalibrationAsync()
        {
            try
            {
                await _mqttService.PublishLaserCalibrationAsync(
                    (double)_numSlope.Value,
                    (double)_numIntercept.Value);
            }
            catch (Exception ex)
            {
                AppendLog($"ERROR: {ex.Message}");
            }
        }

        private void AppendLog(string message)
        {
            // Callable from any thread: off the UI thread it re-queues itself via BeginInvoke and
            // returns, so the write happens later in posting order.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => AppendLog(message)));
                return;
            }

            string timestamp = DateTime.Now.ToString("HH:mm:ss.fff");
            _rtbLog.AppendText($"[{timestamp}] {message}\n");
            _rtbLog.ScrollToCaret();

            // Keep log size manageable
            if (_rtbLog.TextLength > 10000)
            {
                // Once the text passes 10000 characters only the last 5000 are kept, e.g. at 10040
                // characters everything before index 5040 is dropped; the cut can fall in the
                // middle of a line.
                _rtbLog.Text = _rtbLog.Text.Substring(_rtbLog.TextLength - 5000);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is stopped before the controls are disposed so no further Tick updates
                // them; the service is disposed together with this control.
                _heartbeatWatchdog?.Stop();
                _heartbeatWatchdog?.Dispose();
                _mqttService?.Dispose();
            }
            base.Dispose(disposing);
        }

        // Helper methods for control creation
        private static GroupBox CreateGroupBox(string text, int x, int y, int width, int height)
        {
            return new GroupBox
            {
                Text = text,
                Location = new Point(x, y),
                Size = new Size(width, height)
            };
        }

        private static Label CreateLabel(string text, int x, int y)
        {
            return new Label { Text = text, Location = new Point(x, y), AutoSize = true };
        }

        private static TextBox CreateTextBox(string defaultValue, int x, int y, int width)
        {
            return new TextBox { Text = defaultValue, Location = new Point(x, y), Width = width };
        }

        /// <summary>
        /// Minimum and Maximum are set before Value because Value is checked against the current
        /// bounds; with the default 0–100 range, assigning 1990 first would throw.
        /// </summary>
        private static NumericUpDown CreateNumericUpDown(decimal defaultValue, decimal min, decimal max, int x, int y, int width)
        {
            return new NumericUpDown
            {
                Minimum = min,
                Maximum = max,
                Value = defaultValue,
                Location = new Point(x, y),
                Width = width
            };
        }

        private static Button CreateButton(string text, int x, int y, int width)
        {
            // Every button gets the same fixed 24 px height; only text, position and width vary.
            return new Button { Text = text, Location = new Point(x, y), Width = width, Height = 24 };
        }
    }
}
