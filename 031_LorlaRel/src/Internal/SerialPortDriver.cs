/*
 * Wraps a System.IO.Ports.SerialPort behind a few properties. ComPort, BaudRate and TimeOut each
 * close the port, apply the new setting, and reopen it only if it was open before. Incoming data
 * reaches OnDataAvailable subscribers as a string from ReadExisting, while Read pulls raw bytes on
 * demand. doDestroy closes the port, unhooks the receive handler and releases it.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace Internal
{
    /// <summary>
    /// Serial Port Driver.
    /// </summary>
    internal class SerialPortDriver : LorlaRel.NDK.DRAROVEL_BaseObjectDisposable
    {
        #region Private fields

               /// <summary>
               /// Created in the constructor; every member except doDestroy dereferences it without
               /// a null check.
               /// </summary>
               private SerialPort fSerialPort ;
               /// <summary>
               /// Set by comPort when the port could not be reopened after a change; active then
               /// skips the message box for one further failure on the same port number.
               /// </summary>
               private bool fRetry ;
               private int fLastComPort ;
               /// <summary>
               /// Starts at 1 and only changes when comPort receives a value from 1 to 500.
               /// </summary>
               private int fComPort ;
               /// <summary>
               /// Multicast delegate built up by the OnDataAvailable accessors; null while nobody
               /// subscribes.
               /// </summary>
               private SerialDataEvent fOnRead ;

        #endregion

        #region Private functions

               private bool active(
                           )
        {
                  bool _val;

                  _val = fSerialPort.IsOpen;

                  return _val;
        }

               private void active(
                           bool value
                           )
        {
                  // Requesting the state the port already has does nothing.
                  if( value != fSerialPort.IsOpen ) {
                      if( value ) {
                          // An open failure is swallowed, so the port stays closed and callers see
                          // only Active being false.
                          try
                          {
                              fSerialPort.Open();
                          }
                          catch (Exception )
                          {
                              // The box is shown unless comPort has flagged a retry on this same
                              // port number. Either way fRetry is cleared, so the next failure
                              // shows the box again.
                              if( !( fRetry && fLastComPort == fComPort ) ) {
                                MessageBox.Show(
                                                 "Unable to open serial port: " +
                                                 fSerialPort.PortName
                                                 );
                              }

                              fRetry = false;

                          }

                      }

                      else {
                          fSerialPort.Close();
                      }
                  }
        }

               private void comPort(
                           int value
                           )
        {
                  bool oldActive ;

                  // The port must be closed first because SerialPort rejects a PortName change
                  // while it is open.
                  oldActive = Active ;
                  Active = false; 

                  // An out-of-range number returns early, before the old state is restored, so a
                  // port that was open stays closed.
                  if ( value < 1 || value > 500 )
                     return  ;

                  fComPort = value  ;
                  fSerialPort.PortName = "COM" + value.ToString()  ;

                  Active = oldActive;

                  // The reopen failed and the message box was already shown; flag it so the next
                  // failed open of this port stays silent.
                  if( oldActive && !fSerialPort.IsOpen )
                  {
                      fRetry = true ;
                      fLastComPort = value ;
                  }
        }

               private void baudRate(
                           int value
                           )
        {
                  bool oldActive ;

                  oldActive = Active ;
                  Active = false; 

                  // Select baud rate
                  int _val = 0 ;
                  if(value >=        0 ) _val =    110 ;
                  if(value >=      205 ) _val =    300 ;
                  if(value >=      450 ) _val =    600 ;
                  if(value >=      900 ) _val =   1200 ;
                  if(value >=     1800 ) _val =   2400 ;
                  if(value >=     3600 ) _val =   4800 ;
                  if(value >=     7200 ) _val =   9600 ;
                  if(value >=    12000 ) _val =  14400 ;
                  if(value >=    16800 ) _val =  19200 ;
                  if(value >=    28800 ) _val =  38400 ;
                  if(value >=    47200 ) _val =  56000 ;
                  if(value >=    56800 ) _val =  57600 ;
                  if(value >=    86400 ) _val = 115200 ;
                  if(value >=   121600 ) _val = 128000 ;
                  if(value >=   192000 ) _val = 256000 ;
                  fSerialPort.BaudRate = _val;


                  Active = oldActive;
        }

               private void timeOut(
                           int value
                           )
        {
                  bool oldActive ;

                  oldActive = Active ;
                  Active = false; 

                  // Values below -1 are ignored. -1 is SerialPort.InfiniteTimeout. Read and write
                  // timeouts are kept equal, and the getter reports only ReadTimeout.
                  if ( value >= -1 ) {
                     fSerialPort.ReadTimeout = value;
                     fSerialPort.WriteTimeout = value;
                  }


                  Active = oldActive;
        }

               private void serPort_RxChar(
                           object sender,
                           System.IO.Ports.SerialDataReceivedEventArgs e
                           )
        {

                  // SerialPort raises DataReceived on a secondary thread, so subscribers run off
                  // the UI thread.
                  if ( fOnRead == null ) return ;

                  // ReadExisting decodes the buffered bytes using the port's Encoding.
                  fOnRead( sender, fSerialPort.ReadExisting() );

        }

        #endregion

        #region Properties

                       public bool Active
        {
            get { return this.active (
                            ); }
            set { this.active (
                            value
                            ); }
        }

                       public int ComPort
        {
            [MethodImpl( MethodImplOptions.AggressiveInlining )]
            get { return fComPort; }
            [MethodImpl( MethodImplOptions.AggressiveInlining )]
            set { this.comPort (
                            value
                            ); }
        }

                       public int BaudRate
        {
            [MethodImpl( MethodImplOptions.AggressiveInlining )]
            get { return fSerialPort.BaudRate ; }
            [MethodImpl( MethodImplOptions.AggressiveInlining )]
            set { this.baudRate (
                            value
                            ); }
        }

                       public int TimeOut
        {
            get { return fSerialPort.ReadTimeout ; }
            set { this.timeOut (
                            value
                            ); }
        }

        #endregion

        #region Event processing

        /// <summary>
        /// OnDataAvailable event.
        /// </summary>
        public  event SerialDataEvent OnDataAvailable
        {
            // Explicit accessors keep the handlers in fOnRead so serPort_RxChar can check for null
            // and invoke them.
            add { fOnRead = Delegate.Combine( fOnRead, value ) as SerialDataEvent; }
            remove { fOnRead = Delegate.Remove( fOnRead, value ) as SerialDataEvent; }
        }

        #endregion

                protected internal override void doDestroy (
                            )
        {
                    if( fSerialPort == null )
                        return ;

                    if( fSerialPort.IsOpen )
                        fSerialPort.Close() ;

                    // The handler is detached before the port is freed, so no further receive
                    // events reach this object.
                    fSerialPort.DataReceived -= serPort_RxChar ;

                    // FreeObject takes a ref object, so the port goes through a local and whatever
                    // FreeObject leaves is written back.
                    object _obj = fSerialPort ;
                    LorlaRel.RTL.__Global.FreeObject( ref _obj );
                    fSerialPort = _obj as SerialPort ;
        }

        #region _Constructors

        /// <summary>
        /// Public constructor.
        /// </summary>
        public SerialPortDriver(
            )
        {
                // A new driver targets COM1 at 4800 baud and starts closed until Active is set.
                fRetry = false ;
                fComPort = 1 ;

                fSerialPort = new SerialPort( "COM1", 4800 ) ;

                fSerialPort.ReadBufferSize = 32 ;

                fSerialPort.DataReceived += serPort_RxChar ;
        }

        #endregion

        #region Public functions

        /// <summary>
        /// Read available data do specified buffer.
        /// </summary>
        /// <param name="buffer">
        /// destination buffer
        /// </param>
        /// <param name="count">
        /// number of bytes to be read
        /// </param>
        /// <returns>
        /// number of bytes read
        /// </returns>
        public UInt32 Read(
            byte[] buffer, UInt32 count
            )
        {

                // SerialPort.Read blocks until at least one byte arrives or ReadTimeout expires,
                // and may return fewer than count bytes.
                var _result = (UInt32)fSerialPort.Read( buffer, 0, (int)count ) ;

                return _result ;
        }

        #endregion

    }

}
