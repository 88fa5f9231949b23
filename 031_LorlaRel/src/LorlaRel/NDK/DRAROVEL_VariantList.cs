using System ;
using System.Collections.Generic ;
using System.Globalization ;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   List of values of any kind (numbers, texts, dates) as read from fields; Sort orders
  ///   numbers and dates by value, before texts in ordinal order.
  /// </summary>
  public class DRAROVEL_VariantList : List<object>
  {
    public new void Sort()
    {
      base.Sort( compare ) ;
    }

    private static int compare( object _a, object _b )
    {
      double a, b ;
      bool na = DRAROVEL_StatisticsResult.asNumber( _a, out a ), nb = DRAROVEL_StatisticsResult.asNumber( _b, out b ) ;
      if ( na && nb ) return a.CompareTo( b ) ;
      if ( na != nb ) return na ? -1 : 1 ;
      return string.CompareOrdinal( Convert.ToString( _a, CultureInfo.InvariantCulture ),
                                    Convert.ToString( _b, CultureInfo.InvariantCulture ) ) ;
    }
  }
}
