using System;
using System.Collections.Generic;
using System.Globalization;

namespace LorlaRel.NDK
{
  /// <summary>Position of an altitude zone against another (btf).</summary>
  internal enum Circumposition
  {
    Below = -1,
    Middle = 0,
    Above = 1
  }

  /// <summary>
  ///   Helpers of the pixel layers: grids, colour interpolation, file names, the metadata
  ///   settings that tune layers, and value comparisons with a tolerance.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    ///   A grid of _rows rows of _cols values each.
    /// </summary>
    public static float[][] InitializeGrid( int _rows, int _cols )
    {
      if ( _rows < 0 ) _rows = 0 ;
      if ( _cols < 0 ) _cols = 0 ;
      float[][] res = new float[_rows][] ;
      for ( int i = 0 ; i < _rows ; i++ )
        res[i] = new float[_cols] ;
      return res ;
    }

    /// <summary>
    ///   Colour for _val between the colour _c1 at _v1 and _c2 at _v2, interpolated in RGB or
    ///   HSL (None takes _c1); _alpha (0 to 1) scales the alpha of the result.
    /// </summary>
    public static DRAROVEL_Color GradientColor( DRAROVEL_Color _c1, DRAROVEL_Color _c2,
                                                double _v1, double _v2, double _val,
                                                DRAROVEL_ColorInterpolationMode _mode, double _alpha )
    {
      double t = ( _v2 == _v1 ) ? 0 : ( _val - _v1 ) / ( _v2 - _v1 ) ;
      if ( t < 0 ) t = 0 ;
      if ( t > 1 ) t = 1 ;
      DRAROVEL_Color res ;
      switch ( _mode )
      {
        case DRAROVEL_ColorInterpolationMode.RGB :
          res = DRAROVEL_Color.FromARGB(
                  (byte)Math.Round( _c1.A + ( _c2.A - _c1.A ) * t ),
                  (byte)Math.Round( _c1.R + ( _c2.R - _c1.R ) * t ),
                  (byte)Math.Round( _c1.G + ( _c2.G - _c1.G ) * t ),
                  (byte)Math.Round( _c1.B + ( _c2.B - _c1.B ) * t ) ) ;
          break ;
        case DRAROVEL_ColorInterpolationMode.HSL :
          double h1 = 0, s1 = 0, l1 = 0, h2 = 0, s2 = 0, l2 = 0 ;
          _c1.ToHSL( ref h1, ref s1, ref l1 ) ;
          _c2.ToHSL( ref h2, ref s2, ref l2 ) ;
          res = DRAROVEL_Color.FromAHSL( ( _c1.A + ( _c2.A - _c1.A ) * t ) / 255.0,
                                         h1 + ( h2 - h1 ) * t, s1 + ( s2 - s1 ) * t, l1 + ( l2 - l1 ) * t ) ;
          break ;
        default :
          res = _c1 ;
          break ;
      }
      if ( _alpha < 1 )
        res = DRAROVEL_Color.FromARGB( (byte)Math.Round( res.A * Math.Max( 0, _alpha ) ), res.R, res.G, res.B ) ;
      return res ;
    }

    /// <summary>
    ///   Colour written in params text (hexadecimal "#RRGGBB", "0xAARRGGBB", a number or a colour
    ///   name); _default when the text is none of these.
    /// </summary>
    public static DRAROVEL_Color ParamColor( string _text, DRAROVEL_Color _default )
    {
      string s = ( _text ?? "" ).Trim() ;
      if ( s.Length == 0 ) return _default ;
      try
      {
        return DRAROVEL_Color.FromString( s ) ;
      }
      catch ( FormatException ) { }
      catch ( OverflowException ) { }
      System.Drawing.Color c = System.Drawing.Color.FromName( s ) ;
      if ( c.IsKnownColor )
        return DRAROVEL_Color.FromARGB( c.A, c.R, c.G, c.B ) ;
      return _default ;
    }

    /// <summary>Extension of _path with its dot (".tif"), empty when none.</summary>
    public static string GetFileExt( string _path )
    {
      return System.IO.Path.GetExtension( _path ?? "" ) ;
    }

    /// <summary>File name of _path without folder and extension.</summary>
    public static string GetFileNameNoExt( string _path )
    {
      return System.IO.Path.GetFileNameWithoutExtension( _path ?? "" ) ;
    }

