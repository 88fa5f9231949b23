/*
 * Simulates a device that pushes ASCII telegrams over a serial line at 9600 baud, 8 data bits, no
 * parity and one stop bit. Init opens the port, hooks the serial and watchdog events and starts a
 * stopwatch. The caller then calls DoTick repeatedly, and at most every 500 ms it reads the
 * current values from the caller form and queues seven telegrams, each framed as STX, a letter and
 * digit code, a semicolon, a zero-padded number and ETX. Received bytes are only logged, and
 * timeouts raise the caller's timeout counter.
 */
using System;
using System.Diagnostics;

using TORLATIX.Core;
using TORLATIX.ValvaRiaCOMM_V4;

namespace OSD_Simulator
{
    class DeviceSim_JTKanda : IOSDSimulators
    {
        #region const
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.ProtExternal;
        private const String CLASS_NAME = "DeviceSim_JTKands";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinUI;
        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        /// <summary>
        /// This class writes only STX and ETX; they bracket every outgoing telegram.
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;
        #endregion const

        #region vars
        readonly private Object m_locker = new Object();
        /// <summary>
        /// Code page 1250 turns the formatted strings into bytes. Every character used is in the
        /// ASCII range (digits, capital letters, semicolon, minus sign and the two control
        /// characters), so each one becomes exactly one byte.
        /// </summary>
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Counts milliseconds since a successful Init; DoTick compares it with m_GetDistMainTimer.
        /// </summary>
        private Stopwatch m_TickTimer = new Stopwatch();

        private clsSerial cs;
        private bool m_ConnectionFlag;
        /// <summary>
        /// Running number passed with each queued telegram and incremented after each use.
        /// </summary>
        private int m_TelNo;

        private WThread m_Thread = new WThread();

        private bool m_LoggingBK;

        private frmGenericOSD m_Caller;
        /// <summary>
        /// Elapsed-millisecond mark after which DoTick sends the next burst; starts at 0.
        /// </summary>
        private long m_GetDistMainTimer;
        #endregion vars

        #region properties
        public bool LoggingBK
        {
            set
            {
                m_LoggingBK = value;
            }
        }
        public bool LogSerialData
        {
            set
            {
                this.cs.LogSerialData = value;
            }
        }
        public string InclinationUnit
        {
            get
            {
                return "°";
            }
        }
        /// <summary>
        /// Always returns 0 here, because nothing in this class records incoming activity.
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
        #endregion properties

        #region public methods
        public DeviceSim_JTKanda(frmGenericOSD caller)
        {
            this.m_Caller = caller;
            this.cs = new clsSerial();
        }

        /// <summary>
        /// If the port fails to open, no events are hooked and neither the thread nor the tick
        /// stopwatch is started. The stopwatch then stays at 0 ms, DoTick's test 0 &gt; 0 fails,
        /// and nothing is sent.
        /// </summary>
        public bool Init(int COMPort)
        {
            if (!this.cs.Init(COMPort, 9600, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One,
                            System.IO.Ports.Handshake.None, "sim JT Kands", cRetryCnt))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click",
                          "Init of the serial port failed.");
                return false;
            }
            this.m_Caller.m_VersionInfo = "JT Kanda";
            this.cs.evByteArrived += new clsSerial.ByteArrivedEvent(this.cs_evByteArrived);
            this.cs.evTelegramSent += new clsSerial.TelegramSentEvent(this.cs_evTelegramSent);
            this.cs.evTimeout += new clsSerial.TimeoutEvent(this.cs_evTimeout);
            this.m_Thread.evTimeout += new WThread.TimeoutEvent(this.m_Thread_evTimeout);
            this.m_Thread.Start();

            this.m_TickTimer.Start();

