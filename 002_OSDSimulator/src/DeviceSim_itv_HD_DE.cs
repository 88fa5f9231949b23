/*
 * Simulates a device on a 115200-baud serial line that answers framed binary requests.
 * cs_evByteArrived takes each frame through states for STX, command, read/write byte, data length,
 * data bytes, two check bytes that are skipped, and ETX, and it arms a 500 ms watchdog at STX.
 * When ETX closes the frame, it records the activity time and counts the frame. Still under
 * m_locker, it then either stores values written by the host on the caller form or queues a reply
 * through one of the Send methods. Replies are framed as STX, command code, data length, data
 * bytes in host byte order, 0xFF and ETX, and DoTick does nothing.
 */
using System;

using TORLATIX.Core;
using TORLATIX.ValvaRiaCOMM_V4;

namespace OSD_Simulator
{
    class DeviceSim_itv_HD_DE : IOSDSimulators
    {
        #region const
        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.ProtExternal;
        private const String CLASS_NAME = "DeviceSim_itv_HD_DE";
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.WinUI;
        private const int cTimeoutReceiver = 500;
        private const int cRetryCnt = 0;
        private const int STX = 0x02;
        private const int ETX = 0x03;
        #endregion const

        #region vars
        readonly private Object m_locker = new Object();
        private System.Text.Encoding m_encoding = System.Text.Encoding.GetEncoding(1250);
        private System.Diagnostics.Stopwatch m_ResponseTimer = new System.Diagnostics.Stopwatch();
        private System.Diagnostics.Stopwatch m_TickTimer = new System.Diagnostics.Stopwatch();

        private clsSerial cs;
        private bool m_ConnectionFlag;
        private int m_TelNo;

        private WThread m_Thread = new WThread();

        private int m_LastActivityTime;

        private bool m_LoggingBK;

        private frmGenericOSD m_Caller;

        #region Receiver
        /// <summary>
        /// Sized for 120 bytes, but the parser drops frames that carry 30 or more data bytes.
        /// </summary>
        byte[] m_RecData = new byte[120];
        private int m_RecState;
        private int m_RecCmd;
        /// <summary>
        /// For the distance commands, 0 marks a read request; any other value means the data bytes
        /// carry a new value.
        /// </summary>
        private int m_RecReadWrite;
        private int m_RecDataLen;
        private int m_RecIndex;
        /// <summary>
        /// Incremented under m_locker once for every frame that ends with ETX.
        /// </summary>
        private int m_TelNoIn;
        #endregion Receiver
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
        public DeviceSim_itv_HD_DE(frmGenericOSD caller)
        {
            this.m_Caller = caller;
            this.cs = new clsSerial();
        }
        /// <summary>
        /// Opens the port at 115200 baud, 8N1. On failure it logs, returns false and hooks nothing.
        /// On success it sets the caller's version text and PanTiltMode to 1 before subscribing the
        /// handlers.
        /// </summary>
        public bool Init(int COMPort)
        {
            if (!this.cs.Init(COMPort, 115200, System.IO.Ports.Parity.None, 8, System.IO.Ports.StopBits.One,
                            System.IO.Ports.Handshake.None, "sim itv_HD_DE", cRetryCnt))
            {
                clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME, "btnStartCOM_Click",
                          "Init of the serial port failed.");
                return false;
            }
            this.m_Caller.m_VersionInfo = "????";
            this.m_Caller.PanTiltMode = 1;
            this.cs.evByteArrived += new clsSerial.ByteArrivedEvent(this.cs_evByteArrived);
            this.cs.evTelegramSent += new clsSerial.TelegramSentEvent(this.cs_evTelegramSent);
            this.cs.evTimeout += new clsSerial.TimeoutEvent(this.cs_evTimeout);
            this.m_Thread.evTimeout += new WThread.TimeoutEvent(this.m_Thread_evTimeout);
            this.m_Thread.Start();
            this.m_TickTimer.Start();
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
        /// The int cast truncates toward zero, so 12.345 becomes 1234.5 and then 1234. The four
        /// bytes are sent in host order, which is low byte first on a little-endian host: 1234
        /// becomes D2 04 00 00. Code 1 is the main distance, code 2 the lateral one, and the code
        /// also serves as the telegram ID.
        /// </summary>
        private void SendDistance(bool isLatDistance)
        {
            byte[] buf;
            byte code;
            if (isLatDistance)
            {
                buf = BitConverter.GetBytes((int)(m_Caller.valDistanceLat * 100));
                code = 0x02;
            }
            else
            {
                buf = BitConverter.GetBytes((int)(m_Caller.valDistanceMain * 100));
                code = 0x01;
            }
            byte[] arrSend = new byte[] { STX, code, 0x04, buf[0], buf[1], buf[2], buf[3], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, (int)code, this.m_TelNo++);
        }

