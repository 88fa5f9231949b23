using System;
using System.Drawing;
using System.Globalization;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>Text of a print template parameter; _default when it is empty.</summary>
    public static string ParamString( string _text, string _default )
    {
      return string.IsNullOrEmpty( _text ) ? _default : _text ;
    }

    /// <summary>Yes/no of a print template parameter ("true", "yes", "1"...); _default when it is none.</summary>
    public static bool ParamBoolean( string _text, bool _default )
    {
      string s = ( _text ?? "" ).Trim().ToUpperInvariant() ;
      if ( s == "TRUE" || s == "YES" || s == "Y" || s == "1" || s == "T" ) return true ;
      if ( s == "FALSE" || s == "NO" || s == "N" || s == "0" || s == "F" ) return false ;
      return _default ;
    }

    /// <summary>Whole number of a print template parameter; _default when it is none.</summary>
    public static int ParamInteger( string _text, int _default )
    {
      int v ;
      return int.TryParse( ( _text ?? "" ).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out v ) ? v : _default ;
    }

    /// <summary>Number (dot as decimal separator) of a print template parameter; _default when it is none.</summary>
    public static double ParamFloat( string _text, double _default )
    {
      double v ;
      return double.TryParse( ( _text ?? "" ).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v ) ? v : _default ;
    }

    /// <summary>North arrow style named in a print template parameter ("Rose1" or its number); _default when none.</summary>
    public static DRAROVEL_ControlNorthArrowStyle ParamNorthArrowStyle( string _text, DRAROVEL_ControlNorthArrowStyle _default )
    {
      DRAROVEL_ControlNorthArrowStyle v ;
      string s = ( _text ?? "" ).Trim() ;
      if ( s.Length > 0 && Enum.TryParse( s, true, out v ) && Enum.IsDefined( typeof( DRAROVEL_ControlNorthArrowStyle ), v ) )
        return v ;
      return _default ;
    }

    public static FontStyle WinFormsFontStyle( DRAROVEL_FontStyle _style ) { return LorlaRel.RTL.__Global.WinFormsFontStyle( _style ) ; }

    public static DRAROVEL_FontStyle GISFontStyle( FontStyle _style ) { return LorlaRel.RTL.__Global.GISFontStyle( _style ) ; }

    /// <summary>A 32-bit bitmap for rendering, filled with _color.</summary>
    public static Bitmap CreateRendererBitmap( int _width, int _height, Color _color )
    {
      var bmp = new Bitmap( Math.Max( 1, _width ), Math.Max( 1, _height ), System.Drawing.Imaging.PixelFormat.Format32bppPArgb ) ;
      using ( var g = Graphics.FromImage( bmp ) )
        g.Clear( _color ) ;
      return bmp ;
    }
  }
}
