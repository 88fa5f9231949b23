using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   _color written as params text ("#AARRGGBB"), the form ParamColor reads.
    /// </summary>
    public static string ConstructParamColor( DRAROVEL_Color _color )
    {
      return "#" + _color.ARGB.ToString( "X8", CultureInfo.InvariantCulture ) ;
    }

    /// <summary>
    ///   Field name _name as written in SQL: in brackets when it is not a plain name (letters,
    ///   digits and underscores, not starting with a digit).
    /// </summary>
    public static string GisNormalizedSQLName( string _name )
    {
      string s = _name ?? "" ;
      if ( s.Length > 0 && !char.IsDigit( s[ 0 ] ) && s.All( c => char.IsLetterOrDigit( c ) || c == '_' ) )
        return s ;
      if ( s.StartsWith( "[" ) && s.EndsWith( "]" ) )
        return s ;
      return "[" + s + "]" ;
    }

    private static readonly Regex queryAnd = new Regex( @"\s+AND\s+", RegexOptions.IgnoreCase ) ;
    private static readonly Regex queryTerm = new Regex(
      @"^\s*(\[[^\]]+\]|[A-Za-z_][A-Za-z0-9_]*)\s*(<=|>=|<>|!=|=|<|>)\s*('(?:[^']|'')*'|[-+]?[0-9][0-9.eE+-]*)\s*$" ) ;

    /// <summary>
    ///   True when shape _shp meets the section query _query: comparisons of a field (plain
    ///   or in brackets) with a number or a quoted text (=, &lt;&gt;, &lt;, &lt;=, &gt;, &gt;=),
    ///   joined by AND, as the classifications write them; an empty query is met by every
    ///   shape. A missing value meets no comparison; a query of any other form none.
    /// </summary>
    public static bool GisShapeMeetsQuery( string _query, DRAROVEL_Shape _shp )
    {
      if ( string.IsNullOrWhiteSpace( _query ) ) return true ;
      foreach ( string term in queryAnd.Split( _query.Trim() ) )
      {
        Match m = queryTerm.Match( term ) ;
        if ( !m.Success ) return false ;
        string fld = m.Groups[ 1 ].Value.Trim( '[', ']' ) ;
        string op = m.Groups[ 2 ].Value ;
        string lit = m.Groups[ 3 ].Value ;
        object v = _shp.GetFieldEx( fld ) ;
        if ( v == null || v is DBNull ) return false ;
        int cmp ;
        if ( lit.StartsWith( "'" ) )
          cmp = string.CompareOrdinal( Convert.ToString( v, CultureInfo.InvariantCulture ),
                                       lit.Substring( 1, lit.Length - 2 ).Replace( "''", "'" ) ) ;
        else
        {
          double a, b ;
          if ( !double.TryParse( lit, NumberStyles.Float, CultureInfo.InvariantCulture, out b ) ) return false ;
          try { a = Convert.ToDouble( v, CultureInfo.InvariantCulture ) ; }
          catch ( FormatException ) { return false ; }
          catch ( InvalidCastException ) { return false ; }
          cmp = a.CompareTo( b ) ;
        }
        bool ok ;
        switch ( op )
        {
          case "="  : ok = cmp == 0 ; break ;
          case "<"  : ok = cmp < 0 ; break ;
          case "<=" : ok = cmp <= 0 ; break ;
          case ">"  : ok = cmp > 0 ; break ;
          case ">=" : ok = cmp >= 0 ; break ;
          default   : ok = cmp != 0 ; break ;
        }
        if ( !ok ) return false ;
      }
      return true ;
    }
  }
}
