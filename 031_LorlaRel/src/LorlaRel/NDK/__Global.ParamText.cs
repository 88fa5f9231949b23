using System;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Parameter texts of the legend and style editors: "PARAM:value[:other]", for example
  ///   "ARGB:FF000000", "STOCK:SOLID", "RENDERER", "SIZE:8 pt" or "FIELD:name:2 pt".
  /// </summary>
  public static partial class __Global
  {
    /// <summary>
    ///   Splits _text at its first two colons into _param, _value and _other (missing parts
    ///   become empty).
    /// </summary>
    public static void SplitParamAsText( string _text, ref string _param, ref string _value, ref string _other )
    {
      var parts = ( _text ?? "" ).Split( new[] { ':' }, 3 ) ;
      _param = parts[0] ;
      _value = parts.Length > 1 ? parts[1] : "" ;
      _other = parts.Length > 2 ? parts[2] : "" ;
    }

    /// <summary>
    ///   Joins _param, _value and _other with colons; empty trailing parts are left out.
    /// </summary>
    public static string ConstructParamAsText( string _param, string _value, string _other )
    {
      string result = _param ?? "" ;
      if ( !string.IsNullOrEmpty( _value ) || !string.IsNullOrEmpty( _other ) )
        result += ":" + ( _value ?? "" ) ;
      if ( !string.IsNullOrEmpty( _other ) )
        result += ":" + _other ;
      return result ;
    }

    /// <summary>
    ///   Splits a number text: "SIZE:8 pt" gives "SIZE", "8 pt", "8", "pt"; a field text
    ///   "FIELD:name:2 pt" gives "FIELD", "name", "2", "pt" (the factor and its unit).
    /// </summary>
    public static void SplitNumberAsText( string _text, ref string _param, ref string _value, ref string _number, ref string _unit )
    {
      string other = null ;
      SplitParamAsText( _text, ref _param, ref _value, ref other ) ;
      string num = _param == "FIELD" ? other : _value ;
      int i = 0 ;
      while ( i < num.Length && ( char.IsDigit( num[i] ) || num[i] == '.' || num[i] == '-' || num[i] == '+' ) )
        i++ ;
      _number = num.Substring( 0, i ) ;
      _unit = num.Substring( i ).Trim() ;
    }

    /// <summary>
    ///   Makes a by-field number text: "FIELD:" field ":" factor " " units.
    /// </summary>
    public static string ConstructNumberAsText( string _field, string _factor, string _units )
    {
      return "FIELD:" + _field + ":" + _factor + " " + _units ;
    }
  }
}
