/*
 * Emulates a serial on-screen-display device at 9600 baud that receives framed commands and
 * updates the calling form's overlay. Init opens the port, writes version text and pan/tilt mode
 * into the form and subscribes to port and watchdog events; Close detaches them. cs_evByteArrived
 * runs a byte-wise state machine: while idle it handles ACK, NACK and printable text, and STX
 * starts a frame of command, group, 16-bit length, payload and ETX. Completed frames dispatch by
 * group: 0 shows or hides elements, 1 answers getters through the Send methods, 2 sets values,
 * positions, colours and text. Timeouts reset the machine to idle.
 */
namespace OSD_Simulator
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.Ports;
    using System.Text;
    using TORLATIX.Core;
    using TORLATIX.ValvaRiaCOMM_V4;
    using ValvaRia.VideoInterfaces;

    internal class DeviceSim_IpekVC : IOSDSimulators
    {
        // ------------------------------- local consts -------------------------------

        #region local consts

        private const clsLogging.enmMsgTypes MSG_TYPE = clsLogging.enmMsgTypes.Comm; //[enmMsgType] Typ der Meldung (Debug, ...)
        private const string CLASS_NAME = "DeviceSim_IpekVC"; //[string] name of class as shown in log
        private const clsCore.enmClassTypes CLASS_TYPE = clsCore.enmClassTypes.OSD; //[enmClassType] Typ der Klasse (DFU/CAN) (IO/NET) (COMEVAL) (CCSP) (DEVICEAPI) (SDP) (TASKER) (I3S) (TOOLS)

        // Protocol
        private const int cTimeoutReceiver = 500; //[ms]     Timeout für Telegramm Empfang
        private const int cRetryCnt = 0;

        /// <summary>
        /// Guards m_LastActivityTime and m_ConnectionFlag; cs_evByteArrived also holds it for the
        /// whole dispatch of a completed frame.
        /// </summary>
        private readonly object m_locker = new object();

        /// <summary>
        /// Frame delimiters and handshake bytes; ACK and NACK are only recognised while the
        /// receiver is idle (state 0).
        /// </summary>
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte NACK = 0x15;

        #endregion

        // ------------------------------- locals -------------------------------

        #region Member

        private clsSerial cs; //[clsSerial] Schnittstellen Objekt
        private bool m_ConnectionFlag; //[bool]   Schnittstellen Status

        /// <summary>
        /// Used to decode received text and to encode the version reply; group 2 command 0x01
        /// switches it between UTF-8 and UTF-16.
        /// </summary>
        private Encoding m_encoding = Encoding.UTF8;

        //Receive vars
        private int m_TelNoIn;
        private int m_TelNo; //[int]    Telegrammnummer für neues Telegramm
        /// <summary>
        /// Payload of the frame being received. The idle state also reuses element 0 as scratch for
        /// a single printable byte, and the checks in state 5 allow at most 199 payload bytes.
        /// </summary>
        private byte[] m_RecData = new byte[200]; //[word array] empfangener Daten
        /// <summary>
        /// 0 idle, 1 command byte, 2 group byte, 3 length low byte, 4 length high byte, 5 payload,
        /// 6 waiting for ETX.
        /// </summary>
        private int m_RecState; //[int]    Zustand der Eingabe Statemaschine
        private int m_RecCmd; //[int]    empfangener CMD
        /// <summary>
        /// 16-bit value built from two bytes, low byte first.
        /// </summary>
        private int m_RecDataLen; //[int]    Länge der Empfangenen Daten
        private int m_RecIndex; //[int]    Byte des Datenfeldes
        private int m_RecGrp; //[int]    Gruppe des Befehls
        private Stopwatch m_ResponseTimer = new Stopwatch();
        /// <summary>
        /// Scratch buffer for turning a received big-endian float into BitConverter's byte order.
        /// </summary>
        private byte[] bb = new byte[4];

        //cursor
        private int m_CursorX;
        private int m_CursorY;

        /// <summary>
        /// TimeBase.msTimer value at the last ACK, printable byte or completed frame; read through
        /// LastActivityTime.
        /// </summary>
        private int m_LastActivityTime;

        private WThread m_Thread = new WThread(); //[WThread] Thread für Empfangsüberwachung

        private bool m_LoggingBK; // Backup fürs restore

        private frmGenericOSD m_Caller;

        /// <summary>
        /// Returned by the laser calibration getter: the slope for type 2 and the intercept for any
        /// other type.
        /// </summary>
        private const double LASER_CALIBRATION_SLOPE = 0;
        private const double LASER_CALIBRATION_INTERCEPT = 0;

        #endregion

        #region Properties

        public bool LoggingBK
        {
            set { m_LoggingBK = value; }
        }

        public bool LogSerialData
        {
            set { cs.LogSerialData = value; }
        }

        public string InclinationUnit => "°";

        /// <summary>
        /// Read under the same lock that cs_evByteArrived holds while writing the timestamp.
        /// </summary>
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

        #endregion

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="caller">reference to Calling form</param>
        /// -----------------------------------------------------------------------------
        public DeviceSim_IpekVC(frmGenericOSD caller)
        {
            m_Caller = caller;
            // Only the serial object is created here; the port is opened in Init.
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
            if (!cs.Init(COMPort, 9600, Parity.None, 8, StopBits.One, Handshake.None, "sim iPek VC"))
            {
                // On failure nothing is subscribed and the form's version info and pan/tilt mode
                // stay unchanged.
                clsLogging.WriteForcedMsg(
                    clsLogging.enmMsgTypes.Com, //enmMsgType  Msg-Klasse
                    clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                    CLASS_NAME, //string       Class-Name
                    "btnStartCOM_Click", //string       Function-Name
                    "Init of the serial port failed."); //string       Message-Text
                return false;
            }

            // This text is also the payload of the 0xFF getter reply, encoded with whatever
            // m_encoding is current at that moment.
            m_Caller.m_VersionInfo = "iPEK DCX CVO-interface: V1.16.0 - <DATE> - <TIME>";
            m_Caller.PanTiltMode = 2;

            //Events anmelden
            cs.evByteArrived += cs_evByteArrived;
            cs.evTelegramSent += cs_evTelegramSent;
            cs.evTimeout += cs_evTimeout;

            //Thread erzeugen
            m_Thread.evTimeout += new WThread.TimeoutEvent(m_Thread_evTimeout);
            // The handler is attached before Start, so timeouts from the running thread reset the
            // receive state.
            m_Thread.Start();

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
            // The -= works with a newly built delegate because delegates with the same target and
            // method compare equal.
            m_Thread.Close();
        }

        /// <summary>
        /// Does nothing; all output is triggered by received requests.
        /// </summary>
        public void DoTick()
        {
        }

        /// <summary>
        /// Answers a group 1 getter with group byte 1, length 4 (low byte first) and the value as a
        /// 32-bit float in big-endian order. BitConverter gives the low byte first on a
        /// little-endian host, so the indices are reversed. Example: 1.5 is 0x3FC00000, sent as 02
        /// cmd 01 04 00 3F C0 00 00 03. Narrowing to float keeps about seven significant digits.
        /// </summary>
        private void SendFloat(byte cmd, double value)
        {
            byte[] btValue = BitConverter.GetBytes((float) value);

            byte[] sndTel =
            {
                STX, // STX = 0x02
                cmd, // CMD
                1, 4, 0, // SubGrp, DataLen
                btValue[3], btValue[2], btValue[1], btValue[0], // float value
                ETX // ETX
            };

            // cmd + 0x100 is passed as the telegram ID, e.g. 0x130 for the main distance reply; no
            // answer is awaited.
            cs.AddTelegramToQueue(sndTel, clsSerial.WAIT_NONE, 0, cmd + 0x100, m_TelNo++);
        }

        /// <summary>
        /// Answers getter 0xFF with the form's version text framed by STX and ETX. The length field
        /// is the encoded byte count as a low byte with a high byte of 0. The (byte) cast keeps
        /// only the low 8 bits, so the text must encode to at most 255 bytes.
        /// </summary>
        private void SendVersion()
        {
            byte cmd = 255;
            // Counted in the current encoding, so under UTF-16 each character counts as two bytes.
            int iMaxLen = m_encoding.GetByteCount(m_Caller.m_VersionInfo);

            byte[] sndTel =
            {
                STX, // STX = 0x02
                cmd, // CMD
                1, // SubGrp
                (byte) iMaxLen,
                0, // DataLen
            };
            byte[] bbText = m_encoding.GetBytes(m_Caller.m_VersionInfo);
            byte[] sndTelEnd =
            {
                ETX // ETX
            };

            // Gesamt Telegramm zusammenbauen
            byte[] dsndTel = new byte[sndTel.Length + bbText.Length + sndTelEnd.Length];

            // Header, text and ETX are joined in that order into one telegram.
            System.Buffer.BlockCopy(sndTel, 0, dsndTel, 0, sndTel.Length);
            System.Buffer.BlockCopy(bbText, 0, dsndTel, sndTel.Length, bbText.Length);
            System.Buffer.BlockCopy(sndTelEnd, 0, dsndTel, sndTel.Length + bbText.Length, sndTelEnd.Length);

            cs.AddTelegramToQueue(dsndTel, clsSerial.WAIT_NONE, 0, cmd + 0x100, m_TelNo++);
        }

        /// <summary>
        /// Answers getter 0xFD with length 9: one calibration type byte plus an 8-byte double. The
        /// double is sent big-endian by reversing BitConverter's little-endian bytes, as SendFloat
        /// does, but at full double precision.
        /// </summary>
        private void SendLaserCalibration(byte calibrationType, double value)
        {
            byte[] btValue = BitConverter.GetBytes(value);

            byte[] sndTelBegin =
            {
                STX, // STX = 0x02
                0xFD, // CMD
                1, 9, 0, // SubGrp, DataLen
                calibrationType, // calibration type
            };

            // little endian to big endian
            byte[] btValueReversed =
            {
                btValue[7],
                btValue[6],
                btValue[5],
                btValue[4],
                btValue[3],
                btValue[2],
                btValue[1],
                btValue[0],
            };

            byte[] sndTelEnd =
            {
                ETX // ETX
            };

            // Gesamt Telegramm zusammenbauen
            byte[] dsndTel = new byte[sndTelBegin.Length + btValueReversed.Length + sndTelEnd.Length];

            Buffer.BlockCopy(sndTelBegin, 0, dsndTel, 0, sndTelBegin.Length);
            Buffer.BlockCopy(btValueReversed, 0, dsndTel, sndTelBegin.Length, btValueReversed.Length);
            Buffer.BlockCopy(sndTelEnd, 0, dsndTel, sndTelBegin.Length + btValueReversed.Length, sndTelEnd.Length);

            // 0x1FD follows the same command + 0x100 ID scheme as the other replies.
            cs.AddTelegramToQueue(dsndTel, clsSerial.WAIT_NONE, 0, 0x1FD, m_TelNo++);
        }

        /// <summary>
        /// Sends command 0x70 with the hour, minute and second parts of the time, plus a tenths
        /// byte that is always 0. TimeSpan.Hours is only the hour component, so whole days are
        /// dropped: 90061 s (1 day 1:01:01) goes out as 1, 1, 1.
        /// </summary>
        private void SendVideoCounter(double seconds)
        {
            // convert to seconds to timespan
            TimeSpan t_span = TimeSpan.FromSeconds(seconds);

            // build telegram
            byte[] sndTel =
            {
                STX, // STX = 0x02
                0x70, // CMD
                1, 4, 0, // SubGrp, DataLen
                (byte) t_span.Hours, // hour
                (byte) t_span.Minutes, // minute
                (byte) t_span.Seconds, // second
                0x00, // 0.1 second 
                ETX // ETX
            };

            // send over com
            cs.AddTelegramToQueue(sndTel, clsSerial.WAIT_NONE, 0, 0x170, m_TelNo++);
        }

        #endregion

        /// <summary>
        /// Maps a 4-bit palette index to a Color; callers pass nibbles of a received byte, so
        /// inputs are 0..15. Index 0 gives Transparent, and index 15 and any value out of range
        /// both give Black.
        /// </summary>
        private Color TranslateColor(int ColorIndex)
        {
            switch (ColorIndex)
            {
                case 0:
                    return Color.Transparent;
                case 1:
                    return Color.White;
                case 2:
                    return Color.DarkRed;
                case 3:
                    return Color.DarkGreen;
                case 4:
                    return Color.DarkCyan;
                case 5:
                    return Color.DarkBlue;
                case 6:
                    return Color.DarkMagenta;
                case 7:
                    return Color.Cyan;
                case 8:
                    return Color.DarkGray;
                case 9:
                    return Color.Gray;
                case 10:
                    return Color.Red;
                case 11:
                    return Color.Green;
                case 12:
                    return Color.Yellow;
                case 13:
                    return Color.Blue;
                case 14:
                    return Color.Magenta;
                case 15:
                    return Color.Black;
                default:
                    return Color.Black;
            }
        }

        #region Events

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Timeout Event des Empfangsüberwachungs-Threads
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void m_Thread_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            // Drops any half-received frame, so the next byte is read in the idle state.
            m_RecState = 0;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Timout Event der seriellen Schnittstelle
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void cs_evTimeout()
        {
            m_Caller.m_Timeouts++;
            lock (m_locker)
            {
                m_ConnectionFlag = false;
            }

            // Same reset as the watchdog timeout: a partial frame is discarded.
            m_RecState = 0;
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Event: Successfully sent Tellegram or repeat sendindg if retry re-quested
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void cs_evTelegramSent(int TelegramID, int UniqueID)
        {
            // Restarted each time the port reports a telegram as sent.
            m_ResponseTimer.Restart();
        }

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Serial TelegramArrived ACK/NACK/Response bytes
        /// </summary>
        /// -----------------------------------------------------------------------------
        private void cs_evByteArrived(byte bin)
        {
            //--- write protocol ---
            clsLogging.WriteForcedMsg(
                clsLogging.enmMsgTypes.CommDetail, //enmMsgType  Msg-Klasse
                clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                CLASS_NAME, //string       Class-Name
                "cs_evByteArrived", //string       Function-Name
                "byte read: 0x" + bin.ToString("X")); //string       Message-Text

            //--- Protokoll ---

            switch (m_RecState)
            {
                // Every byte has already been logged above, whatever LoggingBK is. In the idle
                // state, handshake bytes, frame starts and plain text are told apart by value.
                case 0:
                {
                    switch (bin)
                    {
                        case ACK:
                            // An ACK is passed on to the serial object and counts as activity; a
                            // NACK below only sets its flag and does not update the activity time.
                            cs.ACKFound = true;
                            lock (m_locker)
                            {
                                m_LastActivityTime = TimeBase.msTimer;
                                m_ConnectionFlag = true;
                            }

                            break;
                        case NACK:
                            cs.NACKFound = true;
                            break;
                        case STX:
                        {
                            // Arms the 500 ms receive watchdog. If no ETX arrives in time,
                            // m_Thread_evTimeout returns the machine to idle; the watchdog is
                            // stopped only on ETX.
                            m_Thread.SetTimeout(cTimeoutReceiver);
                            m_RecState = 1;
                            break;
                        }
                        default:
                        {
                            // Bytes from 0x20 up are text: the single byte is decoded with the
                            // current encoding and written at the cursor, which then moves one
                            // column right.
                            if (bin >= 0x20)
                            {
                                m_RecData[0] = bin;
                                m_Caller.ovlWriteText(m_CursorX++, m_CursorY,
                                    m_encoding.GetString(m_RecData, 0, 1));

                                lock (m_locker)
                                {
                                    m_LastActivityTime = TimeBase.msTimer;
                                    m_ConnectionFlag = true;
                                }
                            }
                            else
                            {
                                // Control bytes other than ACK, NACK and STX are logged and
                                // dropped.
                                clsLogging.WriteForcedMsg(
                                    clsLogging.enmMsgTypes.CommDetail, //enmMsgType  Msg-Klasse
                                    clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                                    CLASS_NAME, //string       Class-Name
                                    "cs_evByteArrived", //string       Function-Name
                                    "unexpected: 0x" + bin.ToString("X")); //string       Message-Text
                                return;
                            }

                            break;
                        }
                    }
                }

                    break;
                case 1:
                    m_RecCmd = bin;
                    m_RecState = 2;

                    break;
                case 2:
                    m_RecGrp = bin;
                    m_RecState = 3;

                    break;
                case 3:
                    m_RecDataLen = bin;
                    m_RecState = 4;

                    break;
                case 4:
                    // The high byte completes the length, e.g. 0x2C then 0x01 give 300. A length
                    // of 0 skips the payload state and expects ETX next.
                    m_RecDataLen |= (bin << 8);
                    m_RecIndex = 0;
                    if (m_RecDataLen > 0)
                    {
                        m_RecState = 5;
                    }
                    else
                    {
                        m_RecState = 6;
                    }

                    break;
                case 5:
                    m_RecData[m_RecIndex] = bin;
                    m_RecIndex += 1;
                    if (m_RecIndex == m_RecDataLen)
                    {
                        m_RecState = 6;
                    }

                    // This check runs after storing, so slot 199 is the last one used. A 200th
                    // payload byte aborts the frame back to idle, even if it completed the
                    // declared length.
                    if (m_RecIndex >= m_RecData.Length)
                    {
                        clsLogging.WriteForcedMsg(
                            clsLogging.enmMsgTypes.CommDetail, //enmMsgType  Msg-Klasse
                            clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                            CLASS_NAME, //string       Class-Name
                            "cs_evByteArrived", //string       Function-Name
                            "buffer overflow"); //string       Message-Text
                        m_RecState = 0;
                        return;
                    }

                    break;
                case 6:
                {
                    // Only ETX dispatches the frame; any other byte here discards it without ACK.
                    // In both cases ResponseFound is set and the machine returns to idle.
                    if (bin == ETX)
                    {
                        m_Thread.StopTimeout();

                        // The whole dispatch, including calls into the form and queued replies,
                        // runs inside m_locker, so LastActivityTime readers wait until it
                        // finishes.
                        lock (m_locker)
                        {
                            m_LastActivityTime = TimeBase.msTimer;
                            m_ConnectionFlag = true;
                            m_TelNoIn++;

                            //--- Befehl extrahieren ... ---
                            switch (m_RecGrp)
                            {
                                // Group 0 commands carry no payload and mostly come as show/hide
                                // pairs with adjacent codes.
                                case 0x00:
                                {
                                    // System
                                    switch (m_RecCmd)
                                    {
                                        // Accepted without any action.
                                        case 0x61:
                                        case 0x64:
                                            // print test pattern
                                            break;
                                        case 0x88: // ClearScreen
                                            m_Caller.ovlCLS();
                                            break;
                                        case 0x30: // show Distance Main
                                            m_Caller.ooDistMain.IsVisible = true;
                                            break;
                                        case 0x31: // hide Distance Main
                                            m_Caller.ooDistMain.IsVisible = false;
                                            break;
                                        case 0x36: // show Distance Sat
                                            m_Caller.ooDistSat.IsVisible = true;
                                            break;
                                        case 0x37: // hide Distance Sat
                                            m_Caller.ooDistSat.IsVisible = false;
                                            break;
                                        case 0x40: // show Date
                                            m_Caller.ooDate.IsVisible = true;
                                            break;
                                        case 0x41: // hide Date
                                            m_Caller.ooDate.IsVisible = false;
                                            break;
                                        case 0x50: // show Time
                                            m_Caller.ooTime.IsVisible = true;
                                            break;
                                        case 0x51: // hide Time
                                            m_Caller.ooTime.IsVisible = false;
                                            break;
                                        case 0x70: // show VCRTime
                                            m_Caller.ooVCRTime.IsVisible = true;
                                            break;
                                        case 0x71: // hide VCRTime
                                            m_Caller.ooVCRTime.IsVisible = false;
                                            break;
                                        case 0x80: // screen off
                                        case 0x81: // screen on
                                            // 0x81 is passed as true and 0x80 as false.
                                            m_Caller.ScreenOnOff(m_RecCmd == 0x81);
                                            break;
                                        case 0x90: // SetStatLine 1 ON
                                            m_Caller.ovlStatusLineOnOff(1, true);
                                            break;
                                        case 0x91: // SetStatLine 1 OFF
                                            m_Caller.ovlStatusLineOnOff(1, false);
                                            break;
                                        case 0x93: // SetStatLine 2 ON
                                            m_Caller.ovlStatusLineOnOff(2, true);
                                            break;
                                        case 0x94: // SetStatLine 2 OFF
                                            m_Caller.ovlStatusLineOnOff(2, false);
                                            break;
                                        case 0x96: // SetStatLine 3 ON
                                            m_Caller.ovlStatusLineOnOff(3, true);
                                            break;
                                        case 0x97: // SetStatLine 3 OFF
                                            m_Caller.ovlStatusLineOnOff(3, false);
                                            break;
                                        case 0x99: // SetStatLine 4 ON
                                            m_Caller.ovlStatusLineOnOff(4, true);
                                            break;
                                        case 0x9A: // SetStatLine 4 OFF
                                            m_Caller.ovlStatusLineOnOff(4, false);
                                            break;
                                        case 0xDA: // show Temperatur
                                            m_Caller.ooTemperature.IsVisible = true;
                                            break;
                                        case 0xDB: // hide Temperatur
                                            m_Caller.ooTemperature.IsVisible = false;
                                            break;
                                        case 0xDD: // show InclinationT
                                            m_Caller.ooInclinationT.IsVisible = true;
                                            break;
                                        case 0xDE: // hide InclinationT
                                            m_Caller.ooInclinationT.IsVisible = false;
                                            break;
                                        case 0xF0: // show PanPos
                                            m_Caller.ooPanPos.IsVisible = true;
                                            break;
                                        case 0xF1: // hide PanPos
                                            m_Caller.ooPanPos.IsVisible = false;
                                            break;
                                        case 0xF3: // show RotaPos
                                            m_Caller.ooRotationPos.IsVisible = true;
                                            break;
                                        case 0xF4: // hide RotaPos
                                            m_Caller.ooRotationPos.IsVisible = false;
                                            break;
                                        case 0xF9: // show Pressure
                                            m_Caller.ooPressure.IsVisible = true;
                                            break;
                                        case 0xFA: // hide Pressure
                                            m_Caller.ooPressure.IsVisible = false;
                                            break;
                                        case 0xFC: // show InclinationL
                                            m_Caller.ooInclinationL.IsVisible = true;
                                            break;
                                        case 0xFD: // hide InclinationL
                                            m_Caller.ooInclinationL.IsVisible = false;
                                            break;
                                        default:
                                            // Unknown group 0 commands are only logged; the frame
                                            // is still acknowledged below.
                                            clsLogging.WriteForcedMsg(
                                                clsLogging.enmMsgTypes.CommData, //enmMsgType  Msg-Klasse
                                                clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                                                CLASS_NAME, //string       Class-Name
                                                "cs_evByteArrived", //string       Function-Name
                                                "Unknown cmd arrived (group 0): " +
                                                string.Format("0x{0,2:X}", m_RecCmd)); //string       Message-Text
                                            break;
                                    }

                                    break;
                                }

                                // Each known getter is answered with a telegram carrying the same
                                // command code; group 1 frames receive no ACK.
                                case 0x01:
                                {
                                    // Getter
                                    switch (m_RecCmd)
                                    {
                                        case 0x30:
                                            SendFloat(0x30, m_Caller.valDistanceMain);
                                            break;
                                        case 0x36:
                                            SendFloat(0x36, m_Caller.valDistanceLat);
                                            break;
                                        case 0x3B:
                                            // Reports the sum of both distances, e.g. main 2.0 and
                                            // lateral 0.5 give 2.5.
                                            SendFloat(0x3B, m_Caller.valDistanceMain + m_Caller.valDistanceLat);
                                            break;
                                        case 0xFB:
                                            SendFloat(0xFB, m_Caller.m_valInclinationL);
                                            break;
                                        case 0xC4:
                                            SendFloat(0xC4, m_Caller.m_valInclinationT);
                                            break;
                                        case 0xF0:
                                            SendFloat(0xF0, m_Caller.m_valRotation);
                                            break;
                                        case 0xF3:
                                            SendFloat(0xF3, m_Caller.m_valTilt);
                                            break;
                                        case 0xF5:
                                            SendFloat(0xF5, m_Caller.m_valTemperature);
                                            break;
                                        case 0xF9:
                                            SendFloat(0xF9, m_Caller.m_valPressure);
                                            break;
                                        case 0xC6:
                                            // Always answered with 0.
                                            SendFloat(0xC6, 0);
                                            break;
                                        case 0xFD:
                                        {
                                            // The calibration type comes from the first payload
                                            // byte.
                                            byte calibrationType = m_RecData[0];
                                            double calibrationValue = (calibrationType == 2)
                                                ? LASER_CALIBRATION_SLOPE
                                                : LASER_CALIBRATION_INTERCEPT;
                                            SendLaserCalibration(calibrationType, calibrationValue);
                                            break;
                                        }
                                        case 0xFF:
                                            SendVersion();
                                            break;
                                        default:
                                            clsLogging.WriteForcedMsg(
                                                clsLogging.enmMsgTypes.CommData, //enmMsgType  Msg-Klasse
                                                clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                                                CLASS_NAME, //string       Class-Name
                                                "cs_evByteArrived", //string       Function-Name
                                                "Unknown cmd arrived (group 1): " +
                                                string.Format("0x{0,2:X}", m_RecCmd)); //string       Message-Text
                                            break;
                                    }

                                    break;
                                }

                                // Group 2 writes values, positions, colours, encoding and text
                                // from the payload into the form.
                                case 0x02:
                                {
                                    // Präsentation
                                    switch (m_RecCmd)
                                    {
                                        // Accepted without any action.
                                        case 0x99:
                                            break;
                                        case 0x01:
                                            // A first payload byte of 0x02 selects UTF-16
                                            // little-endian (Encoding.Unicode); any other value
                                            // selects UTF-8. This affects later text decoding and
                                            // the version reply.
                                            if (m_RecData[0] == 0x02)
                                            {
                                                m_encoding = Encoding.Unicode;
                                            }
                                            else
                                            {
                                                m_encoding = Encoding.UTF8;
                                            }

                                            break;
                                        case 0x30:
                                            // The payload is a big-endian float; reversing it into
                                            // bb gives BitConverter's layout, e.g. 3F C0 00 00
                                            // becomes 1.5 and is shown with two decimals.
                                            bb[0] = m_RecData[3];
                                            bb[1] = m_RecData[2];
                                            bb[2] = m_RecData[1];
                                            bb[3] = m_RecData[0];
                                            m_Caller.valDistanceMain = BitConverter.ToSingle(bb, 0);
                                            m_Caller.ooDistMain.sValue = m_Caller.valDistanceMain.ToString("0.00");
                                            break;
                                        case 0x32:
                                            // Positions arrive zero-based as column then row and
                                            // are passed on one-based, e.g. 0,0 becomes 1,1.
                                            m_Caller.ooDistMain.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0x36:
                                            bb[0] = m_RecData[3];
                                            bb[1] = m_RecData[2];
                                            bb[2] = m_RecData[1];
                                            bb[3] = m_RecData[0];
                                            m_Caller.valDistanceLat = BitConverter.ToSingle(bb, 0);
                                            m_Caller.ooDistSat.sValue = m_Caller.valDistanceLat.ToString("0.00");
                                            break;
                                        case 0x38:
                                            m_Caller.ooDistSat.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0x42:
                                            m_Caller.ooDate.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0x52:
                                            m_Caller.ooTime.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0x62:
                                            // Later printable bytes and command 0x95 write text at
                                            // this cursor.
                                            m_CursorX = m_RecData[0] + 1;
                                            m_CursorY = m_RecData[1] + 1;
                                            break;
                                        case 0x70:
                                            // The payload is hour, minute and second; the fixed
                                            // date only carries them into DateTime for formatting.
                                            // An hour above 23, or a minute or second above 59,
                                            // makes the constructor throw.
                                            m_Caller.ooVCRTime.sValue = new DateTime(1, 2, 3, m_RecData[0],
                                                m_RecData[1], m_RecData[2]).ToLongTimeString();
                                            break;
                                        case 0x72:
                                            m_Caller.ooVCRTime.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0x90:
                                        {
                                            string s = m_encoding.GetString(m_RecData, 1, m_RecIndex - 1); // 0 x/y

                                            if (m_RecData[0] != 4)
                                            {
                                                m_Caller.ovlWriteText(1, m_RecData[0], s);
                                            }
                                            else // Status line
                                            {
                                                m_Caller.ovlWriteStatusLineText(s);
                                            }

                                            break;
                                        }
                                        case 0x92:
                                            // One byte holds two palette indices: the high nibble
                                            // is the first argument and the low nibble the second,
                                            // e.g. 0x1F gives White, Black.
                                            m_Caller.ovlSetTextColor(TranslateColor(m_RecData[0] >> 4),
                                                TranslateColor(m_RecData[0] & 0x0F));
                                            break;
                                        case 0x95:
                                        {
                                            // The whole payload is text written at the current
                                            // cursor; unlike single printable bytes, this does not
                                            // move the cursor.
                                            string s = m_encoding.GetString(m_RecData, 0, m_RecIndex); // 0 x/y
                                            m_Caller.ovlWriteText(m_CursorX, m_CursorY, s);
                                            break;
                                        }
                                        case 0xC4:
                                            m_Caller.ooInclinationT.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0xE5:
                                        {
                                            // Only the second payload byte is used. Because of the
                                            // crossed assignment below, its high nibble becomes
                                            // each object's ForeColor and its low nibble the
                                            // BackColor, e.g. 0x1F gives ForeColor White and
                                            // BackColor Black.
                                            Color fgCol = TranslateColor(m_RecData[1] & 0x0F);
                                            Color bgCol = TranslateColor(m_RecData[1] >> 4);

                                            for (int i = 0; i < m_Caller.AllObjects.Length; i++)
                                            {
                                                m_Caller.AllObjects[i].ForeColor = bgCol;
                                                m_Caller.AllObjects[i].BackColor = fgCol;
                                            }

                                            break;
                                        }
                                        case 0xF0:
                                            m_Caller.ooPanPos.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0xF3:
                                            m_Caller.ooRotationPos.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0xF9:
                                            m_Caller.ooPressure.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0xFB:
                                            m_Caller.ooTemperature.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        case 0xFC:
                                            m_Caller.ooInclinationL.SetNewPos(m_RecData[0] + 1, m_RecData[1] + 1);
                                            break;
                                        default:
                                            clsLogging.WriteForcedMsg(
                                                clsLogging.enmMsgTypes.CommData, //enmMsgType  Msg-Klasse
                                                clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                                                CLASS_NAME, //string       Class-Name
                                                "cs_evByteArrived", //string       Function-Name
                                                "Unknown cmd arrived (group 2): " +
                                                string.Format("{0,2:X}", m_RecCmd)); //string       Message-Text
                                            break;
                                    }

                                    break;
                                }

                                default:
                                    // Unknown groups are only logged and get no ACK.
                                    clsLogging.WriteForcedMsg(
                                        clsLogging.enmMsgTypes.CommData, //enmMsgType  Msg-Klasse
                                        clsCore.enmClassTypes.OSD, //enmClassType Class-Typ
                                        CLASS_NAME, //string       Class-Name
                                        "cs_evByteArrived", //string       Function-Name
                                        "Unknown group arrived: " + string.Format("0x{0,2:X}", m_RecGrp)); //string       Message-Text
                                    break;
                            }

                            // Groups 0 and 2 are acknowledged even for unknown commands. Group 1
                            // is answered by its reply telegram, and other groups get nothing.
                            if (m_RecGrp == 0 || m_RecGrp == 2)
                            {
                                cs.SendACKNACK(ACK);
                            }
                        } // lock
                    } // ETX

                    // Set for every frame that reaches this state, whether or not it ended with
                    // ETX.
                    cs.ResponseFound = true;
                    m_RecState = 0;

                    break;
                } // case 6 ...
                default:
                    // A state outside 0..6 is reset to idle.
                    m_RecState = 0;

                    break;
            }
        }

        #endregion
    }
}