            return true;
        }

        /// <summary>
        /// Fresh delegate instances unsubscribe correctly because C# delegates compare equal by
        /// target and method. The handlers are detached before the port and the thread are closed.
        /// </summary>
        public void Close()
        {
            this.cs.evByteArrived -= new clsSerial.ByteArrivedEvent(this.cs_evByteArrived);
            this.cs.evTelegramSent -= new clsSerial.TelegramSentEvent(this.cs_evTelegramSent);
            this.cs.evTimeout -= new clsSerial.TimeoutEvent(this.cs_evTimeout);
            this.cs.Close();

            this.m_Thread.evTimeout -= new WThread.TimeoutEvent(this.m_Thread_evTimeout);
            this.m_Thread.Close();
        }
        /// <summary>
        /// Example: a call at 3 ms sends and moves the mark to 503. Calls up to 503 ms do nothing,
        /// and one at 504 ms sends again. Bursts are therefore at least 500 ms apart and drift with
        /// the caller's call spacing.
        /// </summary>
        public void DoTick()
        {
            long curTicks = this.m_TickTimer.ElapsedMilliseconds;
            if (curTicks > this.m_GetDistMainTimer)
            {
                this.m_GetDistMainTimer = curTicks + 500;
                SendDistance();
                SendInclinationL();
                SendPanAndRotation();
            }
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// Distances are sent in hundredths, padded to at least five digits: 12.34 becomes 1234 and
        /// the payload "W0;01234"; the lateral distance uses "W3". Convert.ToInt32 rounds halves to
        /// the even integer.
        /// </summary>
        private void SendDistance()
        {
            {
                int intVal = Convert.ToInt32(m_Caller.valDistanceMain * 100);
                byte[] arrSend = m_encoding.GetBytes(string.Format("{0}W0;{1:00000}{2}", (char)STX, intVal, (char)ETX));
                this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x01, this.m_TelNo++);
            }
            {
                int intVal = Convert.ToInt32(m_Caller.valDistanceLat * 100);
                byte[] arrSend = m_encoding.GetBytes(string.Format("{0}W3;{1:00000}{2}", (char)STX, intVal, (char)ETX));
                this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x02, this.m_TelNo++);
            }
        }
        /// <summary>
        /// Inclination is sent in tenths with at least four digits: 2.5 becomes 25 and "N0;0025".
        /// </summary>
        private void SendInclinationL()
        {
            int intVal = Convert.ToInt32(m_Caller.m_valInclinationL * 10);
            byte[] arrSend = m_encoding.GetBytes(string.Format("{0}N0;{1:0000}{2}", (char)STX, intVal, (char)ETX));
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0xD0, this.m_TelNo++);
        }

        /// <summary>
        /// Pan (S0), rotation (K0) and temperature (T0) are sent in tenths, and pressure (D0)
        /// unscaled, so 1013.4 becomes 1013. The padding sets only a minimum width, so larger
        /// values produce longer telegrams.
        /// </summary>
        private void SendPanAndRotation()
        {
            int intVal = Convert.ToInt32(m_Caller.m_valPan * 10);
            byte[] arrSend = m_encoding.GetBytes(string.Format("{0}S0;{1:0000}{2}", (char)STX, intVal, (char)ETX));
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x01, this.m_TelNo++);

            intVal = Convert.ToInt32(m_Caller.m_valRotation * 10);
            arrSend = m_encoding.GetBytes(string.Format("{0}K0;{1:0000}{2}", (char)STX, intVal, (char)ETX));
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x01, this.m_TelNo++);

            intVal = Convert.ToInt32(m_Caller.m_valPressure);
            arrSend = m_encoding.GetBytes(string.Format("{0}D0;{1:0000}{2}", (char)STX, intVal, (char)ETX));
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x01, this.m_TelNo++);

            intVal = Convert.ToInt32(m_Caller.m_valTemperature * 10);
            arrSend = m_encoding.GetBytes(string.Format("{0}T0;{1:0000}{2}", (char)STX, intVal, (char)ETX));
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x01, this.m_TelNo++);
        }
        #endregion private methods

        #region Eventhandler
        /// <summary>
        /// Both timeout handlers count the timeout on the caller form outside the lock and clear
        /// the connection flag inside it.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            this.m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }
        private void cs_evTimeout()
        {
            this.m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
        }
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        /// <summary>
        /// Incoming bytes are not parsed; each one is logged in hex, so 0x06 appears as "in: 6".
        /// </summary>
        private void cs_evByteArrived(byte bin)
        {
            clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived",
                "in: " + bin.ToString("X"));
        }
        #endregion Eventhandler
    }
}
