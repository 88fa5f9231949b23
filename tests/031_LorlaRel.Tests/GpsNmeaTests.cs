using System;
using System.Windows.Forms;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The GPS NMEA control reading sentences from text (as from a file or a serial port):
  // GGA/RMC/GSA fields into position, altitude, speed and satellites, with bad fields and
  // short or foreign lines left out.
  public class GpsNmeaTests
  {
    private const double Deg = Math.PI / 180 ;

    private static DRAROVEL_GpsNmea Gps()
    {
      var gps = new DRAROVEL_GpsNmea() ;
      IntPtr h = gps.Handle ; // events are raised through BeginInvoke
      return gps ;
    }

    [Fact]
    public void GoodSentencesGivePositionAndRaisePositionEvent()
    {
      using ( var gps = Gps() )
      {
        int positions = 0 ;
        gps.PositionEvent += ( s, e ) => positions++ ;
        gps.ParseText(
          "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47\r\n" +
          "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A\r\n" +
          "$GPGSA,A,3,04,05,,09,12,,,24,,,,,2.5,1.3,2.1*39\r\n" ) ;
        Application.DoEvents() ;

        Assert.Equal( 48 + 7.038 / 60, gps.Latitude / Deg, 6 ) ;
        Assert.Equal( 11 + 31.0 / 60, gps.Longitude / Deg, 6 ) ;
        Assert.Equal( 545.4, gps.Altitude, 6 ) ;
        Assert.Equal( 22.4 * 1.852, gps.Speed, 3 ) ;
        Assert.Equal( 5, gps.Satellites ) ;
        Assert.True( positions > 0 ) ;
      }
    }

    [Fact]
    public void SouthWestHemispheresAreNegative()
    {
      using ( var gps = Gps() )
      {
        gps.ParseMessage( "$GNGGA,010203,3352.128,S,15112.558,W,1,05,1.2,10.0,M,,M,,*00" ) ;
        Assert.Equal( -( 33 + 52.128 / 60 ), gps.Latitude / Deg, 6 ) ;
        Assert.Equal( -( 151 + 12.558 / 60 ), gps.Longitude / Deg, 6 ) ;
      }
    }

    [Fact]
    public void MalformedLinesAreSkippedOrFieldReset()
    {
      using ( var gps = Gps() )
      {
        gps.ParseMessage( "$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47" ) ;
        // too short for GGA, a foreign sentence and line noise: nothing changes
        gps.ParseText( "$GPGGA,1,2\r\n$GPXYZ,1,2,3,4,5,6,7,8,9,10\r\n,,,*\r\n\r\n" ) ;
        Assert.Equal( 48 + 7.038 / 60, gps.Latitude / Deg, 6 ) ;
        // a bad latitude field resets only that value; the longitude is still read
        gps.ParseMessage( "$GPGGA,123520,48xx.0a8,N,01000.000,E,1,08,0.9,500.0,M,46.9,M,,*47" ) ;
        Assert.Equal( 0, gps.Latitude ) ;
        Assert.Equal( 10.0, gps.Longitude / Deg, 6 ) ;
        Assert.Equal( 500.0, gps.Altitude, 6 ) ;
      }
    }
  }
}