    /// <summary>Name of the class of _obj.</summary>
    public static string GetClassName( object _obj )
    {
      return _obj == null ? "" : _obj.GetType().Name ;
    }

    /// <summary>Name of a new empty temporary file.</summary>
    public static string GetTempFileName()
    {
      return System.IO.Path.GetTempFileName() ;
    }

    static readonly Dictionary<string, string> metadata =
      new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase ) ;

    /// <summary>
    ///   Settings that tune layers ("Class.Setting" = value); a setting not given takes the
    ///   default its reader passes.
    /// </summary>
    public static IDictionary<string, string> GisMetadata()
    {
      return metadata ;
    }

    public static string GisMetadataAsString( string _name, string _default )
    {
      string v ;
      lock ( metadata )
        return metadata.TryGetValue( _name, out v ) ? v : _default ;
    }

    public static int GisMetadataAsInteger( string _name, int _default )
    {
      int v ;
      return int.TryParse( GisMetadataAsString( _name, "" ), NumberStyles.Integer, CultureInfo.InvariantCulture, out v ) ? v : _default ;
    }

    public static bool GisMetadataAsBoolean( string _name, bool _default )
    {
      string s = GisMetadataAsString( _name, "" ) ;
      bool v ;
      if ( bool.TryParse( s, out v ) ) return v ;
      if ( s == "1" ) return true ;
      if ( s == "0" ) return false ;
      return _default ;
    }

    /// <summary>True when _a and _b differ by at most _epsilon.</summary>
    public static bool GisIsSameValue( double _a, double _b, double _epsilon )
    {
      return Math.Abs( _a - _b ) <= _epsilon ;
    }

    /// <summary>True when _a and _b differ by at most 1e-10 of the larger magnitude (or 1e-10).</summary>
    public static bool GisIsSameValue( double _a, double _b )
    {
      return Math.Abs( _a - _b ) <= 1e-10 * Math.Max( 1, Math.Max( Math.Abs( _a ), Math.Abs( _b ) ) ) ;
    }

    // qtP, vtc, fto and btf moved here from __GlobalCode.cs, which is left out of the build.

    internal static int qtP(double dx, double dy)
    {
      // Divides and rounds to the nearest integer. For example, 7 / 2 = 3.5, which RoundS rounds.
      int retValue = (int)RoundS(dx / dy);
      return retValue;
    }

    internal static int vtc(double dx, double dy)
    {
      // Floor with a 1e-12 tolerance. For example, 2.9999999999999996 floors to 2, but it lies
      // within 1e-12 of 3, so the result is 3. Without the check, divisions that should be exact
      // could lose a whole step.
      double val = dx / dy; int Tr = LorlaRel.RTL.__Global.FloorS(val);
      int retValue; if (GisIsSameValue(val, Tr + 1, 1e-12)) retValue = Tr + 1; else retValue = Tr;
     return retValue;
    }

    internal static int fto(double dx, double dy)
    {
      // Ceiling with the same tolerance. For example, 3.0000000000001 ceils to 4, but it lies
      // within 1e-12 of 3, so the result is 3.
      double val = dx / dy; int Tr = LorlaRel.RTL.__Global.CeilS(val);
      int retValue; if (GisIsSameValue(val, Tr - 1, 1e-12)) retValue = Tr - 1; else retValue = Tr;
      return retValue;
    }

    /// <summary>
    /// Returns 0 when both bounds match within 1e-15. Otherwise it returns Below when src ends at
    /// or before p's start, or starts lower than p, and Above in all other cases.
    /// </summary>
    internal static int btf(DRAROVEL_AltitudeZone src, DRAROVEL_AltitudeZone p)
    {
      int retValue; if (GisIsSameValue(src.MinVal, p.MinVal, 1e-15) && GisIsSameValue(src.MaxVal, p.MaxVal,
          1e-15)) retValue = 0;
      else if (src.MaxVal <= p.MinVal) retValue = (int)Circumposition.Below;
      else if (src.MaxVal > p.MinVal) {if (src.MinVal < p.MinVal) retValue = (int) Circumposition.Below; else retValue = (int)Circumposition.Above; }
      else retValue = (int) Circumposition.Middle;
      return retValue;
    }
  }
}
