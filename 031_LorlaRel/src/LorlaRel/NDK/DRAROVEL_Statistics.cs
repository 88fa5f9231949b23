using System;
using System.Collections.Generic;
using System.Globalization;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Which statistics to gather for a field (or a band of a grid).
  /// </summary>
  public class DRAROVEL_StatisticalFunctions
  {
    public bool Count ;
    public bool Min ;
    public bool Max ;
    public bool Average ;
    public bool Sum ;
    public bool StandardDeviation ;
    public bool Unique ;

    /// <summary>No statistic asked for; callers switch on the ones they need.</summary>
    public static DRAROVEL_StatisticalFunctions EmptyStatistics()
    {
      return new DRAROVEL_StatisticalFunctions() ;
    }

    internal void Merge( DRAROVEL_StatisticalFunctions _other )
    {
      Count |= _other.Count ; Min |= _other.Min ; Max |= _other.Max ; Average |= _other.Average ;
      Sum |= _other.Sum ; StandardDeviation |= _other.StandardDeviation ; Unique |= _other.Unique ;
    }
  }

  /// <summary>One computed statistic: its value once calculated (NaN before, or without data).</summary>
  public class DRAROVEL_StatisticsItem
  {
    public DRAROVEL_StatisticalFunction Function { get ; internal set ; }

    public bool Calculated { get ; internal set ; }

    public double Value { get ; internal set ; } = double.NaN ;
  }

  /// <summary>
  ///   The distinct values of a field, sorted; Params[0], when given, caps how many are kept.
  /// </summary>
  public class DRAROVEL_StatisticsItemVariantList : DRAROVEL_StatisticsItem
  {
    public object[] Params { get ; set ; }

    public List<object> Values { get ; } = new List<object>() ;

    internal int limit()
    {
      if ( Params == null || Params.Length == 0 || Params[ 0 ] == null ) return int.MaxValue ;
      return Convert.ToInt32( Params[ 0 ], CultureInfo.InvariantCulture ) ;
    }
  }

  /// <summary>Statistics of one field (or band) of a layer.</summary>
  public class DRAROVEL_StatisticsResult
  {
    public DRAROVEL_StatisticsResult( string _name )
    {
      Name = _name ;
      Count = new DRAROVEL_StatisticsItem { Function = DRAROVEL_StatisticalFunction.Count } ;
      Min = new DRAROVEL_StatisticsItem { Function = DRAROVEL_StatisticalFunction.Min } ;
      Max = new DRAROVEL_StatisticsItem { Function = DRAROVEL_StatisticalFunction.Max } ;
      Average = new DRAROVEL_StatisticsItem { Function = DRAROVEL_StatisticalFunction.Average } ;
      Sum = new DRAROVEL_StatisticsItem { Function = DRAROVEL_StatisticalFunction.Sum } ;
      StandardDeviation = new DRAROVEL_StatisticsItem { Function = DRAROVEL_StatisticalFunction.StandardDeviation } ;
      Unique = new DRAROVEL_StatisticsItemVariantList { Function = DRAROVEL_StatisticalFunction.Unique } ;
    }

    public string Name { get ; }

    public DRAROVEL_StatisticalFunctions Functions { get ; } = DRAROVEL_StatisticalFunctions.EmptyStatistics() ;

    /// <summary>True once Calculate filled the asked statistics.</summary>
    public bool Calculated { get ; internal set ; }

    public DRAROVEL_StatisticsItem Count { get ; }
    public DRAROVEL_StatisticsItem Min { get ; }
    public DRAROVEL_StatisticsItem Max { get ; }
    public DRAROVEL_StatisticsItem Average { get ; }
    public DRAROVEL_StatisticsItem Sum { get ; }
    public DRAROVEL_StatisticsItem StandardDeviation { get ; }
    public DRAROVEL_StatisticsItemVariantList Unique { get ; }

    /// <summary>
    ///   Fills the asked statistics from _values (missing values already left out): count,
    ///   min, max, sum, mean, population standard deviation of the numbers, and the distinct
    ///   values (numbers, texts or dates) up to the Unique list's limit.
    /// </summary>
    internal void Fill( List<object> _values )
    {
      int n = 0 ;
      double sum = 0, sq = 0, min = double.NaN, max = double.NaN ;
      var uniq = new SortedSet<object>( Comparer<object>.Create( compareValues ) ) ;
      int lim = Unique.limit() ;
      foreach ( object v in _values )
      {
        if ( Functions.Unique && uniq.Count < lim ) uniq.Add( v ) ;
        double d ;
        if ( !asNumber( v, out d ) ) continue ;
        n++ ;
        sum += d ;
        sq += d * d ;
        if ( double.IsNaN( min ) || d < min ) min = d ;
        if ( double.IsNaN( max ) || d > max ) max = d ;
      }
      double avg = n > 0 ? sum / n : double.NaN ;
      set( Count, Functions.Count, _values.Count ) ;
      set( Min, Functions.Min, min ) ;
      set( Max, Functions.Max, max ) ;
      set( Sum, Functions.Sum, n > 0 ? sum : double.NaN ) ;
      set( Average, Functions.Average, avg ) ;
      set( StandardDeviation, Functions.StandardDeviation, n > 0 ? Math.Sqrt( Math.Max( 0, sq / n - avg * avg ) ) : double.NaN ) ;
      Unique.Values.Clear() ;
      if ( Functions.Unique ) Unique.Values.AddRange( uniq ) ;
      Unique.Calculated = Functions.Unique ;
      Calculated = true ;
    }

    private static void set( DRAROVEL_StatisticsItem _item, bool _asked, double _value )
    {
      _item.Calculated = _asked ;
      _item.Value = _asked ? _value : double.NaN ;
    }

    internal static bool asNumber( object _v, out double _d )
    {
      _d = 0 ;
      if ( _v is DateTime ) { _d = ( (DateTime)_v ).ToOADate() ; return true ; }
      if ( _v is string || _v is bool ) return false ;
      try { _d = Convert.ToDouble( _v, CultureInfo.InvariantCulture ) ; return true ; }
      catch ( InvalidCastException ) { return false ; }
      catch ( FormatException ) { return false ; }
    }

    private static int compareValues( object _a, object _b )
    {
      double a, b ;
      if ( asNumber( _a, out a ) && asNumber( _b, out b ) ) return a.CompareTo( b ) ;
      return string.CompareOrdinal( Convert.ToString( _a, CultureInfo.InvariantCulture ),
                                    Convert.ToString( _b, CultureInfo.InvariantCulture ) ) ;
    }
  }

  /// <summary>
  ///   Statistics asked for a layer, by field (or band) name: Add asks, Calculate computes
  ///   what was asked and not yet computed, Get gives the result.
  /// </summary>
  public abstract class DRAROVEL_StatisticsAbstract
  {
    internal readonly Dictionary<string, DRAROVEL_StatisticsResult> FResults =
      new Dictionary<string, DRAROVEL_StatisticsResult>( StringComparer.OrdinalIgnoreCase ) ;

    /// <summary>Asks for _functions of field _name; gives its result (filled by Calculate).</summary>
    public DRAROVEL_StatisticsResult Add( string _name, DRAROVEL_StatisticalFunctions _functions )
    {
      DRAROVEL_StatisticsResult res ;
      if ( !FResults.TryGetValue( _name, out res ) )
      {
        res = new DRAROVEL_StatisticsResult( _name ) ;
        FResults.Add( _name, res ) ;
      }
      res.Functions.Merge( _functions ) ;
      if ( !sameAsked( res, res.Functions ) ) res.Calculated = false ;
      return res ;
    }

    private static bool sameAsked( DRAROVEL_StatisticsResult _res, DRAROVEL_StatisticalFunctions _f )
    {
      return ( !_f.Count || _res.Count.Calculated ) && ( !_f.Min || _res.Min.Calculated ) &&
             ( !_f.Max || _res.Max.Calculated ) && ( !_f.Average || _res.Average.Calculated ) &&
             ( !_f.Sum || _res.Sum.Calculated ) && ( !_f.StandardDeviation || _res.StandardDeviation.Calculated ) &&
             ( !_f.Unique || _res.Unique.Calculated ) ;
    }

    /// <summary>The result for field _name; null when nothing was asked for it.</summary>
    public DRAROVEL_StatisticsResult Get( string _name )
    {
      DRAROVEL_StatisticsResult res ;
      return FResults.TryGetValue( _name, out res ) ? res : null ;
    }

    /// <summary>True while some asked statistics are not calculated.</summary>
    public bool Modified
    {
      get
      {
        foreach ( var r in FResults.Values ) if ( !r.Calculated ) return true ;
        return false ;
      }
    }

    /// <summary>Drops what was asked and not calculated (a cancelled calculation).</summary>
    public void ResetModified()
    {
      var drop = new List<string>() ;
      foreach ( var r in FResults.Values ) if ( !r.Calculated ) drop.Add( r.Name ) ;
      foreach ( string n in drop ) FResults.Remove( n ) ;
    }

    /// <summary>
    ///   Computes the statistics asked and not yet calculated over the data within _extent
    ///   (and _shape, _scope); with _fastScan only the first FastScanLimit records are read.
    /// </summary>
    public abstract void Calculate( DRAROVEL_Extent _extent, DRAROVEL_Shape _shape, string _scope, bool _fastScan ) ;

    /// <summary>Records read by a fast scan.</summary>
    public int FastScanLimit { get ; set ; } = 10000 ;
  }

  /// <summary>
  ///   Statistics of a layer: the fields of a vector layer, the bands of a grid layer ("1" is
  ///   the first band). Reports progress through BusyEvent; a handler setting Abort stops it,
  ///   leaving the statistics not calculated.
  /// </summary>
  public class DRAROVEL_StatisticsLayer : DRAROVEL_StatisticsAbstract
  {
    private readonly DRAROVEL_Layer FLayer ;

    public DRAROVEL_StatisticsLayer( DRAROVEL_Layer _layer )
    {
      FLayer = _layer ;
    }

    public event DRAROVEL_BusyEvent BusyEvent ;

    private bool busy( long _pos, long _end )
    {
      var h = BusyEvent ;
      if ( h == null ) return false ;
      var e = new DRAROVEL_BusyEventArgs( _pos, _end ) ;
      h( this, e ) ;
      return e.Abort ;
    }

    public override void Calculate( DRAROVEL_Extent _extent, DRAROVEL_Shape _shape, string _scope, bool _fastScan )
    {
      var todo = new List<DRAROVEL_StatisticsResult>() ;
      foreach ( var r in FResults.Values ) if ( !r.Calculated ) todo.Add( r ) ;
      if ( todo.Count == 0 ) { busy( 100, 100 ) ; return ; }
      var values = new List<object>[ todo.Count ] ;
      for ( int i = 0 ; i < todo.Count ; i++ ) values[ i ] = new List<object>() ;
      int limit = _fastScan ? FastScanLimit : int.MaxValue ;

      var lv = FLayer as DRAROVEL_LayerVector ;
      var lp = FLayer as DRAROVEL_LayerPixel ;
      if ( lv != null )
      {
        int total = Math.Max( 1, lv.Items.Count ), step = Math.Max( 1, total / 100 ), n = 0 ;
        foreach ( DRAROVEL_Shape shp in lv.Loop( _extent, _scope ?? "", _shape, "" ) )
        {
          if ( n >= limit ) break ;
          for ( int i = 0 ; i < todo.Count ; i++ )
          {
            object v = shp.GetFieldEx( todo[ i ].Name.Trim( '[', ']' ) ) ;
            if ( v != null && !( v is DBNull ) ) values[ i ].Add( v ) ;
          }
          n++ ;
          if ( n % step == 0 && busy( Math.Min( 99, 100L * n / total ), 100 ) ) return ;
        }
      }
      else if ( lp != null && lp.CellWidth > 0 && lp.CellHeight > 0 )
      {
        var lck = lp.LockPixels( new System.Drawing.Rectangle( 0, 0, lp.CellWidth, lp.CellHeight ), false ) ;
        try
        {
          float[][] grid = lck.Grid ;
          int n = 0 ;
          for ( int y = 0 ; grid != null && y < grid.Length && n < limit ; y++ )
          {
            foreach ( float v in grid[ y ] )
            {
              if ( v == lp.NoDataValue || float.IsNaN( v ) ) continue ;
              for ( int i = 0 ; i < todo.Count ; i++ ) values[ i ].Add( (double)v ) ;
              if ( ++n >= limit ) break ;
            }
            if ( busy( Math.Min( 99, 100L * ( y + 1 ) / grid.Length ), 100 ) ) return ;
          }
        }
        finally
        {
          lp.UnlockPixels( ref lck ) ;
        }
      }
      for ( int i = 0 ; i < todo.Count ; i++ ) todo[ i ].Fill( values[ i ] ) ;
      busy( 100, 100 ) ;
    }
  }
}
