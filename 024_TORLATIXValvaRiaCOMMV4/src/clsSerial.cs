using System.IO.Ports;
using TORLATIX.Core;

namespace TORLATIX.ValvaRiaCOMM_V4
{
    /// <summary>
    /// Serial port of a device driver. Received bytes are handed on one at a time through
    /// evByteArrived on the receive thread. Telegrams go out one after another from a queue; a
    /// telegram may wait for an ACK or a response (the driver's parser sets ACKFound, NACKFound or
    /// ResponseFound), is repeated after a NACK or a timeout up to the retry count, and then either
    /// evTelegramSent or evTimeout is raised on the send thread.
    /// </summary>
    public class clsSerial
    {
        public delegate void ByteArrivedEvent(byte bin);

        public delegate void TelegramSentEvent(int TelegramID, int UniqueID);

        public delegate void TimeoutEvent();

        public event ByteArrivedEvent evByteArrived;
        public event TelegramSentEvent evTelegramSent;
        public event TimeoutEvent evTimeout;

        /// <summary>What a queued telegram waits for after it went out (second argument of AddTelegramToQueue).</summary>
        public const int WAIT_NONE = 0;
        public const int WAIT_ACK = 1;
        public const int WAIT_RESPONSE = 2;

        private const string CLASS_NAME = "clsSerial";
        private const int cDefaultTimeout = 500; //[ms] when a telegram names no timeout
        private const int cReadPoll = 100; //[ms] receive thread checks for Close this often

        private sealed class Telegram
        {
            public byte[] Data;
            public int WaitFor;
            public int Timeout;
            public int TelegramID;
            public int UniqueID;
        }

        private readonly object m_locker = new object();
        private readonly object m_writeLocker = new object();
        private readonly Queue<Telegram> m_Queue = new Queue<Telegram>();
        private SerialPort m_Port;
        private Stream m_Stream;
        private Thread m_ReadThread;
        private Thread m_SendThread;
        private volatile bool m_Running;
        private int m_RetryCount;
        private string m_Name;
        private bool m_ACKFound;
        private bool m_NACKFound;
        private bool m_ResponseFound;

        /// <summary>
        /// Writes every byte sent and received to the log.
        /// </summary>
        public bool LogSerialData { get; set; }

        public bool ACKFound
        {
            get { lock (m_locker) { return m_ACKFound; } }
            set { SetFlag(ref m_ACKFound, value); }
        }

        public bool NACKFound
        {
            get { lock (m_locker) { return m_NACKFound; } }
            set { SetFlag(ref m_NACKFound, value); }
        }

        public bool ResponseFound
        {
            get { lock (m_locker) { return m_ResponseFound; } }
            set { SetFlag(ref m_ResponseFound, value); }
        }

        /// <summary>
        /// The device of a COM number: COMn on Windows. Elsewhere $VALVARIA_COM_DIR/COMn where that
        /// variable names a folder (for example symbolic links made by socat or udev), else
        /// /dev/ttyS(n-1), so COM1 is /dev/ttyS0.
        /// </summary>
        public static string GetPortName(int comPort)
        {
            if (Environment.OSVersion.Platform != PlatformID.Unix && Environment.OSVersion.Platform != PlatformID.MacOSX)
            {
                return "COM" + comPort;
            }

            string folder = Environment.GetEnvironmentVariable("VALVARIA_COM_DIR");
            if (!string.IsNullOrEmpty(folder))
            {
                return Path.Combine(folder, "COM" + comPort);
            }

            return "/dev/ttyS" + (comPort - 1);
        }

        /// <summary>
        /// Opens the port and starts the receive and send threads; false when the port cannot be
        /// opened. An open port is closed first.
        /// </summary>
        public bool Init(int COMPort, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake,
            string name, int retryCount = 0)
        {
            Close();

            string portName = GetPortName(COMPort);
            try
            {
                try
                {
                    m_Port = OpenPort(portName, baudRate, parity, dataBits, stopBits, handshake);
                    m_Stream = m_Port.BaseStream;
                }
                catch (IOException) when (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // Pseudo terminals (socat pairs, virtual ports) have no modem lines and Mono's
                    // SerialPort fails setting DTR there; they are opened as plain terminals.
                    m_Port = null;
                    m_Stream = new TtyStream(portName, baudRate) { ReadTimeout = cReadPoll };
                }
            }
            catch (Exception ex)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, clsCore.enmClassTypes.OSD, CLASS_NAME, "Init",
                    name + ": " + portName + " could not be opened: " + ex.Message);
                m_Port = null;
                m_Stream = null;
                return false;
            }

