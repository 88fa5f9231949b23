/*
 * Converts between field names, .NET values and query text: strips bracket quoting from a field
 * name, sorts a boxed value into a variant kind by its runtime type code, and writes a date as a
 * #-delimited query literal. The methods share no state.
 */
using System;
using System.Globalization;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>Field name _name without the brackets GisNormalizedSQLName may have put around it.</summary>
    public static string GisDeNormalizedSQLName( string _name )
    {
      string s = _name ?? "" ;
      // Both brackets and a length of at least two are needed; "[Name]" gives "Name", while "[" or
      // "Name]" come back unchanged.
      return s.Length >= 2 && s.StartsWith( "[" ) && s.EndsWith( "]" ) ? s.Substring( 1, s.Length - 2 ) : s ;
    }

    /// <summary>The kind of value _value holds.</summary>
    public static DRAROVEL_VariantType GetVariantType( object _value )
    {
      if ( _value == null || _value is DBNull ) return DRAROVEL_VariantType.Nothing ;
      // Only the type code counts, so an enum maps like its underlying integer, and any other
      // class falls to Unsupported.
      switch ( Type.GetTypeCode( _value.GetType() ) )
      {
        case TypeCode.SByte : case TypeCode.Int16 : case TypeCode.Int32 : return DRAROVEL_VariantType.Int ;
        case TypeCode.Byte : case TypeCode.UInt16 : case TypeCode.UInt32 : return DRAROVEL_VariantType.UInt ;
        case TypeCode.Int64 : return DRAROVEL_VariantType.Int64 ;
        case TypeCode.UInt64 : return DRAROVEL_VariantType.UInt64 ;
        case TypeCode.Single : case TypeCode.Double : return DRAROVEL_VariantType.Float ;
        case TypeCode.Decimal : return DRAROVEL_VariantType.Fixed ;
        case TypeCode.DateTime : return DRAROVEL_VariantType.DateTime ;
        case TypeCode.Boolean : return DRAROVEL_VariantType.Boolean ;
        case TypeCode.Char : case TypeCode.String : return DRAROVEL_VariantType.WideString ;
        default : return DRAROVEL_VariantType.Unsupported ;
      }
    }

    /// <summary>Date _value as a date literal of a query: #yyyy-MM-dd HH:mm:ss#.</summary>
    public static string DecodeDateTimeToSqlMacro( object _value )
    {
      // A non-DateTime value is read as an OLE Automation date number, so 1.5 gives 1899-12-31
      // 12:00:00; a value that cannot become a double throws.
      DateTime d = _value is DateTime ? (DateTime)_value : DateTime.FromOADate( Convert.ToDouble( _value, CultureInfo.InvariantCulture ) ) ;
      return "#" + d.ToString( "yyyy'-'MM'-'dd HH':'mm':'ss", CultureInfo.InvariantCulture ) + "#" ;
    }
  }
}
