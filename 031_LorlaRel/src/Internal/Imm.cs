namespace Internal
{
    /// <summary>
    /// Text received by the serial port driver (Om4.OnDataAvailable): what the port had buffered.
    /// </summary>
    internal delegate void Imm( object _sender, string _data ) ;
}