            m_Name = name;
            m_RetryCount = Math.Max(0, retryCount);
            m_Running = true;
            m_ReadThread = new Thread(ReadLoop) { IsBackground = true, Name = name + " receive" };
            m_SendThread = new Thread(SendLoop) { IsBackground = true, Name = name + " send" };
            m_ReadThread.Start();
            m_SendThread.Start();
            return true;
        }

        private static SerialPort OpenPort(string portName, int baudRate, Parity parity, int dataBits, StopBits stopBits, Handshake handshake)
        {
            var port = new SerialPort(portName, baudRate, parity, dataBits, stopBits)
            {
                Handshake = handshake,
                ReadTimeout = cReadPoll,
                WriteTimeout = 1000
            };
            port.Open();
            return port;
        }

        /// <summary>
        /// Queues a telegram. waitFor is WAIT_NONE, WAIT_ACK or WAIT_RESPONSE; timeout in ms, 0 for
        /// the default of 500 ms. The two ids come back in evTelegramSent.
        /// </summary>
        public void AddTelegramToQueue(byte[] telegram, int waitFor, int timeout, int telegramID, int uniqueID)
        {
            lock (m_locker)
            {
                m_Queue.Enqueue(new Telegram
                {
                    Data = telegram,
                    WaitFor = waitFor,
                    Timeout = timeout > 0 ? timeout : cDefaultTimeout,
                    TelegramID = telegramID,
                    UniqueID = uniqueID
                });
                Monitor.PulseAll(m_locker);
            }
        }

        /// <summary>
        /// Sends a single ACK or NACK byte at once, ahead of the queue.
        /// </summary>
        public void SendACKNACK(byte value)
        {
            Write(new[] { value });
        }

        /// <summary>
        /// Stops both threads, drops queued telegrams and closes the port.
        /// </summary>
        public void Close()
        {
            lock (m_locker)
            {
                m_Running = false;
                m_Queue.Clear();
                Monitor.PulseAll(m_locker);
            }

            Join(m_ReadThread);
            Join(m_SendThread);
            m_ReadThread = null;
            m_SendThread = null;

            if (m_Stream != null)
            {
                try
                {
                    m_Stream.Dispose();
                    m_Port?.Close();
                }
                catch (IOException)
                {
                }

                m_Stream = null;
                m_Port = null;
            }
        }

        private static void Join(Thread thread)
        {
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        private void SetFlag(ref bool flag, bool value)
        {
            lock (m_locker)
            {
                flag = value;
                Monitor.PulseAll(m_locker);
            }
        }

        private bool Write(byte[] data)
        {
            Stream stream = m_Stream;
            if (stream == null)
            {
                return false;
            }

            try
            {
                lock (m_writeLocker)
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            catch (Exception ex) when (ex is IOException || ex is TimeoutException || ex is InvalidOperationException)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, clsCore.enmClassTypes.OSD, CLASS_NAME, "Write",
                    m_Name + ": " + ex.Message);
                return false;
            }

            if (LogSerialData)
            {
                clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CommData, clsCore.enmClassTypes.OSD, CLASS_NAME, "Write",
                    m_Name + " out: " + BitConverter.ToString(data));
            }

            return true;
        }

        private void ReadLoop()
        {
            Stream stream = m_Stream;
            byte[] buffer = new byte[256];
            while (m_Running)
            {
                int count;
                try
                {
                    count = stream.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception ex) when (ex is IOException || ex is InvalidOperationException)
                {
                    if (m_Running)
                    {
                        clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgError, clsCore.enmClassTypes.OSD, CLASS_NAME,
                            "ReadLoop", m_Name + ": " + ex.Message);
                        Thread.Sleep(cReadPoll);
                    }

                    continue;
                }

                if (LogSerialData && count > 0)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.CommData, clsCore.enmClassTypes.OSD, CLASS_NAME,
                        "ReadLoop", m_Name + " in: " + BitConverter.ToString(buffer, 0, count));
                }

                for (int i = 0; i < count && m_Running; i++)
                {
                    evByteArrived?.Invoke(buffer[i]);
                }
            }
        }

        private void SendLoop()
        {
            while (true)
            {
                Telegram telegram;
                lock (m_locker)
                {
                    while (m_Running && m_Queue.Count == 0)
                    {
                        Monitor.Wait(m_locker);
                    }

                    if (!m_Running)
                    {
                        return;
                    }

                    telegram = m_Queue.Dequeue();
                }

                bool done = false;
                for (int attempt = 0; attempt <= m_RetryCount && m_Running && !done; attempt++)
                {
                    lock (m_locker)
                    {
                        m_ACKFound = false;
                        m_NACKFound = false;
                        m_ResponseFound = false;
                    }

                    if (Write(telegram.Data))
                    {
                        done = telegram.WaitFor == WAIT_NONE || WaitForAnswer(telegram);
                    }
                }

                if (done)
                {
                    evTelegramSent?.Invoke(telegram.TelegramID, telegram.UniqueID);
                }
                else if (m_Running)
                {
                    clsLogging.WriteForcedMsg(clsLogging.enmMsgTypes.MsgWarning, clsCore.enmClassTypes.OSD, CLASS_NAME,
                        "SendLoop", m_Name + ": no answer to telegram 0x" + telegram.TelegramID.ToString("X"));
                    evTimeout?.Invoke();
                }
            }
        }

        /// <summary>
        /// True when the awaited ACK or response came in time; false after a NACK or a timeout.
        /// </summary>
        private bool WaitForAnswer(Telegram telegram)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(telegram.Timeout);
            lock (m_locker)
            {
                while (m_Running)
                {
                    if ((telegram.WaitFor == WAIT_ACK && m_ACKFound) || (telegram.WaitFor == WAIT_RESPONSE && m_ResponseFound))
                    {
                        return true;
                    }

                    if (m_NACKFound)
                    {
                        return false;
                    }

                    TimeSpan remaining = deadline - DateTime.UtcNow;
                    if (remaining <= TimeSpan.Zero)
                    {
                        return false;
                    }

                    Monitor.Wait(m_locker, remaining);
                }

                return false;
            }
        }
    }
}
