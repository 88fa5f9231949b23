/*
 * Every method passes its arguments unchanged to the same-named method of LorlaRel.RTL.__Global or
 * LorlaRel.NDK.__Global and returns its result. Nothing is checked or computed here, so what
 * happens on null, empty or out-of-range input depends on the target method. When the WinForms
 * code needs another call, it gets one more forwarder with the same signature.
 */
using System.Drawing;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Runtime functions the WinForms files call as __Global.X: inside LorlaRel.NDK.WinForms that
  ///   name means this class, so these hand on to LorlaRel.RTL.__Global.
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    /// Abs, Min and Max are kept as int and double pairs. Without the int version an int argument
    /// would bind to the double one and return double, and callers that assign the result to an int
    /// would stop compiling.
    /// </summary>
    public static int Abs( int _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    public static double Abs( double _val ) { return LorlaRel.RTL.__Global.Abs( _val ) ; }
    public static double Sqr( double _val ) { return LorlaRel.RTL.__Global.Sqr( _val ) ; }
    public static double Sqrt( double _val ) { return LorlaRel.RTL.__Global.Sqrt( _val ) ; }
    public static double Power( double _base, double _exp ) { return LorlaRel.RTL.__Global.Power( _base, _exp ) ; }
    /// <summary>
    /// RoundS gives an int from a double, so callers need no cast.
    /// </summary>
    public static int RoundS( double _val ) { return LorlaRel.RTL.__Global.RoundS( _val ) ; }
    public static Point Point( int _x, int _y ) { return LorlaRel.RTL.__Global.Point( _x, _y ) ; }
    /// <summary>
    /// The reference is forwarded with ref, so whatever the RTL method assigns to it reaches the
    /// caller's variable; the class constraint matches the target's.
    /// </summary>
    public static void FreeObject<T>( ref T _obj ) where T : class { LorlaRel.RTL.__Global.FreeObject( ref _obj ) ; }
    /// <summary>
    /// The transparency is handed on as given; the RTL method does the drawing.
    /// </summary>
    public static void DrawRendererTransparentBitmap( Graphics _graphics, Bitmap _bmp, int _transparency ) { LorlaRel.RTL.__Global.DrawRendererTransparentBitmap( _graphics, _bmp, _transparency ) ; }
    public static int Min( int _a, int _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static double Min( double _a, double _b ) { return LorlaRel.RTL.__Global.Min( _a, _b ) ; }
    public static int Max( int _a, int _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    public static double Max( double _a, double _b ) { return LorlaRel.RTL.__Global.Max( _a, _b ) ; }
    /// <summary>
    /// Takes left, top, right and bottom, not the x, y, width and height order of the Rectangle
    /// constructor.
    /// </summary>
    public static Rectangle Rect( int _left, int _top, int _right, int _bottom ) { return LorlaRel.RTL.__Global.Rect( _left, _top, _right, _bottom ) ; }
    public static bool IsStringEmpty( string _s ) { return LorlaRel.RTL.__Global.IsStringEmpty( _s ) ; }
    public static string UpperCase( string _s ) { return LorlaRel.RTL.__Global.UpperCase( _s ) ; }
    /// <summary>
    /// WinFormsColor and GISColor convert between the library colour and System.Drawing.Color, one
    /// in each direction.
    /// </summary>
    public static Color WinFormsColor( LorlaRel.NDK.DRAROVEL_Color _color ) { return LorlaRel.RTL.__Global.WinFormsColor( _color ) ; }
    public static LorlaRel.NDK.DRAROVEL_Color GISColor( Color _color ) { return LorlaRel.RTL.__Global.GISColor( _color ) ; }
    // library functions the WinForms files call as __Global.X (they live in LorlaRel.NDK.__Global)
    public static LorlaRel.NDK.DRAROVEL_Color ParamColor( string _text, LorlaRel.NDK.DRAROVEL_Color _default ) { return LorlaRel.NDK.__Global.ParamColor( _text, _default ) ; }
    public static string ParamString( string _text, string _default ) { return LorlaRel.NDK.__Global.ParamString( _text, _default ) ; }
    public static bool ParamBoolean( string _text, bool _default ) { return LorlaRel.NDK.__Global.ParamBoolean( _text, _default ) ; }
    public static int ParamInteger( string _text, int _default ) { return LorlaRel.NDK.__Global.ParamInteger( _text, _default ) ; }
    public static double ParamFloat( string _text, double _default ) { return LorlaRel.NDK.__Global.ParamFloat( _text, _default ) ; }
    public static LorlaRel.NDK.DRAROVEL_ControlNorthArrowStyle ParamNorthArrowStyle( string _text, LorlaRel.NDK.DRAROVEL_ControlNorthArrowStyle _default ) { return LorlaRel.NDK.__Global.ParamNorthArrowStyle( _text, _default ) ; }
    /// <summary>
    /// Font styles are converted both ways, as the colours are above.
    /// </summary>
    public static FontStyle WinFormsFontStyle( LorlaRel.NDK.DRAROVEL_FontStyle _style ) { return LorlaRel.NDK.__Global.WinFormsFontStyle( _style ) ; }
    public static LorlaRel.NDK.DRAROVEL_FontStyle GISFontStyle( FontStyle _style ) { return LorlaRel.NDK.__Global.GISFontStyle( _style ) ; }
    public static Bitmap CreateRendererBitmap( int _width, int _height, Color _color ) { return LorlaRel.NDK.__Global.CreateRendererBitmap( _width, _height, _color ) ; }
    /// <summary>
    /// The extent and point helpers build or compare library geometry values for the WinForms code.
    /// </summary>
    public static bool GisIsNoWorld( LorlaRel.NDK.DRAROVEL_Extent _ext ) { return LorlaRel.NDK.__Global.GisIsNoWorld( _ext ) ; }
    public static LorlaRel.NDK.DRAROVEL_Extent GisCommonExtent( LorlaRel.NDK.DRAROVEL_Extent _a, LorlaRel.NDK.DRAROVEL_Extent _b ) { return LorlaRel.NDK.__Global.GisCommonExtent( _a, _b ) ; }
    public static LorlaRel.NDK.DRAROVEL_Extent GisExtent( double _xmin, double _ymin, double _xmax, double _ymax ) { return LorlaRel.NDK.__Global.GisExtent( _xmin, _ymin, _xmax, _ymax ) ; }
    public static LorlaRel.NDK.DRAROVEL_Point GisPoint( double _x, double _y ) { return LorlaRel.NDK.__Global.GisPoint( _x, _y ) ; }
    public static LorlaRel.NDK.DRAROVEL_SymbolList SymbolList() { return LorlaRel.NDK.__Global.SymbolList() ; }
    public static bool GisMetadataAsBoolean( string _name, bool _default ) { return LorlaRel.NDK.__Global.GisMetadataAsBoolean( _name, _default ) ; }
    /// <summary>
    /// The file name helpers take the path unchanged.
    /// </summary>
    public static string GetFileName( string _path ) { return LorlaRel.NDK.__Global.GetFileName( _path ) ; }
    public static string GetFileExt( string _path ) { return LorlaRel.NDK.__Global.GetFileExt( _path ) ; }
    /// <summary>
    /// Takes the control as object and passes it on unchanged.
    /// </summary>
    public static void VerifyLicense( object _control ) { LorlaRel.NDK.__Global.VerifyLicense( _control ) ; }
  }
}
