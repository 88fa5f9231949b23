using System;
using System.Globalization;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   Size written as params text ("SIZE:8 pt", "SIZE:2 mm", "SIZE:3 px", "SIZE:150 twips";
    ///   a bare number is twips) in twips; pixels come out negative. _default when the text is
    ///   none of these.
    /// </summary>
    public static int ParamSize( string _text, int _default )
    {
      string prm = null, val = null, num = null, unit = null ;
      string s = ( _text ?? "" ).Trim() ;
      if ( s.IndexOf( ':' ) < 0 ) s = "SIZE:" + s ;
      SplitNumberAsText( s, ref prm, ref val, ref num, ref unit ) ;
      double d ;
      if ( !string.Equals( prm, "SIZE", StringComparison.OrdinalIgnoreCase ) ||
           !double.TryParse( num, NumberStyles.Float, CultureInfo.InvariantCulture, out d ) )
        return _default ;
      switch ( unit.ToLowerInvariant() )
      {
        case ""      :
        case "twips" : return (int)Math.Round( d ) ;
        case "pt"    : return (int)Math.Round( d * 20 ) ;
        case "in"    : return (int)Math.Round( d * 1440 ) ;
        case "mm"    : return (int)Math.Round( d * 1440 / 25.4 ) ;
        case "cm"    : return (int)Math.Round( d * 1440 / 2.54 ) ;
        case "px"    : return -(int)Math.Round( d ) ;
        default      : return _default ;
      }
    }

    /// <summary>Twips _size (negative: pixels) as params text.</summary>
    public static string ConstructParamSize( int _size )
    {
      return _size < 0 ? "SIZE:" + ( -_size ).ToString( CultureInfo.InvariantCulture ) + " px"
                       : "SIZE:" + _size.ToString( CultureInfo.InvariantCulture ) + " twips" ;
    }

    /// <summary>_text encoded for a URL query value.</summary>
    public static string URLEncode( string _text )
    {
      return Uri.EscapeDataString( _text ?? "" ) ;
    }
  }
}
