/*
 * A live-video picture box that either passes mouse input straight to a ValvaRiaCOMM object or
 * drives an on-screen-display object itself. SetReferingObjects must be called first. It stores
 * the comm object, queries the external-mouse feature to pick the mode, and creates the cursor
 * timer. In pass-through mode, each mouse event is forwarded with the control's window handle.
 * Otherwise, a left press on a selected OSD object starts a 100 ms timer that sends the latest
 * cursor position. Wheel notches adjust the object, and release stops the timer and sends an
 * access-token call.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using TORLATIX.App.ValvaRia.VX.UI;

using TORLATIX.Core;

namespace TORLATIX.App.ValvaRia.VX
{
    public class LiveVideoPictureBox : PictureBoxWithDoubleClick
    {
        #region Member
        /// <summary>
        /// Assigned in SetReferingObjects and target of every forwarded event and OSD function
        /// call; the handlers reach it only after that call has set the mode or created the timer.
        /// </summary>
        private ValvaRiaCOMM_V4.ValvaRiaCOMM m_ValvaRiaCOMM;

        private global::ValvaRia.VideoInterfaces.IclsVCR m_VCR;

        // Folgende Members beschreiben die Eigenschaften
        // der gesamtem Mouse-Steuerung!

        private bool m_MoveActive;
        /// <summary>
        /// Set by any left press, with or without Ctrl, and cleared on release; the wheel changes
        /// the OSD object only while it is set.
        /// </summary>
        private bool m_WheelActive;
        /// <summary>
        /// OSD_NOTHING makes presses do nothing; OSD_ALL_OBJECTS makes the wheel do nothing.
        /// </summary>
        private global::ValvaRia.VideoInterfaces.OSDObjects m_MouseObject = global::ValvaRia.VideoInterfaces.OSDObjects.OSD_NOTHING;

        /// <summary>
        /// Set by the press and by moves, cleared by the timer tick, so at most one cursor update
        /// is sent per tick however many moves occur.
        /// </summary>
        private bool m_NewMousePos;

        /// <summary>
        /// Null until SetReferingObjects creates it, which is why the press and release handlers
        /// check it.
        /// </summary>
        private Timer m_TimerMouseMove;

        private bool m_SendVideoMouseEvents = false;   // mouse events are send to ValvaRiaCOMM

        /// <summary>
        /// True on Windows 10 or later; there a pass-through press does not take focus.
        /// </summary>
        private bool m_IsWin10;
        #endregion

        #region Initialization
        public LiveVideoPictureBox() 
        {
            Initialize();
        }

        private void Initialize()
        {
            // When DesignMode reports true, no mouse or resize handlers are attached.
            if (!DesignMode)
            {
                InitializeEventHandlers();
            }
        }

        private void InitializeEventHandlers()
        {
            MouseDown += LiveVideoPictureBox_MouseDown;
            MouseMove += LiveVideoPictureBox_MouseMove;
            MouseUp += LiveVideoPictureBox_MouseUp;
            MouseWheel += LiveVideoPictureBox_MouseWheel;

            Resize += LiveVideoPictureBox_Resize;
        }

        bool IsDisposed_VideoContainer = false;
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls return at once, so handlers are detached and
            // base.Dispose runs once.
            if (IsDisposed_VideoContainer) return;
            IsDisposed_VideoContainer = true;

            if (disposing)
            {
                MouseDown -= LiveVideoPictureBox_MouseDown;
                MouseMove -= LiveVideoPictureBox_MouseMove;
                MouseUp -= LiveVideoPictureBox_MouseUp;
                MouseWheel -= LiveVideoPictureBox_MouseWheel;

                Resize -= LiveVideoPictureBox_Resize;

                // The timer is null if SetReferingObjects was never called.
                if (m_TimerMouseMove != null)
                {
                    m_TimerMouseMove.Stop();
                    m_TimerMouseMove.Tick -= TimerMouseMove_Tick;
                    m_TimerMouseMove.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Eventhandling
        private void LiveVideoPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_SendVideoMouseEvents)
            {
                if (!m_IsWin10)
                {
                    Select();
                }
                // Returning here skips all OSD handling in pass-through mode.
                m_ValvaRiaCOMM.MouseDown(e, Handle);
                return;
            }

            if (m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_NOTHING)
            {
                return;
            }

            // The timer exists only after SetReferingObjects. Before that, a press does nothing.
            if (m_TimerMouseMove == null)
            {
                return;
            }

            Select();
            if (e.Button == MouseButtons.Left)
            {
                m_WheelActive = true;

                // Only Ctrl alone is compared, so Ctrl+left enables the wheel without cursor
                // tracking, while Ctrl+Shift+left still tracks.
                if (Control.ModifierKeys != Keys.Control)
                {
                    m_MoveActive = true;
                    // Marked dirty so the first tick sends the press position even if the mouse
                    // never moves.
                    m_NewMousePos = true;
                    m_TimerMouseMove.Interval = 100;
                    m_TimerMouseMove.Enabled = true;
                }
            }
        }

        private void LiveVideoPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_SendVideoMouseEvents)
            {
                m_ValvaRiaCOMM.MouseUp(e, Handle);
                return;
            }

            if (m_TimerMouseMove == null)
            {
                return;
            }

            // The timer stops before the OSD_NOTHING check, so it also stops if the object was
            // cleared during a drag.
            m_TimerMouseMove.Enabled = false;

            if (m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_NOTHING)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                // A left release sends FUNC_ALLOW_ACCESSTOKEN with zero arguments.
                m_ValvaRiaCOMM.ExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.FUNC_ALLOW_ACCESSTOKEN, 0, 0, 0,
                    null);
            }

            m_MoveActive = false;
            m_WheelActive = false;
        }

        private void LiveVideoPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_SendVideoMouseEvents)
            {
                m_ValvaRiaCOMM.MouseMove(e, Handle);
                return;
            }

            // Moves only mark the position dirty; the send happens in the timer tick, limiting
            // updates to one per 100 ms.
            if (m_MoveActive)
            {
                m_NewMousePos = true;
            }
        }

        private void LiveVideoPictureBox_MouseWheel(object sender, MouseEventArgs e)
        {
            if (m_SendVideoMouseEvents)
            {
                m_ValvaRiaCOMM.MouseWheel(e, Handle);
                return;
            }

            if (m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_ALL_OBJECTS)
            {
                return;
            }

            if (m_WheelActive)
            {
                if (m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_CURSOR
                 || m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_NETWORK
                 || m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_ELEVATION_VIDEO
                 || m_MouseObject == global::ValvaRia.VideoInterfaces.OSDObjects.OSD_ELEVATION_IMAGE)
                {
                    // Integer division happens before scaling: Delta 240 gives 2, times 15, so 30;
                    // Delta 60 gives 0, so a partial notch sends 0.
                    m_ValvaRiaCOMM.GraObjExecuteFunction(
                        global::ValvaRia.VideoInterfaces.Functions.FUNC_GRAOBJ_SET_WHEEL, m_MouseObject,
                        (float)((e.Delta / 120) * 15), null);
                }
                else
                {
                    // Other objects get whole notches: Delta 240 sends 2.0, Delta -120 sends -1.0.
                    m_ValvaRiaCOMM.GraObjExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.FUNC_GRAOBJ_SET_WHEEL,
                        m_MouseObject, (float)(e.Delta / 120), null);
                }
            }
        }

        private void TimerMouseMove_Tick(object sender, EventArgs e)
        {
            if (m_NewMousePos)
            {
                // Uses the cursor position at tick time rather than a stored event position,
                // converted to client coordinates.
                Point mousePosClient = PointToClient(Control.MousePosition);

                // The client size goes with the point, so the receiver gets both the position and
                // the area it lies in.
                m_ValvaRiaCOMM.GraObjExecuteFunction(global::ValvaRia.VideoInterfaces.Functions.FUNC_GRAOBJ_SET_CURSOR,
                    m_MouseObject, ClientSize, mousePosClient);

                m_NewMousePos = false;
            }
        }

        private void LiveVideoPictureBox_Resize(object sender, EventArgs e)
        {
            // Dies ist bei Resize einer Picturebox nötig,
            // damit das PB-Control nach dem neu Zeichnen
            // auch wirklich einen neuen PROP.PAINT-Event
            // veranlasst. Ohne diesen Workaround wird das
            // Video zwar neu gerendert, aber nicht
            // am PictureBox gezeichnet!

            Refresh();
        }
        #endregion

        #region Methoden
        public void SetReferingObjects(ValvaRiaCOMM_V4.ValvaRiaCOMM comm, global::ValvaRia.VideoInterfaces.IclsVCR vcr)
        {
            // Tracking stops while the objects are rebound; a later press restarts it.
            if (m_TimerMouseMove != null)
            {
                m_TimerMouseMove.Enabled = false;
            }
            
            if (m_ValvaRiaCOMM != null) m_ValvaRiaCOMM = null;
            if (m_VCR != null) m_VCR = null;

            m_ValvaRiaCOMM = comm;
            m_VCR = vcr;

            int nQueryFeature = m_ValvaRiaCOMM.QueryFeature(global::ValvaRia.VideoInterfaces.Functions.FUNC_FEATURE_EXTERNAL_MOUSE, 0);
            // Any nonzero feature result turns on pass-through mode.
            m_SendVideoMouseEvents = (nQueryFeature == 0) ? false : true;

            m_IsWin10 = clsCore.GetWindowsVersion() >= new Version(10, 0);

            // The timer is created once; later calls reuse it and keep its Tick handler.
            if (m_TimerMouseMove == null)
            {
                m_TimerMouseMove = new Timer();
                m_TimerMouseMove.Enabled = false; // Updaten des OSD-Cursor
                m_TimerMouseMove.Interval = 100; // nur wenn Maus gedrückt
                m_TimerMouseMove.Tick += TimerMouseMove_Tick;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Changing this during a drag takes effect at the next tick or wheel event without
        /// stopping the timer.
        /// </summary>
        public global::ValvaRia.VideoInterfaces.OSDObjects OSDMouseObject
        {
            get { return m_MouseObject; }
            set { m_MouseObject = value; }
        }
        #endregion
    }
}
