using System;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   Splits an angle in radians into whole degrees, minutes and seconds and the fraction of
    ///   the second in _prec decimal digits (2 = hundredths); _pn is 1 for a positive (or zero)
    ///   angle and -1 for a negative one.
    /// </summary>
    public static void GisDecodeAngle( double _val, ref int _deg, ref int _min, ref int _sec,
                                       ref int _dec, ref int _pn, int _prec )
    {
      double deg = _val * 180.0 / Math.PI ;
      _pn = deg < 0 ? -1 : 1 ;
      long scale = 1 ;
      for ( int i = 0 ; i < _prec ; i++ )
        scale *= 10 ;
      long total = (long)Math.Round( Math.Abs( deg ) * 3600.0 * scale ) ;
      _dec = (int)( total % scale ) ;
      total /= scale ;
      _sec = (int)( total % 60 ) ;
      total /= 60 ;
      _min = (int)( total % 60 ) ;
      _deg = (int)( total / 60 ) ;
    }

    /// <summary>Latitude in radians as degrees, minutes, seconds and fraction (see GisDecodeAngle).</summary>
    public static void GisDecodeLatitude( double _val, ref int _deg, ref int _min, ref int _sec,
                                          ref int _dec, ref int _pn, int _prec )
    {
      GisDecodeAngle( _val, ref _deg, ref _min, ref _sec, ref _dec, ref _pn, _prec ) ;
    }

    /// <summary>Longitude in radians, brought into -180..180 degrees, as degrees, minutes, seconds and fraction.</summary>
    public static void GisDecodeLongitude( double _val, ref int _deg, ref int _min, ref int _sec,
                                           ref int _dec, ref int _pn, int _prec )
    {
      double v = Math.IEEERemainder( _val, 2 * Math.PI ) ;
      GisDecodeAngle( v, ref _deg, ref _min, ref _sec, ref _dec, ref _pn, _prec ) ;
    }

    private static string angleToStr( int _deg, int _min, int _sec, int _dec, string _hem )
    {
      return string.Format( System.Globalization.CultureInfo.InvariantCulture,
                            "{0}°{1:00}'{2:00}.{3:00}\"{4}", _deg, _min, _sec, _dec, _hem ) ;
    }

    /// <summary>Latitude in radians as text, e.g. 48°07'30.50"N.</summary>
    public static string GisLatitudeToStr( double _val )
    {
      int deg = 0, min = 0, sec = 0, dec = 0, pn = 0 ;
      GisDecodeLatitude( _val, ref deg, ref min, ref sec, ref dec, ref pn, 2 ) ;
      return angleToStr( deg, min, sec, dec, pn > 0 ? "N" : "S" ) ;
    }

    /// <summary>Longitude in radians as text, e.g. 11°34'12.00"E.</summary>
    public static string GisLongitudeToStr( double _val )
    {
      int deg = 0, min = 0, sec = 0, dec = 0, pn = 0 ;
      GisDecodeLongitude( _val, ref deg, ref min, ref sec, ref dec, ref pn, 2 ) ;
      return angleToStr( deg, min, sec, dec, pn > 0 ? "E" : "W" ) ;
    }
  }
}
