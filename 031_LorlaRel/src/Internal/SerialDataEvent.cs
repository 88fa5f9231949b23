namespace Internal
{
    /// <summary>
    /// Text received by the serial port driver (SerialPortDriver.OnDataAvailable): what the port had buffered.
    /// </summary>
    internal delegate void SerialDataEvent( object _sender, string _data ) ;
}
