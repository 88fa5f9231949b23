namespace OSD_Simulator
{
    /// <summary>
    /// A simulated control unit on a serial port. The main form creates one, calls Init with the
    /// COM number, calls DoTick from its timer while it runs, and Close when it stops.
    /// </summary>
    internal interface IOSDSimulators
    {
        /// <summary>Backup of the logging switch, restored after a temporary change.</summary>
        bool LoggingBK { set; }

        /// <summary>Logs every byte sent and received on the serial port.</summary>
        bool LogSerialData { set; }

        /// <summary>Unit the unit reports inclinations in, for example "°" or "%".</summary>
        string InclinationUnit { get; }

        /// <summary>TimeBase.msTimer of the last complete telegram; 0 where the unit does not track it.</summary>
        int LastActivityTime { get; }

        bool Init(int COMPort);

        void Close();

        void DoTick();
    }
}