        /// <summary>
        /// Sends inclination in tenths, truncated to a short, so 2.57 becomes 25. Code 5 reads the
        /// longitudinal value and code 6 the traversal value.
        /// </summary>
        private void SendInclination(bool isLatTraversal)
        {
            byte[] buf;
            byte code;
            if (isLatTraversal)
            {
                buf = BitConverter.GetBytes((short)(m_Caller.m_valInclinationT * 10));
                code = 0x06;
            }
            else
            {
                buf = BitConverter.GetBytes((short)(m_Caller.m_valInclinationL * 10));
                code = 0x05;
            }
            byte[] arrSend = new byte[] { STX, code, 0x02, buf[0], buf[1], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, (int)code, this.m_TelNo++);
        }

        /// <summary>
        /// Rotation and pan are sent as whole numbers, truncated, so 45.9 becomes 45.
        /// </summary>
        private void SendRotation()
        {
            byte[] buf = BitConverter.GetBytes((short)m_Caller.m_valRotation);
            byte[] arrSend = new byte[] { STX, 0x07, 0x02, buf[0], buf[1], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x07, this.m_TelNo++);
        }

        private void SendPan()
        {
            byte[] buf = BitConverter.GetBytes((short)m_Caller.m_valPan);
            byte[] arrSend = new byte[] { STX, 0x08, 0x02, buf[0], buf[1], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x08, this.m_TelNo++);
        }

        /// <summary>
        /// The pressure is divided by 100 and truncated, so 101325 becomes 1013.
        /// </summary>
        private void SendPressure()
        {
            byte[] buf = BitConverter.GetBytes((short)(m_Caller.m_valPressure / 100.0));
            byte[] arrSend = new byte[] { STX, 0x0A, 0x02, buf[0], buf[1], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x0A, this.m_TelNo++);
        }

        /// <summary>
        /// Temperature is sent in tenths, so 21.37 becomes 213.
        /// </summary>
        private void SendTemperature()
        {
            byte[] buf = BitConverter.GetBytes((short)(m_Caller.m_valTemperature * 10));
            byte[] arrSend = new byte[] { STX, 0x0C, 0x02, buf[0], buf[1], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x0C, this.m_TelNo++);
        }

        /// <summary>
        /// Always answers with the fixed value 1234, independent of the caller form.
        /// </summary>
        private void SendCrawlerHeight()
        {
            byte[] buf = BitConverter.GetBytes((short)1234);
            byte[] arrSend = new byte[] { STX, 0x0E, 0x02, buf[0], buf[1], 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x0E, this.m_TelNo++);
        }

        /// <summary>
        /// Always answers with the fixed version 1.2.3, one byte per part.
        /// </summary>
        private void SendVersion()
        {
            Version v = new Version(1, 2, 3);

            byte[] arrSend = new byte[] { STX, 0x11, 0x03, (byte)v.Major, (byte)v.Minor, (byte)v.Build, 0xFF, ETX };
            this.cs.AddTelegramToQueue(arrSend, clsSerial.WAIT_NONE, 0, 0x11, this.m_TelNo++);
        }
        #endregion private methods

        #region Eventhandler
        /// <summary>
        /// Both timeout handlers count the timeout on the caller form and clear the connection flag
        /// under the lock.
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

