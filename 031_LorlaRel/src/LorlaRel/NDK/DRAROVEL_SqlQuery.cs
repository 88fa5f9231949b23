using System ;
using System.Data ;
using System.Globalization ;
using System.Text.RegularExpressions ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A formula over a shape's fields, as the legend wizards and the render section use it:
  ///   a field name (plain or in brackets) gives the field's value as stored; anything else is
  ///   arithmetic on fields and numbers (+ - * / %, parentheses), each field replaced by its
  ///   value, and gives a double.
  /// </summary>
  public class DRAROVEL_SqlQuery
  {
    private string FFormula = "" ;

    private static readonly Regex fieldToken = new Regex( @"\[[^\]]+\]|[A-Za-z_][A-Za-z0-9_]*" ) ;

    /// <summary>Sets the formula Parse evaluates.</summary>
    public void Prepare( string _formula )
    {
      FFormula = ( _formula ?? "" ).Trim() ;
    }

    /// <summary>
    ///   Value of the formula for _shape (_cursor: the query cursor, 0 for a shape); null when
    ///   a field it uses holds no value or the formula cannot be evaluated.
    /// </summary>
    public object Parse( DRAROVEL_Shape _shape, int _cursor )
    {
      if ( _shape == null || FFormula.Length == 0 ) return null ;
      var lv = _shape.Layer ;
      string single = FFormula.Trim( '[', ']' ) ;
      if ( lv != null && lv.FindField( single ) >= 0 )
      {
        object v = _shape.GetFieldEx( single ) ;
        return v is DBNull ? null : v ;
      }
      bool ok = true ;
      string sub = fieldToken.Replace( FFormula, m =>
      {
        string name = m.Value.Trim( '[', ']' ) ;
        if ( lv == null || lv.FindField( name ) < 0 ) return m.Value ;
        double d ;
        object v = _shape.GetFieldEx( name ) ;
        if ( v == null || v is DBNull || !DRAROVEL_StatisticsResult.asNumber( v, out d ) ) { ok = false ; return "0" ; }
        return "(" + d.ToString( "R", CultureInfo.InvariantCulture ) + ")" ;
      } ) ;
      if ( !ok ) return null ;
      try
      {
        using ( var t = new DataTable() )
        {
          object r = t.Compute( sub, null ) ;
          return r == null || r is DBNull ? null : (object)Convert.ToDouble( r, CultureInfo.InvariantCulture ) ;
        }
      }
      catch ( Exception e ) when ( e is EvaluateException || e is SyntaxErrorException || e is InvalidCastException ||
                                   e is FormatException || e is OverflowException )
      {
        return null ;
      }
    }
  }
}
