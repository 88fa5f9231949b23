/*
 * These routines give Pascal semantics on top of .NET: string positions are 0-based, null strings
 * behave like empty ones, and conversions from double to int saturate through ClampInt instead of
 * overflowing. Integer parsing goes through TryStrToInt64, which StrToInt, StrToIntDef, Val and
 * the variant converters share, so they all accept the same '$'/0x hexadecimal forms. The Dot*
 * routines and Format always use the invariant culture, while FloatToStr, StrToFloat and
 * TryStrToFloat follow the current culture. Layer bitmaps are made with
 * CreateRendererTransparentBitmap, reset with ClearRendererTransparentBitmap and composed with
 * DrawRendererTransparentBitmap at a percent opacity.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using LorlaRel.NDK;

#pragma warning disable CS1591        // Missing XML comment for publicly visible type or member
#pragma warning disable IDE1006       // Naming Styles

namespace LorlaRel.RTL
{
  /// <summary>
  ///   Runtime helpers the translated code calls in place of the Pascal system units.
  ///   Strings are indexed from 0 (Pos gives -1 when nothing is found).
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    /// This is the Windows message id passed to SendMessage; a wparam of 0 stops repainting of the
    /// window and a nonzero wparam turns it back on.
    /// </summary>
    public const int WM_SETREDRAW = 0x000B ;

    /// <summary>
    /// The registry roots are exposed under their Win32 names, so code can open keys under them.
    /// </summary>
    public static readonly Microsoft.Win32.RegistryKey HKEY_LOCAL_MACHINE = Microsoft.Win32.Registry.LocalMachine ;
    public static readonly Microsoft.Win32.RegistryKey HKEY_CURRENT_USER  = Microsoft.Win32.Registry.CurrentUser ;

    /// <summary>Fonts loaded by the application in addition to the installed ones.</summary>
    public static PrivateFontCollection FontCollection ;

    /// <summary>Factory of the timers; set by the platform layer.</summary>
    public static DRAROVEL_TimerFactory TimerHelper ;

    /// <summary>
    /// A single generator is shared. Both GetRandom overloads lock on it, because Random is not
    /// safe for concurrent calls.
    /// </summary>
    private static readonly Random random = new Random() ;

    #region objects

    /// <summary>Disposes the object (when it can be) and clears the reference.</summary>
    public static void FreeObject<T>( ref T _obj ) where T : class
    {
      // The object is disposed before the reference is cleared, so the caller's variable never
      // holds a disposed object afterwards.
      FreeObjectNotNil( _obj ) ;
      _obj = null ;
    }

    /// <summary>Disposes the object (when it can be); gives null to store back.</summary>
    public static T FreeObject<T>( T _obj ) where T : class
    {
      // It returns null so a caller can write x = FreeObject(x) where a ref argument cannot be
      // used.
      FreeObjectNotNil( _obj ) ;
      return null ;
    }

    public static void FreeObjectNotNil( object _obj )
    {
      // Objects that do not implement IDisposable, and null, pass through without any action.
      if ( _obj is IDisposable d )
        d.Dispose() ;
    }

    public static void ReleaseInterface<T>( ref T _intf ) where T : class
    {
      // For a COM runtime wrapper, the reference count is lowered; any other object is disposed if
      // it can be. The caller's reference is cleared in either case.
      if ( _intf != null && Marshal.IsComObject( _intf ) )
        Marshal.ReleaseComObject( _intf ) ;
      else
        FreeObjectNotNil( _intf ) ;
      _intf = null ;
    }

    /// <summary>Silent exception that ends the current operation.</summary>
    public static void Abort()
    {
      throw new OperationCanceledException() ;
    }

    #endregion

    #region maths

    /// <summary>
    /// This rounds half away from zero, so 2.5 gives 3 and -2.5 gives -3, where Math.Round's
    /// default would give 2 and -2. The result is then saturated to the int range.
    /// </summary>
    public static int RoundS( double _val )
    {
      return ClampInt( Math.Round( _val, MidpointRounding.AwayFromZero ) ) ;
    }

    public static int TruncS( double _val ) { return ClampInt( Math.Truncate( _val ) ) ; }
    public static int FloorS( double _val ) { return ClampInt( Math.Floor( _val ) ) ; }
    public static int CeilS ( double _val ) { return ClampInt( Math.Ceiling( _val ) ) ; }

    /// <summary>
    /// NaN gives 0. Values at or beyond the int range, infinities included, stick to the nearest
    /// bound, so 3e9 gives int.MaxValue.
    /// </summary>
    private static int ClampInt( double _val )
    {
      if ( double.IsNaN( _val ) ) return 0 ;
      if ( _val >= int.MaxValue ) return int.MaxValue ;
      if ( _val <= int.MinValue ) return int.MinValue ;
      return (int)_val ;
    }

    /// <summary>
    /// The value is scaled by f = 10^-digit, rounded half away from zero and scaled back.
    /// RoundTo(1.2345, -2) uses f = 100: 123.45 rounds to 123, which gives 1.23. RoundTo(1234, 2)
    /// uses f = 0.01: 12.34 rounds to 12, which gives 1200.
    /// </summary>
    public static double RoundTo( double _val, int _digit )
    {
      // Pascal RoundTo: a negative digit rounds to 10^digit (-1 gives one decimal).
      double f = Math.Pow( 10, -_digit ) ;
      return Math.Round( _val * f, MidpointRounding.AwayFromZero ) / f ;
    }

    public static double Int ( double _val ) { return Math.Truncate( _val ) ; }
    /// <summary>
    /// The fraction keeps the sign of the input, so Frac(-2.75) is -0.75.
    /// </summary>
    public static double Frac( double _val ) { return _val - Math.Truncate( _val ) ; }

    public static double Abs( double _val ) { return Math.Abs( _val ) ; }
    public static int    Abs( int    _val ) { return Math.Abs( _val ) ; }
    public static long   Abs( long   _val ) { return Math.Abs( _val ) ; }

    public static int    Max( int    _a, int    _b ) { return Math.Max( _a, _b ) ; }
    public static long   Max( long   _a, long   _b ) { return Math.Max( _a, _b ) ; }
    public static double Max( double _a, double _b ) { return Math.Max( _a, _b ) ; }
    public static int    Min( int    _a, int    _b ) { return Math.Min( _a, _b ) ; }
    public static long   Min( long   _a, long   _b ) { return Math.Min( _a, _b ) ; }
    public static double Min( double _a, double _b ) { return Math.Min( _a, _b ) ; }

    public static double Sqr ( double _val ) { return _val * _val ; }
    public static int    Sqr ( int    _val ) { return _val * _val ; }
    public static double Sqrt( double _val ) { return Math.Sqrt( _val ) ; }
    public static double Power( double _base, double _exp ) { return Math.Pow( _base, _exp ) ; }
    public static double Hypot( double _x, double _y ) { return Math.Sqrt( _x * _x + _y * _y ) ; }
    public static double Log2 ( double _val ) { return Math.Log( _val, 2 ) ; }
    public static double Log10( double _val ) { return Math.Log10( _val ) ; }
    public static bool   IsNan( double _val ) { return double.IsNaN( _val ) ; }

    public static double Sin   ( double _val ) { return Math.Sin( _val ) ; }
    public static double Cos   ( double _val ) { return Math.Cos( _val ) ; }
    public static double Tan   ( double _val ) { return Math.Tan( _val ) ; }
    public static double ArcSin( double _val ) { return Math.Asin( _val ) ; }
    public static double ArcCos( double _val ) { return Math.Acos( _val ) ; }
    public static double ArcTan( double _val ) { return Math.Atan( _val ) ; }
    public static double ArcTan2( double _y, double _x ) { return Math.Atan2( _y, _x ) ; }
    /// <summary>
    /// The reciprocal functions divide in double, so at a zero of the denominator they give an
    /// infinity instead of throwing; Cot(0) is +infinity.
    /// </summary>
    public static double Cot   ( double _val ) { return 1.0 / Math.Tan( _val ) ; }
    public static double Sec   ( double _val ) { return 1.0 / Math.Cos( _val ) ; }
    public static double Csc   ( double _val ) { return 1.0 / Math.Sin( _val ) ; }
    /// <summary>
    /// Zero is treated on its own and gives pi/2; for negative inputs, Atan(1/x) gives a result
    /// between -pi/2 and 0.
    /// </summary>
    public static double ArcCot( double _val ) { return _val == 0 ? Math.PI / 2 : Math.Atan( 1.0 / _val ) ; }
    public static double ArcSec( double _val ) { return Math.Acos( 1.0 / _val ) ; }
    public static double ArcCsc( double _val ) { return Math.Asin( 1.0 / _val ) ; }
    public static double Sinh  ( double _val ) { return Math.Sinh( _val ) ; }
    public static double Cosh  ( double _val ) { return Math.Cosh( _val ) ; }
    public static double Tanh  ( double _val ) { return Math.Tanh( _val ) ; }
    public static double Coth  ( double _val ) { return 1.0 / Math.Tanh( _val ) ; }
    public static double Sech  ( double _val ) { return 1.0 / Math.Cosh( _val ) ; }
    public static double Csch  ( double _val ) { return 1.0 / Math.Sinh( _val ) ; }
    /// <summary>
    /// The inverse hyperbolic functions use the logarithm forms. ArcCosh is real only for inputs of
    /// 1 or more and gives NaN below 1; ArcTanh gives plus or minus infinity at plus or minus 1 and
    /// NaN beyond.
    /// </summary>
    public static double ArcSinh( double _val ) { return Math.Log( _val + Math.Sqrt( _val * _val + 1 ) ) ; }
    public static double ArcCosh( double _val ) { return Math.Log( _val + Math.Sqrt( _val * _val - 1 ) ) ; }
    public static double ArcTanh( double _val ) { return 0.5 * Math.Log( ( 1 + _val ) / ( 1 - _val ) ) ; }
    public static double ArcCoth( double _val ) { return ArcTanh( 1.0 / _val ) ; }
    public static double ArcSech( double _val ) { return ArcCosh( 1.0 / _val ) ; }
    public static double ArcCsch( double _val ) { return ArcSinh( 1.0 / _val ) ; }
    public static double Exp   ( double _val ) { return Math.Exp( _val ) ; }
    public static double Ln    ( double _val ) { return Math.Log( _val ) ; }
    /// <summary>
    /// This is a change of base through natural logarithms: LogN(2, 8) = ln 8 / ln 2 = 3.
    /// </summary>
    public static double LogN  ( double _base, double _val ) { return Math.Log( _val ) / Math.Log( _base ) ; }

    public static void SinCos( float _val, ref float _sin, ref float _cos )
    {
      _sin = (float)Math.Sin( _val ) ;
      _cos = (float)Math.Cos( _val ) ;
    }

    public static void SinCos( double _val, ref double _sin, ref double _cos )
    {
      _sin = Math.Sin( _val ) ;
      _cos = Math.Cos( _val ) ;
    }

    public static double DegToRad( double _val ) { return _val * Math.PI / 180.0 ; }
    public static double RadToDeg( double _val ) { return _val * 180.0 / Math.PI ; }

    /// <summary>
    /// A zero denominator returns -1. The product is formed in long, so 100000 * 100000 does not
    /// overflow before the division. The quotient is rounded half away from zero: MulDiv(5, 3, 2) =
    /// 7.5, which gives 8.
    /// </summary>
    public static int MulDiv( int _number, int _numerator, int _denominator )
    {
      if ( _denominator == 0 ) return -1 ;
      return (int)Math.Round( (long)_number * _numerator / (double)_denominator, MidpointRounding.AwayFromZero ) ;
    }

    /// <summary>Same value within the given number of decimal digits.</summary>
    public static bool GisIsSameValue( double _a, double _b, int _digits )
    {
      // The tolerance is 10^-digits, strict: with 3 digits, values count as the same when they
      // differ by less than 0.001.
      return Math.Abs( _a - _b ) < Math.Pow( 10, -_digits ) ;
    }

    /// <summary>
    /// The first overload returns 0 to _range - 1; the second returns a value in [0, 1).
    /// </summary>
    public static int    GetRandom( int _range ) { lock ( random ) return random.Next( _range ) ; }
    public static double GetRandom()             { lock ( random ) return random.NextDouble() ; }

    #endregion

    #region strings

    public static bool   IsStringEmpty( string _s ) { return string.IsNullOrEmpty( _s ) ; }
    /// <summary>
    /// Length treats null as 0, so StringLast gives -1 for null or empty, and a loop from 0 to
    /// StringLast then runs no times.
    /// </summary>
    public static int    Length    ( string _s ) { return _s == null ? 0 : _s.Length ; }
    public static int    StringLast( string _s ) { return Length( _s ) - 1 ; }
    /// <summary>
    /// Case conversion is culture-invariant, and null comes back as an empty string.
    /// </summary>
    public static string UpperCase ( string _s ) { return ( _s ?? "" ).ToUpperInvariant() ; }
    public static string LowerCase ( string _s ) { return ( _s ?? "" ).ToLowerInvariant() ; }
    public static string Trim      ( string _s ) { return ( _s ?? "" ).Trim() ; }
    public static char   UpCase ( char _c ) { return char.ToUpperInvariant( _c ) ; }
    public static char   LowCase( char _c ) { return char.ToLowerInvariant( _c ) ; }
    public static bool   CharInSet( char _c, RemObjects.Elements.System.Set<char> _set ) { return _set.Contains( _c ) ; }

    /// <summary>
    /// Arguments come in Pascal order, substring first. An empty substring, or an empty text to
    /// search, gives -1 instead of the 0 that IndexOf would return. Matching is ordinal.
    /// </summary>
    public static int Pos( string _sub, string _s )
    {
      if ( string.IsNullOrEmpty( _s ) || string.IsNullOrEmpty( _sub ) ) return -1 ;
      return _s.IndexOf( _sub, StringComparison.Ordinal ) ;
    }

    /// <summary>Up to _count characters from the 0-based _index; out of range parts are cut.</summary>
    public static string Copy( string _s, int _index, int _count )
    {
      if ( _s == null ) return "" ;
      // A negative index shortens the count by the part that lies before the start: Copy("abcdef",
      // -2, 4) takes 2 characters from 0 and gives "ab".
      if ( _index < 0 ) { _count += _index ; _index = 0 ; }
      if ( _index >= _s.Length || _count <= 0 ) return "" ;
      // The count is clipped to the characters left: Copy("abc", 1, 10) gives "bc".
      return _s.Substring( _index, Math.Min( _count, _s.Length - _index ) ) ;
    }

    public static void Delete( ref string _s, int _index, int _count )
    {
      // An index outside the string, a count of zero or less, or a null string leaves _s
      // unchanged; a count past the end removes up to the end.
      if ( _s == null || _index < 0 || _index >= _s.Length || _count <= 0 ) return ;
      _s = _s.Remove( _index, Math.Min( _count, _s.Length - _index ) ) ;
    }

    public static void Insert( string _sub, ref string _s, int _index )
    {
      _s = _s ?? "" ;
      // The position is clamped to 0 through the length, so a large index appends. A null _sub
      // inserts nothing, and a null _s becomes the inserted text.
      _s = _s.Insert( Math.Max( 0, Math.Min( _index, _s.Length ) ), _sub ?? "" ) ;
    }

    /// <summary>Cuts the text to _len characters or pads it with spaces.</summary>
    public static void SetLengthStr( ref string _s, int _len )
    {
      _s = _s ?? "" ;
      // SetLengthStr("abc", 5) gives "abc  "; a length of 0 or less gives an empty string.
      if ( _len <= 0 ) _s = "" ;
      else if ( _len < _s.Length ) _s = _s.Substring( 0, _len ) ;
      else _s = _s.PadRight( _len ) ;
    }

    /// <summary>Case-sensitive ordinal comparison.</summary>
    public static int CompareStr( this string _a, string _b ) { return String.CompareOrdinal( _a, _b ) ; }

    public static int CompareText( string _a, string _b )
    {
      // Null counts as empty, and case is ignored by ordinal upper-casing, not by culture rules.
      return string.Compare( _a ?? "", _b ?? "", StringComparison.OrdinalIgnoreCase ) ;
    }

    /// <summary>_flags is a set of TReplaceFlag (bit 0 replace all, bit 1 ignore case).</summary>
    public static string StringReplace( string _s, string _old, string _new, int _flags )
    {
      // An empty _old returns _s unchanged, since IndexOf would match an empty string at every
      // position and the loop would never advance.
      if ( string.IsNullOrEmpty( _s ) || string.IsNullOrEmpty( _old ) ) return _s ?? "" ;
      // The flag word is a set: each TReplaceFlag owns the bit at its ordinal position.
      bool all = ( _flags & ( 1 << (int)TReplaceFlag.rfReplaceAll ) ) != 0 ;
      var cmp = ( _flags & ( 1 << (int)TReplaceFlag.rfIgnoreCase ) ) != 0 ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal ;
      var sb = new StringBuilder() ;
      int start = 0 ;
      int p ;
      // The search resumes after each inserted replacement, so replacement text is never matched
      // again: StringReplace("aaa", "a", "aa", all) gives "aaaaaa". Without the all flag, only the
      // first match is replaced.
      while ( ( p = _s.IndexOf( _old, start, cmp ) ) >= 0 )
      {
        sb.Append( _s, start, p - start ).Append( _new ) ;
        start = p + _old.Length ;
        if ( !all ) break ;
      }
      // The rest of the text after the last match is appended unchanged.
      return sb.Append( _s, start, _s.Length - start ).ToString() ;
    }

    public static string QuotedStr( string _s, char _quote )
    {
      string q = _quote.ToString() ;
      // Each quote inside the text is doubled, then the whole text is wrapped: it's quoted with '
      // gives 'it''s'.
      return q + ( _s ?? "" ).Replace( q, q + q ) + q ;
    }

    public static byte[] BytesOf( string _s ) { return Encoding.UTF8.GetBytes( _s ?? "" ) ; }

    /// <summary>Text from bytes stored in the system ANSI code page (zero terminated).</summary>
    public static string ConvertAnsiString( byte[] _bytes )
    {
      if ( _bytes == null ) return "" ;
      // Decoding stops at the first zero byte; when there is none, the whole array is decoded.
      int len = Array.IndexOf( _bytes, (byte)0 ) ;
      return Encoding.Default.GetString( _bytes, 0, len < 0 ? _bytes.Length : len ) ;
    }

    public static string IntToStr( this long _val ) { return _val.ToString( CultureInfo.InvariantCulture ) ; }
    public static string IntToStr( this int _val ) { return IntToStr( (long)_val ) ; }

    public static string IntToHex( long _val, int _digits )
    {
      // The digit count is a minimum width. A negative value is printed as its 64-bit two's
      // complement, so IntToHex(-1, 4) gives sixteen Fs.
      return _val.ToString( "X" + _digits.ToString( CultureInfo.InvariantCulture ) ) ;
    }

    public static string BoolToStr( this bool _val, bool _useBoolStrs = false )
    {
      if ( _useBoolStrs ) return _val ? "True" : "False" ;
      // Without _useBoolStrs, true is written as "-1" and false as "0".
      return _val ? "-1" : "0" ;
    }

    /// <summary>Integer text; a leading '$' (or 0x) marks hexadecimal. Throws FormatException.</summary>
    public static long StrToInt64( string _s )
    {
      long v ;
      if ( !TryStrToInt64( _s, out v ) )
        throw new FormatException( string.Format( "'{0}' is not a valid integer value", _s ) ) ;
      return v ;
    }

    /// <summary>
    /// The checked cast throws OverflowException for values outside the int range, such as
    /// "3000000000", after the text itself has parsed.
    /// </summary>
    public static int StrToInt( string _s ) { return checked( (int)StrToInt64( _s ) ) ; }

    public static int StrToIntDef( string _s, int _default )
    {
      int v ;
      // Any text that fails to parse, or parses outside the int range, yields _default.
      return TryStrToInt( _s, out v ) ? v : _default ;
    }

    public static bool TryStrToInt( string _s, out int _val )
    {
      long v ;
      _val = 0 ;
      // Values that parse as 64-bit but fall outside int fail here, and _val stays 0.
      if ( !TryStrToInt64( _s, out v ) || v < int.MinValue || v > int.MaxValue ) return false ;
      _val = (int)v ;
      return true ;
    }

    private static bool TryStrToInt64( string _s, out long _val )
    {
      _val = 0 ;
      string s = ( _s ?? "" ).Trim() ;
      // One leading sign is removed before the hexadecimal prefix is checked, so "-$FF" gives -255
      // and "--5" fails.
      bool neg = s.StartsWith( "-" ) ;
      if ( neg || s.StartsWith( "+" ) ) s = s.Substring( 1 ) ;
      bool ok ;
      // NumberStyles.None in the decimal branch rejects inner signs, spaces, group separators and
      // decimal points; only plain digits are accepted.
      if ( s.StartsWith( "$" ) )
        ok = long.TryParse( s.Substring( 1 ), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out _val ) ;
      else if ( s.StartsWith( "0x", StringComparison.OrdinalIgnoreCase ) )
        ok = long.TryParse( s.Substring( 2 ), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out _val ) ;
      else
        ok = long.TryParse( s, NumberStyles.None, CultureInfo.InvariantCulture, out _val ) ;
      // The sign is applied after parsing; when parsing fails, _val is 0 and the method still
      // returns false.
      if ( neg ) _val = -_val ;
      return ok ;
    }

    /// <summary>Pascal Val: _code is 0 on success, else the 1-based position of the error.</summary>
    public static void Val( string _s, ref double _val, ref int _code )
    {
      string s = ( _s ?? "" ).Trim() ;
      // Parsing is invariant, so the decimal separator is a dot.
      if ( double.TryParse( s, NumberStyles.Float, CultureInfo.InvariantCulture, out _val ) ) { _code = 0 ; return ; }
      // On failure, _code is the length of the trimmed text (at least 1), and _val is 0 as
      // TryParse leaves it.
      _code = Math.Max( 1, s.Length ) ;
    }

    public static void Val( string _s, ref int _val, ref int _code )
    {
      // On failure, _code is the length of the untrimmed text, at least 1.
      if ( TryStrToInt( _s, out _val ) ) { _code = 0 ; return ; }
      _code = Math.Max( 1, Length( _s ) ) ;
    }

    /// <summary>Number as text with a dot separator.</summary>
    public static string DotFloatToStr( this double _val )
    {
      // G15 keeps 15 significant digits, so 0.1 + 0.2 prints as "0.3".
      return _val.ToString( "G15", CultureInfo.InvariantCulture ) ;
    }

    public static string DotFloatToStrPrec( double _val, int _prec )
    {
      // A negative precision is treated as 0; DotFloatToStrPrec(3.14159, 2) gives "3.14".
      return _val.ToString( "F" + Math.Max( 0, _prec ).ToString( CultureInfo.InvariantCulture ), CultureInfo.InvariantCulture ) ;
    }

    /// <summary>Number from text with a dot (a comma is taken too). Throws FormatException.</summary>
    public static double DotStrToFloat( string _s )
    {
      // Commas become dots, so "1,5" reads as 1.5; text that has both separators, such as
      // "1,234.5", becomes "1.234.5" and throws.
      return double.Parse( ( _s ?? "" ).Trim().Replace( ',', '.' ), NumberStyles.Float, CultureInfo.InvariantCulture ) ;
    }

    /// <summary>
    /// These three follow the current culture, unlike the Dot* routines.
    /// </summary>
    public static string FloatToStr( double _val ) { return _val.ToString( "G15", CultureInfo.CurrentCulture ) ; }
    public static double StrToFloat( string _s ) { return double.Parse( ( _s ?? "" ).Trim(), NumberStyles.Float, CultureInfo.CurrentCulture ) ; }

    public static bool TryStrToFloat( string _s, out double _val )
    {
      return double.TryParse( ( _s ?? "" ).Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out _val ) ;
    }

    /// <summary>
    ///   Pascal style formatting: %s %d %u %x %f %e %g %n %m with optional
    ///   [-][width][.prec] (.* takes the precision from the arguments); %% gives a percent sign.
    ///   Numbers use a dot separator.
    /// </summary>
    public static string Format( string _fmt, params object[] _args )
    {
      var sb = new StringBuilder() ;
      int argi = 0 ;
      int i = 0 ;
      _fmt = _fmt ?? "" ;
      while ( i < _fmt.Length )
      {
        char c = _fmt[i] ;
        // Text outside a % specifier is copied as it is.
        if ( c != '%' ) { sb.Append( c ) ; i++ ; continue ; }
        i++ ;
        if ( i < _fmt.Length && _fmt[i] == '%' ) { sb.Append( '%' ) ; i++ ; continue ; }
        bool left = false ;
        // A '-' left-justifies the value inside the width.
        if ( i < _fmt.Length && _fmt[i] == '-' ) { left = true ; i++ ; }
        // Width is optional; when it is missing it reads as 0, and no padding is added.
        int width = ReadNumber( _fmt, ref i ) ;
        int prec = -1 ;
        if ( i < _fmt.Length && _fmt[i] == '.' )
        {
          i++ ;
          // With .*, the precision consumes one argument before the value does, so arguments are
          // taken in the order they are written.
          if ( i < _fmt.Length && _fmt[i] == '*' )     // precision taken from the arguments
          {
            i++ ;
            if ( _args == null || argi >= _args.Length ) throw new FormatException( "Format '" + _fmt + "': too few arguments" ) ;
            prec = Math.Max( 0, Convert.ToInt32( _args[argi++], CultureInfo.InvariantCulture ) ) ;
          }
          else
            prec = Math.Max( 0, ReadNumber( _fmt, ref i ) ) ;
        }
        // A specifier that ends before its type letter throws FormatException.
        if ( i >= _fmt.Length ) throw new FormatException( "Format '" + _fmt + "' invalid" ) ;
        char kind = char.ToLowerInvariant( _fmt[i++] ) ;
        // Each conversion takes the next argument; extra arguments are ignored, and too few throw.
        if ( _args == null || argi >= _args.Length ) throw new FormatException( "Format '" + _fmt + "': too few arguments" ) ;
        object a = _args[argi++] ;
        string s ;
        var inv = CultureInfo.InvariantCulture ;
        switch ( kind )
        {
          case 's' :
            s = Convert.ToString( a, inv ) ?? "" ;
            // For %s, the precision is a maximum length: Format("%.3s", "abcdef") gives "abc".
            if ( prec >= 0 && s.Length > prec ) s = s.Substring( 0, prec ) ;
            break ;
          case 'd' :
          case 'u' :
            s = Convert.ToInt64( a, inv ).ToString( inv ) ;
            // For %d and %u, the precision is a minimum digit count, zero-padded after any sign:
            // Format("%.4d", -7) gives "-0007".
            if ( prec > 0 ) s = s.StartsWith( "-" ) ? "-" + s.Substring( 1 ).PadLeft( prec, '0' ) : s.PadLeft( prec, '0' ) ;
            break ;
          case 'x' :
            // Hexadecimal is upper case; negative values print as 16 digits of two's complement.
            s = Convert.ToInt64( a, inv ).ToString( "X", inv ) ;
            if ( prec > 0 ) s = s.PadLeft( prec, '0' ) ;
            break ;
          // %f defaults to 2 decimals.
          case 'f' : s = Convert.ToDouble( a, inv ).ToString( "F" + ( prec < 0 ? 2 : prec ), inv ) ; break ;
          case 'n' :
          // %n and %m both use invariant group separators and no currency symbol: Format("%n",
          // 1234.5) gives "1,234.50".
          case 'm' : s = Convert.ToDouble( a, inv ).ToString( "N" + ( prec < 0 ? 2 : prec ), inv ) ; break ;
          // For %e, the precision counts all digits, so one is taken off for the digit before the
          // point: Format("%.3e", 1234.5) gives "1.23E+003".
          case 'e' : s = Convert.ToDouble( a, inv ).ToString( "E" + ( prec < 0 ? 15 : Math.Max( 0, prec - 1 ) ), inv ) ; break ;
          case 'g' : s = Convert.ToDouble( a, inv ).ToString( "G" + ( prec < 0 ? 15 : prec ), inv ) ; break ;
          default  : throw new FormatException( "Format '" + _fmt + "' invalid" ) ;
        }
        // Padding is done with spaces and never cuts the value: Format("%5d", 42) gives "   42",
        // and "%-5d" gives "42   ".
        sb.Append( left ? s.PadRight( width ) : s.PadLeft( width ) ) ;
      }
      return sb.ToString() ;
    }

    private static int ReadNumber( string _s, ref int _i )
    {
      int v = 0 ;
      while ( _i < _s.Length && char.IsDigit( _s[_i] ) ) v = v * 10 + ( _s[_i++] - '0' ) ;
      return v ;
    }

    #endregion

    #region dates

    public static DateTime Now() { return DateTime.Now ; }
    /// <summary>
    /// Parsing follows the current culture and throws FormatException on text it cannot read.
    /// </summary>
    public static DateTime StrToDateTime( string _s ) { return DateTime.Parse( _s, CultureInfo.CurrentCulture ) ; }

    public static void DecodeDate( DateTime _d, out ushort _year, out ushort _month, out ushort _day )
    {
      _year  = (ushort)_d.Year ;
      _month = (ushort)_d.Month ;
      _day   = (ushort)_d.Day ;
    }

    /// <summary>Pascal date pattern (yy, mm, dd, hh, nn, ss, zzz; case-insensitive) applied to the date.</summary>
    public static string FormatDateTime( string _fmt, DateTime _d )
    {
      var sb = new StringBuilder() ;
      string f = _fmt ?? "" ;
      for ( int i = 0 ; i < f.Length ; )
      {
        // Letters are grouped into runs, ignoring case, so "yyyy-MM-dd" gives runs of 4, 1, 2, 1
        // and 2 characters.
        char c = char.ToLowerInvariant( f[i] ) ;
        int n = 1 ;
        while ( i + n < f.Length && char.ToLowerInvariant( f[i + n] ) == c ) n++ ;
        switch ( c )
        {
          // One or two y give a two-digit year; three or more give four digits.
          case 'y' : sb.Append( n <= 2 ? ( _d.Year % 100 ).ToString( "00" ) : _d.Year.ToString( "0000" ) ) ; break ;
          // m always means the month; minutes use n.
          case 'm' : sb.Append( _d.Month.ToString( n >= 2 ? "00" : "0" ) ) ; break ;
          case 'd' : sb.Append( _d.Day.ToString( n >= 2 ? "00" : "0" ) ) ; break ;
          // The hour is the 24-hour value.
          case 'h' : sb.Append( _d.Hour.ToString( n >= 2 ? "00" : "0" ) ) ; break ;
          case 'n' : sb.Append( _d.Minute.ToString( n >= 2 ? "00" : "0" ) ) ; break ;
          case 's' : sb.Append( _d.Second.ToString( n >= 2 ? "00" : "0" ) ) ; break ;
          // z gives three-digit milliseconds for runs of three or more, otherwise no padding.
          case 'z' : sb.Append( _d.Millisecond.ToString( n >= 3 ? "000" : "0" ) ) ; break ;
          // Any other run, separators included, is copied unchanged.
          default  : sb.Append( f, i, n ) ; break ;
        }
        i += n ;
      }
      return sb.ToString() ;
    }

    /// <summary>
    /// Environment.TickCount counts milliseconds since system start and wraps to negative after
    /// about 24.9 days, so compare differences, not absolute values.
    /// </summary>
    public static int GetTickCount() { return Environment.TickCount ; }

    public static void Sleep( int _ms ) { System.Threading.Thread.Sleep( _ms ) ; }

    #endregion

    #region variants

    // Variant type codes as the callers pass them.
    private const int varEmpty = 0, varNull = 1, varSmallint = 2, varInteger = 3, varSingle = 4,
                      varDouble = 5, varDate = 7, varOleStr = 8, varBoolean = 11, varVariant = 12,
                      varShortInt = 16, varByte = 17, varWord = 18, varLongWord = 19, varInt64 = 20,
                      varUInt64 = 21, varString = 0x100, varUString = 0x102 ;

    /// <summary>The empty (unassigned) variant.</summary>
    public static object Unassigned() { return null ; }

    /// <summary>
    /// Null stands for the empty variant and DBNull for the null variant.
    /// </summary>
    public static bool VarIsEmpty( object _v ) { return _v == null ; }
    public static bool VarIsNull ( object _v ) { return _v is DBNull ; }
    public static bool IsVariantString( this object _v ) { return _v is string || _v is char ; }

    /// <summary>
    /// Decimal reports varDouble, string and char both report varUString, and any other type
    /// reports varVariant.
    /// </summary>
    public static int VarType( object _v )
    {
      if ( _v == null ) return varEmpty ;
      switch ( Type.GetTypeCode( _v.GetType() ) )
      {
        case TypeCode.DBNull  : return varNull ;
        case TypeCode.Int16   : return varSmallint ;
        case TypeCode.Int32   : return varInteger ;
        case TypeCode.Single  : return varSingle ;
        case TypeCode.Double  : return varDouble ;
        case TypeCode.Decimal : return varDouble ;
        case TypeCode.DateTime: return varDate ;
        case TypeCode.Boolean : return varBoolean ;
        case TypeCode.SByte   : return varShortInt ;
        case TypeCode.Byte    : return varByte ;
        case TypeCode.UInt16  : return varWord ;
        case TypeCode.UInt32  : return varLongWord ;
        case TypeCode.Int64   : return varInt64 ;
        case TypeCode.UInt64  : return varUInt64 ;
        case TypeCode.String  :
        case TypeCode.Char    : return varUString ;
        default               : return varVariant ;
      }
    }

    /// <summary>Array with the given bounds (pairs low, high; one dimension) of the variant type.</summary>
    public static Array VarArrayCreate( int[] _bounds, int _varType )
    {
      // Only the first low/high pair is read; bounds [0, 9] give 10 elements, and the array is
      // indexed from 0 whatever the low bound is.
      int len = _bounds[1] - _bounds[0] + 1 ;
      switch ( _varType )
      {
        // The geometry exporters pass 5 (varDouble) for the byte arrays they fill.
        case varByte     :
        case varDouble   : return new byte[len] ;
        case varSingle   : return new float[len] ;
        case varInteger  : return new int[len] ;
        case varSmallint : return new short[len] ;
        case varInt64    : return new long[len] ;
        case varOleStr   :
        case varString   :
        case varUString  : return new string[len] ;
        default          : return new object[len] ;
      }
    }

    public static string VarToString( this object _v )
    {
      if ( _v == null || _v is DBNull ) return "" ;
      // A byte array is decoded as UTF-8 text.
      if ( _v is byte[] b ) return Encoding.UTF8.GetString( b ) ;
      return Convert.ToString( _v, CultureInfo.InvariantCulture ) ;
    }

    public static double VarToDouble( object _v )
    {
      if ( _v == null || _v is DBNull ) return 0 ;
      // Strings go through DotStrToFloat, so both a dot and a comma are accepted; a DateTime
      // becomes an OLE Automation date number.
      if ( _v is string s ) return DotStrToFloat( s ) ;
      if ( _v is DateTime d ) return d.ToOADate() ;
      return Convert.ToDouble( _v, CultureInfo.InvariantCulture ) ;
    }

    public static int VarToInt32( this object _v )
    {
      if ( _v == null || _v is DBNull ) return 0 ;
      // Strings go through StrToInt, so '$' and 0x hexadecimal are accepted, and bad text throws
      // FormatException.
      if ( _v is string s ) return StrToInt( s ) ;
      return Convert.ToInt32( _v, CultureInfo.InvariantCulture ) ;
    }

    public static long VarToInt64( object _v )
    {
      if ( _v == null || _v is DBNull ) return 0 ;
      if ( _v is string s ) return StrToInt64( s ) ;
      return Convert.ToInt64( _v, CultureInfo.InvariantCulture ) ;
    }

    public static bool VarToBoolean( object _v )
    {
      if ( _v == null || _v is DBNull ) return false ;
      if ( _v is string s )
      {
        long n ;
        // A numeric string is true when it is nonzero; any other string must read as "true" or
        // "false" in any case, or bool.Parse throws FormatException.
        if ( TryStrToInt64( s, out n ) ) return n != 0 ;
        return bool.Parse( s.Trim() ) ;
      }
      return Convert.ToBoolean( _v, CultureInfo.InvariantCulture ) ;
    }

    public static DateTime VarToDateTime( object _v )
    {
      // Empty and null become the OLE Automation epoch; numbers are read as OLE Automation dates.
      if ( _v == null || _v is DBNull ) return DateTime.FromOADate( 0 ) ;
      if ( _v is DateTime d ) return d ;
      // Strings are parsed with the invariant culture, unlike StrToDateTime.
      if ( _v is string s ) return DateTime.Parse( s, CultureInfo.InvariantCulture ) ;
      return DateTime.FromOADate( Convert.ToDouble( _v, CultureInfo.InvariantCulture ) ) ;
    }

    #endregion

    #region files

    public static bool   FileExists     ( string _path ) { return File.Exists( _path ) ; }
    public static bool   DirectoryExists( string _path ) { return Directory.Exists( _path ) ; }
    public static string ExtractFileName( string _path ) { return Path.GetFileName( _path ?? "" ) ; }
    public static string ExtractFileExt ( string _path ) { return Path.GetExtension( _path ?? "" ) ; }

    public static string ExtractFilePath( string _path )
    {
      string p = _path ?? "" ;
      // The result keeps the final separator, and ':' counts as one: "dir/sub/a.txt" gives
      // "dir/sub/", and "C:a.txt" gives "C:". A path without any separator gives "".
      int i = p.LastIndexOfAny( new[] { '\\', '/', ':' } ) ;
      return p.Substring( 0, i + 1 ) ;
    }

    public static bool DeleteFile( string _path )
    {
      // A missing file gives false. I/O and permission errors also give false; other exceptions
      // propagate.
      if ( !File.Exists( _path ) ) return false ;
      try { File.Delete( _path ) ; return true ; }
      catch ( IOException ) { return false ; }
      catch ( UnauthorizedAccessException ) { return false ; }
    }

    public static bool RenameFile( string _old, string _new )
    {
      // File.Move throws IOException when the target exists, so renaming onto an existing file
      // gives false.
      try { File.Move( _old, _new ) ; return true ; }
      catch ( IOException ) { return false ; }
      catch ( UnauthorizedAccessException ) { return false ; }
    }

    #endregion

    #region drawing

    public static Point      Point( int _x, int _y ) { return new Point( _x, _y ) ; }
    /// <summary>
    /// Both rectangle factories take edges, not a size: width is right minus left.
    /// </summary>
    public static Rectangle  Rect ( int _left, int _top, int _right, int _bottom ) { return Rectangle.FromLTRB( _left, _top, _right, _bottom ) ; }
    public static RectangleF RectF( float _left, float _top, float _right, float _bottom ) { return RectangleF.FromLTRB( _left, _top, _right, _bottom ) ; }

    /// <summary>
    /// The colour is carried through its packed ARGB value in both directions.
    /// </summary>
    public static DRAROVEL_Color GISColor( Color _color ) { return DRAROVEL_Color.FromARGB( (uint)_color.ToArgb() ) ; }
    public static Color WinFormsColor( DRAROVEL_Color _color ) { return Color.FromArgb( (int)_color.ARGB ) ; }

    /// <summary>
    /// These read the Win32 COLORREF layout 0x00BBGGRR, with red in the low byte: 0x00FF8000 gives
    /// R = 0x00, G = 0x80, B = 0xFF.
    /// </summary>
    public static byte GetRValue( uint _rgb ) { return (byte)( _rgb & 0xFF ) ; }
    public static byte GetGValue( uint _rgb ) { return (byte)( ( _rgb >> 8 ) & 0xFF ) ; }
    public static byte GetBValue( uint _rgb ) { return (byte)( ( _rgb >> 16 ) & 0xFF ) ; }

    /// <summary>A fully transparent 32-bit bitmap for one layer of the rendering.</summary>
    public static Bitmap CreateRendererTransparentBitmap( int _width, int _height )
    {
      // The size is raised to at least 1 x 1, since Bitmap rejects zero sizes. The format is
      // premultiplied ARGB.
      var bmp = new Bitmap( Math.Max( 1, _width ), Math.Max( 1, _height ), PixelFormat.Format32bppPArgb ) ;
      // The bitmap is cleared to transparent, so a new layer starts empty.
      ClearRendererTransparentBitmap( bmp ) ;
      return bmp ;
    }

    public static void ClearRendererTransparentBitmap( Bitmap _bmp )
    {
      if ( _bmp == null ) return ;
      using ( var g = Graphics.FromImage( _bmp ) )
        g.Clear( Color.Transparent ) ;
    }

    /// <summary>Draws the bitmap over the whole target at _transparency percent opacity.</summary>
    public static void DrawRendererTransparentBitmap( Graphics _graphics, Bitmap _bmp, int _transparency )
    {
      if ( _bmp == null ) return ;
      // The whole bitmap is drawn at the origin, at its own size.
      DrawRendererTransparentBitmap( _graphics, _bmp,
                                     new RectangleF( 0, 0, _bmp.Width, _bmp.Height ),
                                     new RectangleF( 0, 0, _bmp.Width, _bmp.Height ),
                                     _transparency ) ;
    }

    public static void DrawRendererTransparentBitmap( Graphics _graphics, Bitmap _bmp, RectangleF _dst, RectangleF _src, int _transparency )
    {
      // A transparency of 0 or less draws nothing; 100 or more draws at full opacity without a
      // colour matrix.
      if ( _bmp == null || _graphics == null || _transparency <= 0 ) return ;
      if ( _transparency >= 100 )
      {
        _graphics.DrawImage( _bmp, _dst, _src, GraphicsUnit.Pixel ) ;
        return ;
      }
      // The identity matrix gets alpha scaled by the percentage, so 40 draws at 0.4 of each
      // pixel's alpha.
      var cm = new ColorMatrix { Matrix33 = _transparency / 100f } ;
      using ( var ia = new ImageAttributes() )
      {
        ia.SetColorMatrix( cm ) ;
        // This DrawImage overload takes three points, upper-left, upper-right and lower-left, to
        // place the destination.
        var dst = new[] { new PointF( _dst.Left, _dst.Top ), new PointF( _dst.Right, _dst.Top ), new PointF( _dst.Left, _dst.Bottom ) } ;
        _graphics.DrawImage( _bmp, dst, _src, GraphicsUnit.Pixel, ia ) ;
      }
    }

    /// <summary>Clears the progress bitmap to the background colour.</summary>
    public static void PrepareProgressBitmap( Bitmap _bmp, Color _background )
    {
      if ( _bmp == null ) return ;
      using ( var g = Graphics.FromImage( _bmp ) )
        g.Clear( _background ) ;
    }

    public static Size GetWindowControlSize( System.Windows.Forms.Control _control )
    {
      // A null control gives Size.Empty.
      return _control == null ? Size.Empty : _control.ClientSize ;
    }

    public static Icon GetApplicationIcon()
    {
      // Without an entry assembly, the path is empty, ExtractAssociatedIcon throws
      // ArgumentException, and the result is null.
      try { return Icon.ExtractAssociatedIcon( System.Reflection.Assembly.GetEntryAssembly()?.Location ?? "" ) ; }
      catch ( ArgumentException ) { return null ; }
      catch ( IOException ) { return null ; }
    }

    #endregion

    #region native

    [DllImport( "user32.dll" )]
    public static extern IntPtr SendMessage( IntPtr _hwnd, int _msg, int _wparam, int _lparam ) ;

    [DllImport( "user32.dll" )]
    public static extern IntPtr GetMessageExtraInfo() ;

    /// <summary>
    /// Export names are ANSI strings, so the name is marshalled as ANSI.
    /// </summary>
    [DllImport( "kernel32.dll", CharSet = CharSet.Ansi, BestFitMapping = false )]
    public static extern IntPtr GetProcAddress( IntPtr _module, string _name ) ;

    [DllImport( "kernel32.dll" )]
    public static extern bool FreeLibrary( IntPtr _module ) ;

    /// <summary>
    /// This reads the Win32 error that the runtime saved after the last P/Invoke call declared with
    /// SetLastError = true.
    /// </summary>
    public static int GetLastError() { return Marshal.GetLastWin32Error() ; }

    #endregion
  }
}
