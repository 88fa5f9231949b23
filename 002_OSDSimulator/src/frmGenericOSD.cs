/*
 * Runs one chosen serial control-unit simulator and previews the text overlay it produces over a
 * still pipe picture. The constructor builds the overlay renderer, the value objects and one
 * numeric editor per measured value. Start and Stop create or close the simulator picked by its
 * list index. Simulators call the ovl* methods and write the public value fields, possibly from
 * their own threads. Each timer tick then runs the simulator's DoTick, copies changed values into
 * the editors and updates the labels; it recomposes the picture only when the overlay has been
 * flagged as changed, and edits made in the window write the same fields back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.VideoOverlay;

namespace OSD_Simulator
{
    /// <summary>
    /// Main window: picks a simulated control unit and a COM port, runs it (DoTick from the timer)
    /// and shows the overlay it draws over a simulated video picture. The simulators write the
    /// measured values, the overlay objects (oo*) and the text layer (ovl*) directly, also from
    /// their serial threads; the timer brings the window up to date.
    /// </summary>
    public partial class frmGenericOSD : Form
    {
        /// <summary>
        /// Size in pixels of both the overlay and the background bitmap, so the rendered overlay
        /// covers the whole frame pixel for pixel.
        /// </summary>
        private const int OVERLAY_WIDTH = 720;
        private const int OVERLAY_HEIGHT = 576;
        /// <summary>
        /// Number of status lines, which take the bottom rows of the overlay; also the length of
        /// both status arrays.
        /// </summary>
        private const int STATUS_LINES = 4;

        /// <summary>
        /// Display names in list order; each position must match its case number in
        /// CreateSimulator, since the selected index picks both.
        /// </summary>
        private static readonly string[] SIMULATOR_NAMES =
        {
            "iPEK VC (DCX CVO)",
            "JT Kanda",
            "MiniCam CCU",
            "itv HD DE",
            "ITDV robot"
        };

        // ------------------------------- values the simulators read and write -------------------------------

        public string m_VersionInfo = string.Empty;
        /// <summary>0: no pan/tilt head, 1: pan and rotation, 2: pan, rotation and tilt.</summary>
        public int PanTiltMode = 1;
        /// <summary>
        /// Shown on every tick and reset to zero by StartSimulator.
        /// </summary>
        public int m_Timeouts;

        /// <summary>
        /// Measured values: the simulators and the editors both write these, and UpdateValueTexts
        /// formats them into the matching oo* objects.
        /// </summary>
        public double valDistanceMain { get; set; }
        public double valDistanceLat { get; set; }
        public double m_valInclinationL;
        public double m_valInclinationT;
        public double m_valPan;
        public double m_valRotation;
        public double m_valTilt;
        public double m_valPressure;
        public double m_valTemperature;

        /// <summary>
        /// Overlay value objects, created in the constructor and each bound to m_Overlay.
        /// </summary>
        public OSDObject ooDate;
        public OSDObject ooTime;
        public OSDObject ooVCRTime;
        public OSDObject ooDistMain;
        public OSDObject ooDistSat;
        public OSDObject ooInclinationL;
        public OSDObject ooInclinationT;
        public OSDObject ooPanPos;
        public OSDObject ooRotationPos;
        public OSDObject ooPressure;
        public OSDObject ooTemperature;
        public OSDObject ooLogo;
        /// <summary>
        /// Every value object, so that ovlCLS can draw each one again after clearing the text
        /// layer.
        /// </summary>
        public OSDObject[] AllObjects;

        // ------------------------------- locals -------------------------------

        private readonly OverlayRenderer m_Overlay = new OverlayRenderer(OVERLAY_WIDTH, OVERLAY_HEIGHT);
        /// <summary>
        /// Built once and disposed with the form; each frame is a copy of it.
        /// </summary>
        private readonly Bitmap m_Background;
        /// <summary>
        /// Guards the status texts, the on/off flags and the current line, because simulators may
        /// call the status methods from their serial threads.
        /// </summary>
        private readonly object m_StatusLocker = new object();
        private readonly string[] m_StatusLineText = new string[STATUS_LINES];
        private readonly bool[] m_StatusLineOn = new bool[STATUS_LINES];
        /// <summary>
        /// 1-based number of the line that ovlWriteStatusLineText writes; it moves whenever a line
        /// is switched on.
        /// </summary>
        private int m_CurrentStatusLine = 1;
        /// <summary>
        /// Set by OverlayChanged and ScreenOnOff, possibly from another thread, hence volatile;
        /// OnTick rebuilds the picture only while it is true.
        /// </summary>
        private volatile bool m_OverlayDirty = true;
        /// <summary>
        /// One entry per measured value, in the order they are added; OnTick relies on entries 4, 5
        /// and 6 being pan, rotation and tilt.
        /// </summary>
        private readonly List<ValueEditor> m_Editors = new List<ValueEditor>();
        /// <summary>
        /// True while SyncEditors writes into the editors, so their ValueChanged handlers do not
        /// write the same value back.
        /// </summary>
        private bool m_Syncing;
        /// <summary>
        /// Running simulator, or null when stopped; the buttons and inputs follow it through
        /// UpdateRunState.
        /// </summary>
        private IOSDSimulators m_Simulator;

        /// <summary>
        /// Pairs an editor with accessors for the field it shows, so that SyncEditors and the
        /// change handler can work on any value.
        /// </summary>
        private sealed class ValueEditor
        {
            public NumericUpDown Editor;
            public Func<double> Get;
            public Action<double> Set;
        }

        public frmGenericOSD()
        {
            // The controls must exist first, because the editors go into grpValues and the names
            // into cmbSimulator.
            InitializeComponent();

            m_Overlay.Enabled = true;
            // Any change to the overlay flags the frame for recomposition on the next tick.
            m_Overlay.OverlayChanged += (s, e) => m_OverlayDirty = true;
            m_Background = CreateBackground();

            DateTime now = DateTime.Now;
            ooDate = new OSDObject(m_Overlay, "Date", 2, 2, now.ToShortDateString(), true);
            ooTime = new OSDObject(m_Overlay, "Time", 14, 2, now.ToLongTimeString(), true);
            ooVCRTime = new OSDObject(m_Overlay, "VCRTime", 26, 2, "00:00:00", false);
            ooLogo = new OSDObject(m_Overlay, "Logo", 44, 2, "LOGO", false);
            ooDistMain = new OSDObject(m_Overlay, "DistMain", 2, 3, null, true);
            ooDistSat = new OSDObject(m_Overlay, "DistSat", 14, 3, null, false);
            ooInclinationL = new OSDObject(m_Overlay, "InclinationL", 2, 4, null, true);
            ooInclinationT = new OSDObject(m_Overlay, "InclinationT", 14, 4, null, false);
            ooPanPos = new OSDObject(m_Overlay, "PanPos", 2, 5, null, false);
            ooRotationPos = new OSDObject(m_Overlay, "RotationPos", 14, 5, null, false);
            ooPressure = new OSDObject(m_Overlay, "Pressure", 2, 6, null, false);
            ooTemperature = new OSDObject(m_Overlay, "Temperature", 14, 6, null, false);
            AllObjects = new[]
            {
                ooDate, ooTime, ooVCRTime, ooLogo, ooDistMain, ooDistSat, ooInclinationL, ooInclinationT,
                ooPanPos, ooRotationPos, ooPressure, ooTemperature
            };

            // The order of these calls fixes the editor indices used in OnTick and the vertical
            // position of each row.
            AddValueEditor("Distance main [m]", 2, -9999, 99999, () => valDistanceMain, v => valDistanceMain = v);
            AddValueEditor("Distance lateral [m]", 2, -9999, 99999, () => valDistanceLat, v => valDistanceLat = v);
            AddValueEditor("Inclination long.", 1, -360, 360, () => m_valInclinationL, v => m_valInclinationL = v);
            AddValueEditor("Inclination trans.", 1, -360, 360, () => m_valInclinationT, v => m_valInclinationT = v);
            AddValueEditor("Pan [°]", 0, -360, 360, () => m_valPan, v => m_valPan = v);
            AddValueEditor("Rotation [°]", 0, -360, 360, () => m_valRotation, v => m_valRotation = v);
            AddValueEditor("Tilt [°]", 0, -360, 360, () => m_valTilt, v => m_valTilt = v);
            AddValueEditor("Pressure [mbar]", 0, 0, 200000, () => m_valPressure, v => m_valPressure = v);
            AddValueEditor("Temperature [°C]", 1, -100, 200, () => m_valTemperature, v => m_valTemperature = v);
            // Gives the value objects their texts before any simulator runs, with ° as the
            // inclination unit.
            UpdateValueTexts();

            cmbSimulator.Items.AddRange(SIMULATOR_NAMES);
            // Selecting the first entry means btnStart always passes a valid index.
            cmbSimulator.SelectedIndex = 0;
            UpdateRunState();
        }

        // =============================== overlay, called by the simulators ===============================

        /// <summary>
        /// Clears the text layer; the value objects and status lines that are on are drawn again.
        /// </summary>
        public void ovlCLS()
        {
            m_Overlay.Clear();
            foreach (OSDObject obj in AllObjects)
            {
                obj.Redraw();
            }

            // The status arrays are read under the lock because the status methods may be running
            // on other threads at the same time.
            lock (m_StatusLocker)
            {
                for (int line = 1; line <= STATUS_LINES; line++)
                {
                    // Lines that are off or have no text are only erased, not written.
                    DrawStatusLine(line);
                }
            }
        }

        public void ovlWriteText(int col, int row, string text)
        {
            m_Overlay.WriteText(col, row, text);
        }

        /// <summary>
        /// Takes row before col, unlike ovlWriteText; the values are passed on to the renderer in
        /// col, row order.
        /// </summary>
        public void ovlWriteTextWithColor(Color foreColor, Color backColor, int row, int col, string text)
        {
            m_Overlay.WriteTextWithColor(foreColor, backColor, col, row, text);
        }

        /// <summary>
        /// Colours of the text written by ovlWriteText from now on.
        /// </summary>
        public void ovlSetTextColor(Color foreColor, Color backColor)
        {
            m_Overlay.SetDefaultColor(foreColor, backColor);
        }

        /// <summary>
        /// Shows or hides status line 1..4, the bottom four rows of the overlay (line 4 is the last
        /// row). A line switched on becomes the one ovlWriteStatusLineText writes.
        /// </summary>
        public void ovlStatusLineOnOff(int line, bool on)
        {
            // Line numbers outside 1..4 are ignored without error.
            if (line < 1 || line > STATUS_LINES)
            {
                return;
            }

            lock (m_StatusLocker)
            {
                // Switching a line off keeps its text and leaves the current line unchanged, so
                // switching it on again shows the old text.
                m_StatusLineOn[line - 1] = on;
                if (on)
                {
                    m_CurrentStatusLine = line;
                }

                DrawStatusLine(line);
            }
        }

        /// <summary>
        /// Stores the text for the current status line and draws it; while that line is off, the
        /// text is kept and appears once the line is switched on.
        /// </summary>
        public void ovlWriteStatusLineText(string text)
        {
            lock (m_StatusLocker)
            {
                m_StatusLineText[m_CurrentStatusLine - 1] = text;
                DrawStatusLine(m_CurrentStatusLine);
            }
        }

        /// <summary>
        /// Switches the whole overlay on or off; the video picture stays.
        /// </summary>
        public void ScreenOnOff(bool on)
        {
            // The flag is set here so that the next tick recomposes the frame with or without the
            // overlay.
            m_Overlay.Enabled = on;
            m_OverlayDirty = true;
        }

        // =============================== running a simulator ===============================

        /// <summary>
        /// Starts simulator number index (order of the list) on a COM port; false when the port
        /// cannot be opened.
        /// </summary>
        internal bool StartSimulator(int index, int comPort)
        {
            // Only one simulator runs at a time, so a running one is closed before the new one is
            // created.
            StopSimulator();
            // Read-outs are reset so the previous simulator's values do not show; PanTiltMode
            // returns to 1 (pan and rotation) until the new simulator sets it.
            m_VersionInfo = string.Empty;
            m_Timeouts = 0;
            PanTiltMode = 1;

            IOSDSimulators simulator = CreateSimulator(index);
            // On failure m_Simulator stays null, because the old simulator was already stopped, so
            // the window shows the stopped state with this error text.
            if (!simulator.Init(comPort))
            {
                lblStatus.Text = "COM" + comPort + " (" + clsSerial.GetPortName(comPort) + ") could not be opened.";
                return false;
            }

            // The checkbox handler only reaches a running simulator, so the checkbox's current
            // state is handed over here.
            simulator.LogSerialData = chkLogSerial.Checked;
            m_Simulator = simulator;
            lblStatus.Text = SIMULATOR_NAMES[index] + " running on COM" + comPort + " (" + clsSerial.GetPortName(comPort) + ")";
            // The value texts depend on the simulator's InclinationUnit and are redone for the new
            // simulator.
            UpdateValueTexts();
            UpdateRunState();
            return true;
        }

        internal void StopSimulator()
        {
            // Stopping when nothing runs does nothing, so StartSimulator and form closing can call
            // it at any time.
            if (m_Simulator == null)
            {
                return;
            }

            m_Simulator.Close();
            m_Simulator = null;
            lblStatus.Text = "Stopped";
            UpdateRunState();
        }

        /// <summary>
        /// One timer step: the simulator's tick, then values, labels and picture.
        /// </summary>
        internal void OnTick()
        {
            // DoTick runs first so that any values it changes are shown in the same tick.
            if (m_Simulator != null)
            {
                m_Simulator.DoTick();
            }

            SyncEditors();
            lblVersion.Text = "Version: " + m_VersionInfo;
            lblTimeouts.Text = "Timeouts: " + m_Timeouts;
            // A value of 0 means no telegram yet; otherwise the age is the millisecond timer minus
            // the last activity time, for example 12500 - 12300 = 200 ms ago.
            int lastActivity = m_Simulator != null ? m_Simulator.LastActivityTime : 0;
            lblActivity.Text = lastActivity != 0
                ? "Last telegram: " + (TimeBase.msTimer - lastActivity) + " ms ago"
                : "Last telegram: -";
            // Entries 4 to 6 are pan, rotation and tilt by add order: mode 0 disables all three, 1
            // enables pan and rotation, and 2 also enables tilt.
            m_Editors[4].Editor.Enabled = PanTiltMode >= 1;
            m_Editors[5].Editor.Enabled = PanTiltMode >= 1;
            m_Editors[6].Editor.Enabled = PanTiltMode >= 2;

            // The picture is rebuilt only when something changed, not on every 100 ms tick.
            if (m_OverlayDirty)
            {
                ComposeFrame();
            }
        }

        private IOSDSimulators CreateSimulator(int index)
        {
            // Case numbers follow the order of SIMULATOR_NAMES; any other index throws.
            switch (index)
            {
                case 0:
                    return new DeviceSim_IpekVC(this);
                case 1:
                    return new DeviceSim_JTKanda(this);
                case 2:
                    return new DeviceSim_MiniCamCCU(this);
                case 3:
                    return new DeviceSim_itv_HD_DE(this);
                case 4:
                    return new DeviceSim_ITDV_robot(this);
                default:
                    throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        // =============================== window ===============================

        private void AddValueEditor(string caption, int decimals, decimal min, decimal max, Func<double> get, Action<double> set)
        {
            // Rows are 28 pixels apart starting at y = 22, so the fifth editor (Count 4) sits at
            // 22 + 4 * 28 = 134.
            int y = 22 + m_Editors.Count * 28;
            var label = new Label { Text = caption, Location = new Point(8, y + 3), AutoSize = true };
            // Editors with decimals step by 0.1 and whole-number ones by 1; min and max bound both
            // user input and the values shown by SyncEditors.
            var editor = new NumericUpDown
            {
                DecimalPlaces = decimals,
                Minimum = min,
                Maximum = max,
                Increment = decimals > 0 ? 0.1m : 1m,
                Location = new Point(170, y),
                Width = 110
            };
            var valueEditor = new ValueEditor { Editor = editor, Get = get, Set = set };
            // User changes write the field and refresh the overlay texts; changes made by
            // SyncEditors are skipped through m_Syncing.
            editor.ValueChanged += (s, e) =>
            {
                if (m_Syncing)
                {
                    return;
                }

                set((double)editor.Value);
                UpdateValueTexts();
            };
            grpValues.Controls.Add(label);
            grpValues.Controls.Add(editor);
            m_Editors.Add(valueEditor);
        }

        /// <summary>
        /// Shows values a simulator changed (for example a distance set over the serial port).
        /// </summary>
        private void SyncEditors()
        {
            m_Syncing = true;
            try
            {
                foreach (ValueEditor valueEditor in m_Editors)
                {
                    decimal value = (decimal)valueEditor.Get();
                    // NumericUpDown throws on a Value outside Minimum..Maximum, so values are
                    // clamped first: a distance of 123456 shows as 99999 while the field keeps
                    // 123456.
                    value = Math.Max(valueEditor.Editor.Minimum, Math.Min(valueEditor.Editor.Maximum, value));
                    // Assigning only when the value differs avoids raising ValueChanged on every
                    // tick.
                    if (valueEditor.Editor.Value != value)
                    {
                        valueEditor.Editor.Value = value;
                    }
                }
            }
            finally
            {
                // Cleared in finally so that a failing assignment does not leave user edits
                // ignored from then on.
                m_Syncing = false;
            }
        }

        private void UpdateValueTexts()
        {
            // Inclination texts use the running simulator's unit, or ° when none runs; pan and
            // rotation always use °.
            string unit = m_Simulator != null ? m_Simulator.InclinationUnit : "°";
            // The formats fix the decimals, so 3.14159 becomes "3.14" as a distance and "3.1" plus
            // the unit as an inclination.
            ooDistMain.sValue = valDistanceMain.ToString("0.00");
            ooDistSat.sValue = valDistanceLat.ToString("0.00");
            ooInclinationL.sValue = m_valInclinationL.ToString("0.0") + unit;
            ooInclinationT.sValue = m_valInclinationT.ToString("0.0") + unit;
            ooPanPos.sValue = m_valPan.ToString("0") + "°";
            ooRotationPos.sValue = m_valRotation.ToString("0") + "°";
            ooPressure.sValue = m_valPressure.ToString("0") + " mbar";
            ooTemperature.sValue = m_valTemperature.ToString("0.0") + " °C";
        }

        private void UpdateRunState()
        {
            // Type and port are locked while a simulator runs, so they can change only after Stop.
            bool running = m_Simulator != null;
            btnStart.Enabled = !running;
            btnStop.Enabled = running;
            cmbSimulator.Enabled = !running;
            nudComPort.Enabled = !running;
        }

        /// <summary>
        /// Status line n is overlay row Rows - 4 + n; a line that is off is erased.
        /// </summary>
        private void DrawStatusLine(int line)
        {
            int row = m_Overlay.Rows - STATUS_LINES + line;
            // The whole row is erased first so that a shorter new text leaves nothing of the old
            // one.
            m_Overlay.DeleteText(1, row, m_Overlay.Cols);
            if (m_StatusLineOn[line - 1] && !string.IsNullOrEmpty(m_StatusLineText[line - 1]))
            {
                m_Overlay.WriteText(1, row, m_StatusLineText[line - 1]);
            }
        }

        /// <summary>
        /// A still picture standing in for the camera: a dark pipe seen from inside.
        /// </summary>
        private static Bitmap CreateBackground()
        {
            // 32-bit ARGB so the clone matches the pixel format that ComposeFrame locks for the
            // renderer.
            var bitmap = new Bitmap(OVERLAY_WIDTH, OVERLAY_HEIGHT, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var wall = new LinearGradientBrush(new Rectangle(0, 0, OVERLAY_WIDTH, OVERLAY_HEIGHT),
                       Color.FromArgb(70, 62, 50), Color.FromArgb(25, 22, 18), LinearGradientMode.Vertical))
            using (var hole = new SolidBrush(Color.FromArgb(8, 8, 8)))
            using (var joint = new Pen(Color.FromArgb(95, 85, 70), 3))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // A vertical gradient forms the pipe wall, two rings the joints and a dark disc
                // the far opening, all centred on (360, 290).
                g.FillRectangle(wall, 0, 0, OVERLAY_WIDTH, OVERLAY_HEIGHT);
                g.DrawEllipse(joint, 110, 40, 500, 500);
                g.DrawEllipse(joint, 210, 140, 300, 300);
                g.FillEllipse(hole, 300, 230, 120, 120);
            }

            return bitmap;
        }

        /// <summary>
        /// Blends the overlay onto a copy of the video picture and shows it.
        /// </summary>
        private void ComposeFrame()
        {
            // Cleared before rendering, so a change made during rendering flags the frame again
            // for the next tick.
            m_OverlayDirty = false;
            // Rendering into a clone keeps m_Background unchanged for later frames.
            var frame = (Bitmap)m_Background.Clone();
            BitmapData data = frame.LockBits(new Rectangle(0, 0, frame.Width, frame.Height), ImageLockMode.ReadWrite,
                PixelFormat.Format32bppArgb);
            try
            {
                // The renderer writes straight into the locked pixels, with Stride as the byte
                // length of one row.
                m_Overlay.RenderOnFrame(data.Scan0, frame.Width, frame.Height, data.Stride);
            }
            finally
            {
                // Unlocked in finally so the bitmap stays usable even if rendering throws.
                frame.UnlockBits(data);
            }

            // The previous frame is disposed only after the PictureBox shows the new one, which
            // releases its GDI+ memory.
            Image old = pbVideo.Image;
            pbVideo.Image = frame;
            if (old != null)
            {
                old.Dispose();
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // SelectedIndex is the list position that CreateSimulator maps; the port number comes
            // from the 1..256 field.
            StartSimulator(cmbSimulator.SelectedIndex, (int)nudComPort.Value);
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            StopSimulator();
        }

        private void chkLogSerial_CheckedChanged(object sender, EventArgs e)
        {
            if (m_Simulator != null)
            {
                m_Simulator.LogSerialData = chkLogSerial.Checked;
            }
        }

        private void tmrTick_Tick(object sender, EventArgs e)
        {
            OnTick();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The timer stops first so that no tick calls DoTick while or after the simulator is
            // being closed.
            tmrTick.Stop();
            StopSimulator();
            base.OnFormClosing(e);
        }
    }
}
