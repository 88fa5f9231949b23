/*
 * Emulates a serial device at 38400 baud that answers one request byte with a 10-byte measurement
 * telegram. Init opens the port through clsSerial, writes version text and pan/tilt mode into the
 * calling form, subscribes to the port events and starts a receive-watch thread. Close detaches
 * these and stops the port and thread. Every incoming byte reaches cs_evByteArrived, and only 0x41
 * leads to SendDistance, which reads distance, inclinations, pan and rotation from the form and
 * queues the reply. Both timeout events add to the form's timeout counter and clear the connection
 * flag under m_locker.
 */
namespace OSD_Simulator
{
    using System;
    using System.Diagnostics;
    using System.IO.Ports;
    using System.Text;
    using TORLATIX.Core;
    using TORLATIX.ValvaRiaCOMM_V4;
    using ValvaRia.VideoInterfaces;

    internal class DeviceSim_ITDV_robot : IOSDSimulators
    {
        // ------------------------------- local consts -------------------------------

        #region local consts

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Comm; //[enmMsgType] Typ der Meldung (Debug, ...)
        private const string CLASS_NAME = "DeviceSim_ITDV_robot"; //[string] name of class as shown in log
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.OSD; //[enmClassType] Typ der Klasse (DFU/CAN) (IO/NET) (COMEVAL) (CCSP) (DEVICEAPI) (SDP) (TASKER) (I3S) (TOOLS)

        // Protocol
        private const int cTimeoutReceiver = 500; //[ms]     Timeout für Telegramm Empfang
        private const int cRetryCnt = 0;

        #endregion

        // ------------------------------- locals -------------------------------

        #region Member

        private clsSerial cs; //[clsSerial] Schnittstellen Objekt
        /// <summary>
        /// Written under m_locker; both timeout handlers set it to false.
        /// </summary>
        private bool m_ConnectionFlag; //[bool]   Schnittstellen Status

        private Encoding m_encoding = Encoding.GetEncoding(1250);

        //Receive vars
        private int m_TelNo; //[int]    Telegrammnummer für neues Telegramm
        private Stopwatch m_ResponseTimer = new Stopwatch();
        private readonly object m_locker = new object();

        private Stopwatch m_TickTimer = new Stopwatch();
        private WThread m_Thread = new WThread(); //[WThread] Thread für Empfangsüberwachung

        /// <summary>
        /// When true, cs_evByteArrived logs each received byte in hex; it can only be set through
        /// LoggingBK.
        /// </summary>
        private bool m_LoggingBK; // Backup fürs restore

        private frmGenericOSD m_Caller;

        #endregion

        #region Properties
        
        public bool LoggingBK
        {
            set { m_LoggingBK = value; }
        }

        /// <summary>
        /// Forwards to the serial object, which exists from construction on, so this setter works
        /// even before Init.
        /// </summary>
        public bool LogSerialData
        {
            set { cs.LogSerialData = value; }
        }

        public string InclinationUnit => "°";

        /// <summary>
        /// Always returns 0, so callers get no activity timestamp from this simulator.
        /// </summary>
        public int LastActivityTime
        {
            get
            {
                lock (m_locker)
                {
                    return 0;
                }
            }
        }


        #endregion

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caller">reference to Calling form</param>
        /// -----------------------------------------------------------------------------
        public DeviceSim_ITDV_robot(frmGenericOSD caller)
        {
            m_Caller = caller;
            // Only the serial object is created here; the port itself is opened in Init.
            cs = new clsSerial();
        }

        // =============================== Privates Methods ===============================

