/*
 * Every member is a one-line static pass-through with the same parameters as the
 * LorlaRel.RTL.__Global member it calls, and it returns that member's result unchanged. No state
 * is kept here and no call order is needed. Overloads are repeated per numeric type because C#
 * picks the overload at the call site; if one were dropped, an int argument would widen to a
 * remaining long or double form instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using LorlaRel.RTL;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Runtime functions that NDK files call as __Global.X: inside LorlaRel.NDK that name means this
  ///   class, so these hand on to LorlaRel.RTL.__Global.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    /// The ref parameter is passed on by ref, so whatever the runtime version stores lands in the
    /// caller's own variable. Each body names LorlaRel.RTL in full; a bare __Global here would
    /// resolve to this class, and the method would call itself without end.
    /// </summary>
    public static void FreeObject<T>( ref T _obj ) where T : class { LorlaRel.RTL.__Global.FreeObject<T>( ref _obj ) ; }
    /// <summary>
    /// This form takes the object by value and returns the runtime's result, so a caller that wants
    /// its variable changed must assign that result itself.
    /// </summary>
    public static T FreeObject<T>( T _obj ) where T : class { return LorlaRel.RTL.__Global.FreeObject<T>( _obj ) ; }
    public static string Format( string _fmt, params object[] _args ) { return LorlaRel.RTL.__Global.Format( _fmt, _args ) ; }
    /// <summary>
    /// The rounding rule is the runtime's own, and qtP in the pixel helpers depends on it: qtP(7,
    /// 2) rounds 3.5 here.
    /// </summary>
    public static int RoundS( double _val ) { return LorlaRel.RTL.__Global.RoundS( _val ) ; }
    public static string DotFloatToStr( double _val ) { return LorlaRel.RTL.__Global.DotFloatToStr( _val ) ; }
    /// <summary>
    /// Sqr(3) binds to the int overload below and Sqr(3.0) binds to this one, so integer callers
    /// keep integer arithmetic.
    /// </summary>
    public static double Sqr( double _val ) { return LorlaRel.RTL.__Global.Sqr( _val ) ; }
    public static int Sqr( int    _val ) { return LorlaRel.RTL.__Global.Sqr( _val ) ; }
    public static Point Point( int _x, int _y ) { return LorlaRel.RTL.__Global.Point( _x, _y ) ; }
    public static double Sqrt( double _val ) { return LorlaRel.RTL.__Global.Sqrt( _val ) ; }
    public static double Abs( double _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    /// <summary>
    /// Abs, Max and Min each exist for int, long and double, and C# chooses by argument types:
    /// Max(3, 2.5) goes to the double form and gives 3.0, while Max(3, 4L) goes to the long form.
    /// </summary>
    public static int Abs( int    _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    public static long Abs( long   _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    /// <summary>
    /// An int argument widens to long, so this single form serves both.
    /// </summary>
    public static string IntToStr( long _val ) { return LorlaRel.RTL.__Global.IntToStr( _val ) ; }
    public static Color WinFormsColor( DRAROVEL_Color _color ) { return LorlaRel.RTL.__Global.WinFormsColor( _color ) ; }
    public static bool IsStringEmpty( string _s ) { return LorlaRel.RTL.__Global.IsStringEmpty( _s ) ; }
    public static int Max( int    _a, int    _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    public static long Max( long   _a, long   _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    public static double Max( double _a, double _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    public static void DrawRendererTransparentBitmap( Graphics _graphics, Bitmap _bmp, int _transparency ) { LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _graphics, _bmp, _transparency ) ; }
    public static void DrawRendererTransparentBitmap( Graphics _graphics, Bitmap _bmp, RectangleF _dst, RectangleF _src, int _transparency ) { LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _graphics, _bmp, _dst, _src, _transparency ) ; }
    /// <summary>
    /// _sin and _cos are passed on by ref, so both results land directly in the caller's variables.
    /// </summary>
    public static void SinCos( double _val, ref double _sin, ref double _cos ) { LorlaRel.RTL.__Global.SinCos( _val, ref _sin, ref _cos ) ; }
    public static Rectangle Rect( int _left, int _top, int _right, int _bottom ) { return LorlaRel.RTL.__Global.Rect( _left, _top, _right, _bottom ) ; }
    public static DRAROVEL_Color GISColor( Color _color ) { return LorlaRel.RTL.__Global.GISColor( _color ) ; }
    public static int Min( int    _a, int    _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static long Min( long   _a, long   _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static double Min( double _a, double _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static int VarToInt32( object _v ) { return LorlaRel.RTL.__Global.VarToInt32( _v ) ; }
    public static DateTime Now(  ) { return LorlaRel.RTL.__Global.Now(  ) ; }
    public static int TruncS( double _val ) { return LorlaRel.RTL.__Global.TruncS( _val ) ; }
    public static void Abort(  ) { LorlaRel.RTL.__Global.Abort(  ) ; }
    /// <summary>
    /// This int overload sits beside the double-epsilon GisIsSameValue in the pixel helpers, and
    /// the literal type decides between them. GisIsSameValue(a, b, 1e-12) uses the epsilon form,
    /// while GisIsSameValue(a, b, 3) comes here and passes 3 on as _digits.
    /// </summary>
    public static bool GisIsSameValue( double _a, double _b, int _digits ) { return LorlaRel.RTL.__Global.GisIsSameValue( _a, _b, _digits ) ; }
    public static double ArcSin( double _val ) { return LorlaRel.RTL.__Global.ArcSin( _val ) ; }
    public static void Sleep( int _ms ) { LorlaRel.RTL.__Global.Sleep( _ms ) ; }
    public static int GetRandom( int _range ) { return LorlaRel.RTL.__Global.GetRandom( _range ) ; }
    public static double GetRandom(  ) { return LorlaRel.RTL.__Global.GetRandom(  ) ; }
    public static Bitmap CreateRendererTransparentBitmap( int _width, int _height ) { return LorlaRel.RTL.__Global.CreateRendererTransparentBitmap( _width, _height ) ; }
    public static string UpperCase( string _s ) { return LorlaRel.RTL.__Global.UpperCase( _s ) ; }
    public static double ArcTan2( double _y, double _x ) { return LorlaRel.RTL.__Global.ArcTan2( _y, _x ) ; }
    public static int Pos( string _sub, string _s ) { return LorlaRel.RTL.__Global.Pos( _sub, _s ) ; }
    public static double Power( double _base, double _exp ) { return LorlaRel.RTL.__Global.Power( _base, _exp ) ; }
    public static string VarToString( object _v ) { return LorlaRel.RTL.__Global.VarToString( _v ) ; }
    public static double RadToDeg( double _val ) { return LorlaRel.RTL.__Global.RadToDeg( _val ) ; }
    public static string Copy( string _s, int _index, int _count ) { return LorlaRel.RTL.__Global.Copy( _s, _index, _count ) ; }
    public static object Unassigned(  ) { return LorlaRel.RTL.__Global.Unassigned(  ) ; }
    public static double Hypot( double _x, double _y ) { return LorlaRel.RTL.__Global.Hypot( _x, _y ) ; }
    public static double Int( double _val ) { return LorlaRel.RTL.__Global.Int( _val ) ; }
    public static int StringLast( string _s ) { return LorlaRel.RTL.__Global.StringLast( _s ) ; }
    public static int StrToIntDef( string _s, int _default ) { return LorlaRel.RTL.__Global.StrToIntDef( _s, _default ) ; }
    public static double Tan( double _val ) { return LorlaRel.RTL.__Global.Tan( _val ) ; }
    public static double DegToRad( double _val ) { return LorlaRel.RTL.__Global.DegToRad( _val ) ; }
    public static void FreeObjectNotNil( object _obj ) { LorlaRel.RTL.__Global.FreeObjectNotNil( _obj ) ; }
  }
}
