/*
 * Forwards each call unchanged to the member of the same name in LorlaRel.RTL.__Global and returns
 * its result. The GDI+ renderer code in this namespace can then call these helpers by their short
 * names.
 */
using System.Drawing;

namespace LorlaRel.NDK.GdiPlus
{
  /// <summary>
  ///   The runtime functions the GDI+ renderer calls by their short names (they live in
  ///   LorlaRel.RTL.__Global).
  /// </summary>
  public static partial class __Global
  {
    public static void Abort() { LorlaRel.RTL.__Global.Abort() ; }
    public static int Abs( int _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    public static double Abs( double _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    public static int Max( int _a, int _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    public static double Max( double _a, double _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    public static int Min( int _a, int _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static double Min( double _a, double _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static int RoundS( double _val ) { return LorlaRel.RTL.__Global.RoundS( _val ) ; }
    public static int TruncS( double _val ) { return LorlaRel.RTL.__Global.TruncS( _val ) ; }
    public static double Int( double _val ) { return LorlaRel.RTL.__Global.Int( _val ) ; }
    public static double RadToDeg( double _val ) { return LorlaRel.RTL.__Global.RadToDeg( _val ) ; }
    public static string IntToStr( int _val ) { return LorlaRel.RTL.__Global.IntToStr( _val ) ; }
    public static bool IsStringEmpty( string _s ) { return LorlaRel.RTL.__Global.IsStringEmpty( _s ) ; }
    public static string Format( string _fmt, params object[] _args ) { return LorlaRel.RTL.__Global.Format( _fmt, _args ) ; }
    /// <summary>
    /// The variable is passed on by ref, so the caller's own variable ends up as the RTL function
    /// leaves it.
    /// </summary>
    public static void FreeObject<T>( ref T _obj ) where T : class { LorlaRel.RTL.__Global.FreeObject( ref _obj ) ; }
    public static Point Point( int _x, int _y ) { return LorlaRel.RTL.__Global.Point( _x, _y ) ; }
    /// <summary>
    /// The four arguments are edges, not a width and height, and they are handed on in this order.
    /// </summary>
    public static Rectangle Rect( int _left, int _top, int _right, int _bottom ) { return LorlaRel.RTL.__Global.Rect( _left, _top, _right, _bottom ) ; }
    public static Bitmap CreateRendererTransparentBitmap( int _width, int _height ) { return LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( _width, _height ) ; }
    /// <summary>
    /// The bitmap and the transparency value go through as given; this layer does not check their
    /// range.
    /// </summary>
    public static void DrawRendererTransparentBitmap( Graphics _graphics, Bitmap _bmp, int _transparency ) { LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _graphics, _bmp, _transparency ) ; }
  }
}