        #region COM-Schnittstelle

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Initialisierung der Com-Schnittstelle
        /// </summary>
        /// -----------------------------------------------------------------------------
        public bool Init(int COMPort)
        {
            // Comport starten
            if (!cs.Init(COMPort, 38400, Parity.None, 8, StopBits.One, Handshake.None, "sim ITDV robot"))
            {
                // On failure no events are subscribed, the thread is not started and the form's
                // version info and pan/tilt mode stay unchanged.
                clsLogging.WriteForcedMsg(
                    clsLogging.enmMsgTypes.Com, //enmMsgType  Msg-Klasse
                    clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                    CLASS_NAME, //string       Class-Name
                    "btnStartCOM_Click", //string       Function-Name
                    "Init of the serial port failed."); //string       Message-Text
                return false;
            }

            m_Caller.m_VersionInfo = "Ibos UNDIP_V1";
            m_Caller.PanTiltMode = 1;

            //Events anmelden
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            //Thread erzeugen
            m_Thread.evTimeout += new WThread.TimeoutEvent(m_Thread_evTimeout);
            // The handler is attached before Start, so a timeout raised by the running thread
            // reaches m_Thread_evTimeout.
            m_Thread.Start();

            // start timer
            m_TickTimer.Start();

            return true;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Beenden der COM-Schnittstellen Kommunikation
        /// </summary>
        /// -----------------------------------------------------------------------------
        public void Close()
        {
            // Events abmelden
            cs.evByteArrived -= cs_evByteArrived;
            cs.evTelegramSent -= cs_evTelegramSent;
            cs.evTimeout -= cs_evTimeout;

            //Comport stoppen
            cs.Close();

            //Thread stoppen
            m_Thread.evTimeout -= new WThread.TimeoutEvent(m_Thread_evTimeout);
            // The -= above removes the handler even though a new delegate is built, because
            // delegates with the same target and method compare equal.
            m_Thread.Close();
        }

        #endregion

        /// <summary>
        /// Does nothing; this simulator sends only when a request byte arrives.
        /// </summary>
        public void DoTick()
        {
        }

        /// <summary>
        /// Values are scaled by 100 and converted with Convert.ToInt16, which rounds to nearest
        /// (ties to even) and throws OverflowException outside -32768..32767, so distance and
        /// inclinations must stay within about ±327.67. Example: distance 12.345 gives 1234.5,
        /// rounded to 1234 = 0x04D2, sent as D2 04 on a little-endian host.
        /// </summary>
        private void SendDistance()
        {
            // distance
            byte[] btDist = BitConverter.GetBytes(Convert.ToInt16(m_Caller.valDistanceMain * 100.0));

            // inc
            byte[] btIncLat = BitConverter.GetBytes(Convert.ToInt16(m_Caller.m_valInclinationL * 100.0));
            byte[] btIncLong = BitConverter.GetBytes(Convert.ToInt16(m_Caller.m_valInclinationT * 100.0));

            // orientation
            int orient_pan = Convert.ToInt16(m_Caller.m_valPan);
            // Negative angles are wrapped into 0..359 and halved so the value fits one byte at 2°
            // per unit, e.g. -90° becomes 270 and is sent as 135; 359 gives 179.
            if (orient_pan < 0)
            {
                orient_pan += 360;
            }

            orient_pan /= 2;
            // Rotation is wrapped and halved the same way as pan.
            int orient_rota = Convert.ToInt16(m_Caller.m_valRotation);
            if (orient_rota < 0)
            {
                orient_rota += 360;
            }

            orient_rota /= 2;
            
            // Order: lateral inclination, longitudinal inclination and distance, each low byte
            // first as BitConverter gives it on a little-endian host, then rotation before pan,
            // then the state and checksum bytes sent as 0.
            byte[] sndTel =
            {
                btIncLat[0], // INCLat_L
                btIncLat[1], // INCLat_H
                btIncLong[0], // INCLong_L
                btIncLong[1], // INCLong_H
                btDist[0], // Distance_L
                btDist[1], // Distance_H
                (byte) orient_rota, // Orientation_H
                (byte) orient_pan, // Orientation_L
                0, // State / Laser
                0 // CheckSum
            };
            // Queued without waiting for an answer; m_TelNo is post-incremented so each queued
            // telegram gets its own number.
            cs.AddTelegramToQueue(sndTel, clsSerial.WAIT_NONE, 0, 0xFF, m_TelNo++);
        }

        #region Events

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Timeout Event des Empfangsüberwachungs-Threads
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void m_Thread_evTimeout()
        {
            // The form's counter is incremented outside the lock; only the connection flag is
            // changed under m_locker.
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Timout Event der seriellen Schnittstelle
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void cs_evTimeout()
        {
            // Same handling as the watch-thread timeout, here for timeouts reported by the serial
            // port.
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Event: Successfully sent Tellegram or repeat sendindg if retry re-quested
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Serial TelegramArrived ACK/NACK/Response bytes
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void cs_evByteArrived(byte bin)
        {
            //--- write protocol ---
            if (m_LoggingBK)
            {
                // Logged only when LoggingBK has been set to true.
                clsLogging.WriteForcedMsg(
                    clsLogging.enmMsgTypes.CommDetail, //enmMsgType  Msg-Klasse
                    clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                    CLASS_NAME, //string       Class-Name
                    "cs_evByteArrived", //string       Function-Name
                    "in: " + bin.ToString("X")); //string       Message-Text
            }

            //--- Protocol
            if (bin == 0x41)
            {
                // Only 0x41 triggers a reply; every other byte is ignored apart from the optional
                // logging.
                SendDistance();
            }
        }

        #endregion
    }
}
