/*
 * Simulates a camera control unit that answers binary request frames on a 19200-baud serial line
 * and mirrors them on the caller form's on-screen overlay. cs_evByteArrived parses each frame byte
 * by byte as length, checksum byte, command and data, and arms a 500 ms watchdog at the length
 * byte. When the frame is complete, it records the activity time and calls DispatchCommand.
 * DispatchCommand writes text, colours, positions, visibility, distances, time and date into the
 * caller's overlay objects. It then queues either an ACK or a data reply laid out the same way,
 * with the length first and a zero byte in the checksum position. Nothing is sent unprompted, so
 * DoTick is empty, and timeouts reset the parser to wait for a new length byte.
 */
using System;
using System.Drawing;

using TORLATIX.Core;
using TORLATIX.ValvaRiaCOMM_V4;

namespace OSD_Simulator
{
    class DeviceSim_MiniCamCCU : IOSDSimulators
    {
        #region const
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.ProtExternal;
        private const String CLASS_NAME = "DeviceSim_MiniCamCCU";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinUI;
        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;

        private const byte ACK = 0x06;

        private const byte CMD_DISTMAIN_GET = 0x50;
        private const byte CMD_DISTMAIN_SET = 0x51;
        private const byte CMD_DISTSAT_GET = 0x5a;
        private const byte CMD_DISTSAT_SET = 0x5b;

        /// <summary>
        /// Visibility bits for the hide and show commands. Each flag equals 1 shifted left by the
        /// matching index below; for example, DISTMAIN is index 2 and flag value 4.
        /// </summary>
        private const byte UDTEXTOBJECT_FLAG_TIME = 1;
        private const byte UDTEXTOBJECT_FLAG_DATE = 2;
        private const byte UDTEXTOBJECT_FLAG_DISTMAIN = 4;
        private const byte UDTEXTOBJECT_FLAG_INCLINATIONL = 8;
        private const byte UDTEXTOBJECT_FLAG_DISTSAT = 16;

        /// <summary>
        /// Object numbers carried by the move command and resolved in GetObjectByIndex.
        /// </summary>
        private const byte UDTEXTOBJECT_IDX_TIME = 0;
        private const byte UDTEXTOBJECT_IDX_DATE = 1;
        private const byte UDTEXTOBJECT_IDX_DISTMAIN = 2;
        private const byte UDTEXTOBJECT_IDX_INCLINATIONL = 3;
        private const byte UDTEXTOBJECT_IDX_DISTSAT = 4;
        #endregion const

        #region vars
        readonly private Object m_locker = new Object();
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1252);

        private clsSerial cs;
        private bool m_ConnectionFlag;
        private int m_TelNo;

        private WThread m_Thread = new WThread();

        /// <summary>
        /// Holds the bytes that follow the command byte, so m_RecData[0] is the first data byte; at
        /// most 120 fit.
        /// </summary>
        byte[] m_RecData = new byte[120];
        /// <summary>
        /// Parser state: 0 expects the length, 1 the checksum, 2 the command, 3 the data bytes.
        /// </summary>
        private int m_RecState;
        private int m_RecCmd;
        private int m_RecChkSum;
        /// <summary>
        /// Number of data bytes expected after the command, which is the length byte minus one.
        /// </summary>
        private int m_RecDataLen;
        private int m_RecIndex;
        /// <summary>
        /// TimeBase.msTimer value at the last complete frame; read and written only under m_locker.
        /// </summary>
        private int m_LastActivityTime;

