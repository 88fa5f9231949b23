using System;
using System.IO.Ports;

namespace Internal
{
  /// <summary>
  ///   Serial port of a GPS NMEA device: opens the port numbered CommPortFromStr at BaudRate
  ///   while Active and hands each piece of received text to RxChar.
  /// </summary>
  public class GpsComPort : IDisposable
  {
    private SerialPort port ;

    /// <summary>Received text, as it arrives.</summary>
    public event Action<object, string> RxChar ;

    /// <summary>Port number (1 = COM1; on Unix /dev/ttyS0).</summary>
    public int CommPortFromStr { get ; set ; } = 1 ;

    public int BaudRate { get ; set ; } = 4800 ;

    /// <summary>Read timeout in milliseconds; 0 waits forever.</summary>
    public int TimeOut { get ; set ; }

    public bool Active
    {
      get { return port != null && port.IsOpen ; }
      set
      {
        if ( value == Active )
          return ;
        if ( value )
          open() ;
        else
          close() ;
      }
    }

    /// <summary>The device name of port n on this system.</summary>
    public static string PortName( int _n )
    {
      if ( System.Environment.OSVersion.Platform == PlatformID.Unix )
        return "/dev/ttyS" + Math.Max( 0, _n - 1 ) ;
      return "COM" + _n ;
    }

    private void open()
    {
      port = new SerialPort( PortName( CommPortFromStr ), BaudRate, Parity.None, 8, StopBits.One ) ;
      if ( TimeOut > 0 )
        port.ReadTimeout = TimeOut ;
      port.DataReceived += dataReceived ;
      try
      {
        port.Open() ;
      }
      catch
      {
        close() ;
        throw ;
      }
    }

    private void close()
    {
      if ( port == null )
        return ;
      port.DataReceived -= dataReceived ;
      if ( port.IsOpen )
        port.Close() ;
      port.Dispose() ;
      port = null ;
    }

    private void dataReceived( object _sender, SerialDataReceivedEventArgs _e )
    {
      SerialPort p = port ;
      if ( p == null || !p.IsOpen )
        return ;
      string text = p.ReadExisting() ;
      if ( text.Length > 0 )
        RxChar?.Invoke( this, text ) ;
    }

    public void Dispose()
    {
      close() ;
    }
  }
}