        private void cs_evByteArrived(byte bin)
        {
            switch (this.m_RecState)
            {
                case 0:     // wait for STX
                    // Bytes before an STX are ignored, so the parser resynchronises on the next
                    // STX.
                    if (bin == STX)
                    {
                        this.m_Thread.SetTimeout(cTimeoutReceiver);
                        this.m_RecState = 1;
                        break;
                    }
                    break;
                case 1:     // get cmd      
                    this.m_RecCmd = bin;
                    this.m_RecState = 2;
                    break;
                case 2:     // get read/write     
                    this.m_RecReadWrite = bin;
                    this.m_RecState = 3;
                    break;
                case 3:     // get data len      
                    // A length of 0 skips the data state and goes straight to the check bytes.
                    this.m_RecDataLen = bin;
                    this.m_RecIndex = 0;
                    if (this.m_RecDataLen > 0)
                    {
                        this.m_RecState = 4;
                    }
                    else
                    {
                        this.m_RecState = 5;
                    }
                    break;
                case 4:     // get data         
                    // Example: a length of 3 stores indices 0 to 2 and moves to state 5 after the
                    // third byte. When the length is 30 or more, both tests fire at the 30th byte
                    // and the second one wins, so the frame is dropped with an overflow log. At
                    // most 29 data bytes are accepted.
                    this.m_RecData[this.m_RecIndex] = bin;
                    this.m_RecIndex++;
                    if (this.m_RecIndex == this.m_RecDataLen)
                    {
                        this.m_RecState = 5;
                    }
                    if (this.m_RecIndex >= 30)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, CLASS_TYPE, CLASS_NAME, "cs_evByteArrived",
                            "buffer overflow");
                        this.m_RecState = 0;
                    }
                    break;
                // Both check bytes are consumed without being stored.
                case 5:     // get chkLRC lo
                    this.m_RecState = 6;
                    break;
                case 6:     // get chkLRC hi
                    this.m_RecState = 7;
                    break;
                case 7:     // get ETX
                    // If the last byte is not ETX, nothing is dispatched and the watchdog is not
                    // stopped, but the parser is still reset below.
                    if (bin == ETX)
                    {
                        this.m_Thread.StopTimeout();
                        lock (m_locker)
                        {
                            this.m_LastActivityTime = TimeBase.msTimer;
                            this.m_ConnectionFlag = true;
                            this.m_TelNoIn++;
                            // Dispatch runs while m_locker is held, so a caller reading
                            // LastActivityTime waits until the reply is queued and the caller form
                            // is updated.
                            switch (this.m_RecCmd)
                            {
                                case 0x00:      // logo visibility
                                    // Any non-zero first data byte shows the logo, and zero hides
                                    // it.
                                    this.m_Caller.ooLogo.IsVisible = this.m_RecData[0] > 0 ? true : false;
                                    break;
                                case 0x01:      // distance
                                    // A read/write byte of 0 answers with the current value.
                                    // Otherwise, the four data bytes are read in host order and
                                    // divided by 100: D2 04 00 00 gives 1234, stored as 12.34 and
                                    // shown as "12.34".
                                    if (this.m_RecReadWrite == 0)
                                    {
                                        SendDistance(false);
                                        break;
                                    }

                                    double dblDistance = ((double)BitConverter.ToInt32(this.m_RecData, 0)) / 100.0;
                                    m_Caller.valDistanceMain = dblDistance;
                                    m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                                    break;
                                case 0x02:      // lateral distance
                                    if (this.m_RecReadWrite == 0)
                                    {
                                        SendDistance(true);
                                        break;
                                    }

                                    // This reuses the dblDistance declared in the previous case,
                                    // because all cases of a C# switch share one scope.
                                    dblDistance = ((double)BitConverter.ToInt32(this.m_RecData, 0)) / 100.0;
                                    m_Caller.valDistanceLat = dblDistance;
                                    m_Caller.ooDistSat.sValue = m_Caller.valDistanceLat.ToString("0.00");
                                    break;
                                // From here on, commands are answered whatever the read/write byte
                                // says.
                                case 0x05:      // length inclination
                                    SendInclination(false);
                                    break;
                                case 0x06:      // lateral inclination
                                    SendInclination(true);
                                    break;
                                case 0x07:      // Rotation
                                    SendRotation();
                                    break;
                                case 0x08:      // Pan
                                    SendPan();
                                    break;
                                case 0x0A:      // Luftdruck
                                    SendPressure();
                                    break;
                                case 0x0C:      // Temperatur
                                    SendTemperature();
                                    break;
                                case 0x0E:      // Raupenhöhe
                                    SendCrawlerHeight();
                                    break;
                                // Tank level and level are accepted but receive no reply.
                                case 0x0F:      // Tank Level
                                    break;
                                case 0x10:      // Level
                                    break;
                                case 0x11:      // Version
                                    SendVersion();
                                    break;
                                // Unknown commands are logged and receive no reply.
                                default:
                                    clsLogging.WriteForcedMsg(MSG_TYPE, CLASS_TYPE, CLASS_NAME,
                                                        "cs_evByteArrived",
                                                        "invalid command received: " + m_RecCmd.ToString("X"));
                                    break;
                            }
                        }
                    }
                    // This runs for every byte received in state 7, whether or not it is ETX, so
                    // the parser always waits for a new STX afterwards.
                    cs.ResponseFound = true;
                    this.m_RecState = 0;
                    break;
                default:
                    this.m_RecState = 0;
                    break;
            }
        }
        #endregion Eventhandler
    }
}