        private bool m_LoggingBK;
        private frmGenericOSD m_Caller;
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
                return "%";
            }
        }
        public int LastActivityTime
        {
            get
            {
                lock (m_locker)
                {
                    return m_LastActivityTime;
                }
            }
        }
        #endregion properties

        #region public methods
        public DeviceSim_MiniCamCCU(frmGenericOSD caller)
        {
            this.m_Caller = caller;
            this.cs = new clsSerial();
        }

        /// <summary>
        /// Opens the port at 19200 baud, 8N1. On failure it logs, returns false and hooks nothing.
        /// On success it sets the caller's PanTiltMode to 0 before subscribing the handlers.
        /// </summary>
        public bool Init(int COMPort)
        {
            if (!this.cs.Init(COMPort, 19200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One,
                            System.IO.Ports.Handshake.None, "sim MiniCam CCU", cRetryCnt))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "Init",
                          "Init of the serial port failed.");
                return false;
            }
            this.m_Caller.m_VersionInfo = "MiniCam CCU V3.3";      // ccu app v 3.3
            this.m_Caller.PanTiltMode = 0;
            this.cs.evByteArrived += new clsSerial.ByteArrivedEvent(this.cs_evByteArrived);
            this.cs.evTelegramSent += new clsSerial.TelegramSentEvent(this.cs_evTelegramSent);
            this.cs.evTimeout += new clsSerial.TimeoutEvent(this.cs_evTimeout);
            this.m_Thread.evTimeout += new WThread.TimeoutEvent(this.m_Thread_evTimeout);
            this.m_Thread.Start();
            return true;
        }

        public void Close()
        {
            this.cs.evByteArrived -= new clsSerial.ByteArrivedEvent(this.cs_evByteArrived);
            this.cs.evTelegramSent -= new clsSerial.TelegramSentEvent(this.cs_evTelegramSent);
            this.cs.evTimeout -= new clsSerial.TimeoutEvent(this.cs_evTimeout);
            this.cs.Close();

            this.m_Thread.evTimeout -= new WThread.TimeoutEvent(this.m_Thread_evTimeout);
            this.m_Thread.Close();
        }
        public void DoTick()
        {
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// Maps the object number from a move command to one of the five overlay objects. Any other
        /// number yields null, and DispatchCommand then changes nothing.
        /// </summary>
        private OSDObject GetObjectByIndex(int objNo)
        {
            switch (objNo)
            {
                case UDTEXTOBJECT_IDX_TIME:
                    return m_Caller.ooTime;
                case UDTEXTOBJECT_IDX_DATE:
                    return m_Caller.ooDate;
                case UDTEXTOBJECT_IDX_DISTMAIN:
                    return m_Caller.ooDistMain;
                case UDTEXTOBJECT_IDX_INCLINATIONL:
                    return m_Caller.ooInclinationL;
                case UDTEXTOBJECT_IDX_DISTSAT:
                    return m_Caller.ooDistSat;
            }
            return null;
        }
        /// <summary>
        /// Indices 0 to 7 and 0xFF map to fixed colours. Every other index falls back to black, the
        /// same colour as index 0.
        /// </summary>
        private Color TranslateColor(int ColorIndex)
        {
            switch (ColorIndex)
            {
                case 0:
                    return Color.Black;
                case 1:
                    return Color.DarkBlue;
                case 2:
                    return Color.DarkGreen;
                case 3:
                    return Color.DarkCyan;
                case 4:
                    return Color.DarkRed;
                case 5:
                    return Color.DarkMagenta;
                case 6:
                    return Color.Yellow;
                case 7:
                    return Color.White;
                case 0xff:
                    return Color.Transparent;
                default:
                    return Color.Black;
            }
        }
        /// <summary>
        /// Reply frame: length 1 (the command byte only), a zero checksum byte, then ACK as the
        /// command.
        /// </summary>
        private void SendAck()
        {
            byte[] arrSend = new byte[] { 0x01, 0x00, ACK };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, ACK, this.m_TelNo++);
        }

        /// <summary>
        /// Fixed reply whose length of 4 covers command 0x30 plus three data bytes.
        /// </summary>
        private void SendScreenDimensions()
        {
            byte[] arrSend = new byte[] { 0x04, 0x00, 0x30, 0x00, 0x10, 0x25 };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x30, this.m_TelNo++);
        }

        /// <summary>
        /// Fixed reply whose length of 5 covers command 0x40 plus four version bytes.
        /// </summary>
        private void SendVersion()
        {
            byte[] arrSend = new byte[] { 0x05, 0x00, 0x40, 0x56, 0x33, 0x2e, 0x33 };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x40, this.m_TelNo++);
        }

        /// <summary>
        /// Sends the distance in hundredths as four bytes and the inclination in tenths as two
        /// bytes, most significant byte first. On a little-endian host BitConverter puts the low
        /// byte at index 0, so the indices are written in reverse. Example: 12.34 becomes 1234 and
        /// the bytes 00 00 04 D2. Math.Round rounds halves to even. The length of 7 counts the
        /// command plus six data bytes.
        /// </summary>
        private void SendDistanceMain()
        {
            Int32 tmpDist = (Int32)Math.Round(m_Caller.valDistanceMain * 100);
            Int16 tmpInc = (Int16)Math.Round(m_Caller.m_valInclinationL * 10);
            byte[] dist = BitConverter.GetBytes(tmpDist);
            byte[] inc = BitConverter.GetBytes(tmpInc);
            byte[] arrSend = new byte[] { 0x07, 0x00, CMD_DISTMAIN_GET,
                                            dist[3], dist[2], dist[1], dist[0],
                                            inc[1], inc[0] };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, CMD_DISTMAIN_GET, this.m_TelNo++);
        }

        /// <summary>
        /// Same layout as SendDistanceMain for the lateral distance, without inclination, so the
        /// length is 5.
        /// </summary>
        private void SendDistanceSat()
        {
            Int32 tmpDist = (Int32)Math.Round(m_Caller.valDistanceLat * 100);
            byte[] dist = BitConverter.GetBytes(tmpDist);
            byte[] arrSend = new byte[] { 0x05, 0x00, CMD_DISTSAT_GET,
                                            dist[3], dist[2], dist[1], dist[0] };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, CMD_DISTSAT_GET, this.m_TelNo++);
        }

        private void DispatchCommand()
        {
            switch (this.m_RecCmd)
            {
                case 0x12:      // CCU_WRITE_TEXT_COLOR_AT_POS
                    {
                        byte Column = this.m_RecData[1];
                        byte Row = this.m_RecData[2];
                        Color ForeColor = TranslateColor(this.m_RecData[4]);
                        Color BackColor = TranslateColor(this.m_RecData[5]);
                        // The text starts at data byte 7 and excludes the last data byte. For
                        // example, 12 data bytes give 4 characters, from indices 7 to 10. Math.Max
                        // keeps the count at 0 when a frame has fewer than 8 data bytes.
                        int len = Math.Max(0, this.m_RecDataLen - 8);
                        string str = m_encoding.GetString(this.m_RecData, 7, len);
                        m_Caller.ovlWriteTextWithColor(ForeColor, BackColor, Row, Column, str);
                        SendAck();
                        break;
                    }
                case 0x18:      // CCU_CLS
                    m_Caller.ovlCLS();
                    SendAck();
                    break;
                case 0x14:      // CCU_SCREEN_OFF                    
                    m_Caller.ScreenOnOff(false);
                    SendAck();
                    break;
                case 0x15:      // CCU_SCREEN_ON                    
                    m_Caller.ScreenOnOff(true);
                    SendAck();
                    break;
                case 0x20:      // CCU_MOVE_TO_POSITION                    
                    // An unknown object number changes nothing, but the command is still
                    // acknowledged.
                    OSDObject curOSDObject = GetObjectByIndex(this.m_RecData[1]);
                    if (curOSDObject != null)
                    {
                        curOSDObject.ForeColor = TranslateColor(this.m_RecData[5]);
                        curOSDObject.BackColor = TranslateColor(this.m_RecData[6]);

                        // Data byte 3 is passed as the first argument and data byte 2 as the
                        // second.
                        curOSDObject.SetNewPos(this.m_RecData[3], this.m_RecData[2]);
                    }
                    SendAck();
                    break;
                case 0x23:      // Playback all
                    SendAck();
                    break;
                case 0x26:      // hide objects
                case 0x27:      // show objects
                    {
                        // Only objects whose bit is set change visibility; the others stay as they
                        // are. Example: mask 0x05 affects the time and the main distance.
                        bool vis = this.m_RecCmd == 0x27 ? true : false;
                        byte bitmask = this.m_RecData[1];

                        if ((bitmask & UDTEXTOBJECT_FLAG_TIME) != 0)
                        {
                            m_Caller.ooTime.IsVisible = vis;
                        }
                        if ((bitmask & UDTEXTOBJECT_FLAG_DATE) != 0)
                        {
                            m_Caller.ooDate.IsVisible = vis;
                        }
                        if ((bitmask & UDTEXTOBJECT_FLAG_DISTMAIN) != 0)
                        {
                            m_Caller.ooDistMain.IsVisible = vis;
                        }
                        if ((bitmask & UDTEXTOBJECT_FLAG_INCLINATIONL) != 0)
                        {
                            m_Caller.ooInclinationL.IsVisible = vis;
                        }
                        if ((bitmask & UDTEXTOBJECT_FLAG_DISTSAT) != 0)
                        {
                            m_Caller.ooDistSat.IsVisible = vis;
                        }

                        SendAck();
                        break;
                    }
                // The GET commands answer with a data frame instead of an ACK.
                case CMD_DISTMAIN_GET:      // CCU_DISTMAIN_GET:
                    SendDistanceMain();
                    break;
                case CMD_DISTMAIN_SET:      // CCU_DISTMAIN_SET:
                    // Builds a signed integer from the first four data bytes, most significant
                    // first, then divides by 100. Example: 00 00 04 D2 gives 1234, stored as 12.34
                    // and shown as "12.34". A set top bit gives a negative distance. The variable
                    // declared here is reused by the DISTSAT_SET case, because all cases of a C#
                    // switch share one scope.
                    Int32 tmpDist = m_RecData[0] << 24 | m_RecData[1] << 16 | m_RecData[2] << 8 | m_RecData[3];
                    m_Caller.valDistanceMain = ((double)tmpDist) / 100;
                    m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                    SendAck();
                    break;
                case CMD_DISTSAT_GET:      // CCU_DISTSAT_GET:
                    SendDistanceSat();
                    break;
                case CMD_DISTSAT_SET:      // CCU_DISTSAT_SET:
                    tmpDist = m_RecData[0] << 24 | m_RecData[1] << 16 | m_RecData[2] << 8 | m_RecData[3];
                    m_Caller.valDistanceLat = ((double)tmpDist) / 100;
                    m_Caller.ooDistSat.sValue = m_Caller.valDistanceLat.ToString("0.00");
                    SendAck();
                    break;
                // These two queries answer with fixed frames and no ACK.
                case 0x30:      // CCU_SCREEN_DIMENSIONS                    
                    SendScreenDimensions();
                    break;
                case 0x40:      // CCU_CCU_VERSION                    
                    SendVersion();
                    break;
                // The three data bytes are shown as two-digit fields; for example, 9, 5, 7 becomes
                // "09:05:07".
                case 0x61:      // CCU_SET_CURTIME                    
                    m_Caller.ooTime.sValue = string.Format("{0:00}:{1:00}:{2:00}",
                        this.m_RecData[0], this.m_RecData[1], this.m_RecData[2]);
                    SendAck();
                    break;
                // The first two bytes are zero-padded and the third is printed as its raw value
                // from 0 to 255; for example, 5, 3, 24 becomes "05.03.24".
                case 0x69:      // CCU_SET_CURDATE                    
                    m_Caller.ooDate.sValue = string.Format("{0:00}.{1:00}.{2}",
                        this.m_RecData[0], this.m_RecData[1], this.m_RecData[2]);
                    SendAck();
                    break;
                // Unknown commands are logged and receive no reply.
                default:
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgWarning, CLASS_TYPE, CLASS_NAME, "DispatchCommand",
                        "Unknown cmd arrived: " + string.Format("0x{0:X}", this.m_RecCmd));
                    break;
            }
        }
        #endregion private methods

        #region Eventhandler
        /// <summary>
        /// Resetting the state drops any partly received frame, so the next byte is read as a new
        /// length.
        /// </summary>
        private void m_Thread_evTimeout()
        {
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            this.m_RecState = 0;
        }
        private void cs_evTimeout()
        {
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }
            this.m_RecState = 0;
        }
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
        }

        private void cs_evByteArrived(byte bin)
        {
            switch (this.m_RecState)
            {
                case 0:     // get length
                    // Example: a length byte of 4 announces 3 data bytes, and a byte of 0 or 1
                    // announces none. The watchdog is armed here and stopped only when a frame
                    // completes.
                    this.m_RecDataLen = Math.Max(0, bin - 1);
                    this.m_RecIndex = 0;
                    this.m_Thread.SetTimeout(cTimeoutReceiver);
                    this.m_RecState = 1;
                    break;
                case 1:     // get check sum 
                    this.m_RecChkSum = bin;
                    this.m_RecState = 2;
                    break;
                case 2:     // get cmd
                    this.m_RecCmd = (int)bin;
                    // Without data, the frame ends at the command byte: the watchdog stops,
                    // activity is recorded under the lock, and the command is dispatched before
                    // the parser returns to state 0.
                    if (this.m_RecDataLen == 0)
                    {
                        this.m_Thread.StopTimeout();
                        lock (m_locker)
                        {
                            this.m_LastActivityTime = TimeBase.msTimer;
                            this.m_ConnectionFlag = true;
                        }

                        DispatchCommand();

                        this.cs.ResponseFound = true;
                        this.m_RecState = 0;
                    }
                    else
                    {
                        this.m_RecState = 3;
                    }
                    break;
                case 3:     // get data
                    // The frame completes once the index reaches the expected count. The overflow
                    // branch applies only when more than 120 data bytes are announced, that is,
                    // when the length byte is above 121; the parser then resets after the 120th
                    // stored byte.
                    this.m_RecData[this.m_RecIndex] = bin;
                    this.m_RecIndex++;
                    if (this.m_RecIndex >= this.m_RecDataLen)
                    {
                        this.m_Thread.StopTimeout();
                        lock (m_locker)
                        {
                            this.m_LastActivityTime = TimeBase.msTimer;
                            this.m_ConnectionFlag = true;
                        }

                        DispatchCommand();

                        this.cs.ResponseFound = true;
                        this.m_RecState = 0;
                    }
                    else if (this.m_RecIndex >= this.m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived",
                            "buffer overflow");
                        this.m_RecState = 0;
                    }
                    break;
                default:
                    this.m_RecState = 0;
                    break;
            }
        }
        #endregion Eventhandler
    }
}
