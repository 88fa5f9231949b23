using System;
using System.Globalization;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Thematic rendering of a vector section: the value of Expression (a field, or arithmetic
  ///   on fields and numbers) places each shape in the range MinVal..MaxVal, divided in Zones
  ///   steps (negative: logarithmic steps, 0: continuous); a second range MinValEx..MaxValEx
  ///   (ZonesEx steps, 0: none) covers the lower half of the ramp and then the main range the
  ///   upper half. A colour set to DRAROVEL_Color.RenderColor or a size set to
  ///   GIS_RENDER_SIZE in the section takes the colour (StartColor..EndColor) or the size
  ///   (StartSize..EndSize) of that place.
  /// </summary>
  public class DRAROVEL_ParamsRender : DRAROVEL_ParamsSpecific, IDisposable
  {
    /// <summary>Size value standing for "the size the render gives".</summary>
    public const int GIS_RENDER_SIZE = -268435455 ;

    internal string FExpression = "" ;
    internal double FMinVal, FMaxVal, FMinValEx, FMaxValEx ;
    internal int FZones, FZonesEx ;
    internal DRAROVEL_Color FStartColor = DRAROVEL_Color.Yellow ;
    internal DRAROVEL_Color FEndColor = DRAROVEL_Color.Red ;
    internal int FStartSize = 20, FEndSize = 200 ;
    internal string FChart = "" ;

    public string Expression { get { return FExpression ; } set { FExpression = value ?? "" ; Touch() ; } }
    public double MinVal { get { return FMinVal ; } set { FMinVal = value ; Touch() ; } }
    public double MaxVal { get { return FMaxVal ; } set { FMaxVal = value ; Touch() ; } }
    public int Zones { get { return FZones ; } set { FZones = value ; Touch() ; } }
    public double MinValEx { get { return FMinValEx ; } set { FMinValEx = value ; Touch() ; } }
    public double MaxValEx { get { return FMaxValEx ; } set { FMaxValEx = value ; Touch() ; } }
    public int ZonesEx { get { return FZonesEx ; } set { FZonesEx = value ; Touch() ; } }
    public DRAROVEL_Color StartColor { get { return FStartColor ; } set { FStartColor = value ; Touch() ; } }
    public DRAROVEL_Color EndColor { get { return FEndColor ; } set { FEndColor = value ; Touch() ; } }
    public int StartSize { get { return FStartSize ; } set { FStartSize = value ; Touch() ; } }
    public int EndSize { get { return FEndSize ; } set { FEndSize = value ; Touch() ; } }

    /// <summary>Chart template of the render (used by chart legends).</summary>
    public string Chart { get { return FChart ; } set { FChart = value ?? "" ; Touch() ; } }

    /// <summary>Start colour as params text ("ARGB:FFRRGGBB").</summary>
    public string StartColorAsText { get { return colorText( FStartColor ) ; } set { StartColor = parseColor( value, FStartColor ) ; } }
    public string EndColorAsText { get { return colorText( FEndColor ) ; } set { EndColor = parseColor( value, FEndColor ) ; } }
    /// <summary>Start size as params text ("SIZE:8 pt"); see __Global.ParamSize.</summary>
    public string StartSizeAsText { get { return __Global.ConstructParamSize( FStartSize ) ; } set { StartSize = __Global.ParamSize( value, FStartSize ) ; } }
    public string EndSizeAsText { get { return __Global.ConstructParamSize( FEndSize ) ; } set { EndSize = __Global.ParamSize( value, FEndSize ) ; } }

    internal static string colorText( DRAROVEL_Color _c )
    {
      return __Global.ConstructParamAsText( "ARGB", _c.ARGB.ToString( "X8", CultureInfo.InvariantCulture ), "" ) ;
    }

    /// <summary>"ARGB:hex" or any colour text ParamColor reads; _default otherwise.</summary>
    internal static DRAROVEL_Color parseColor( string _text, DRAROVEL_Color _default )
    {
      string prm = null, val = null, oth = null ;
      __Global.SplitParamAsText( _text, ref prm, ref val, ref oth ) ;
      uint argb ;
      if ( prm == "ARGB" )
        return uint.TryParse( val, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out argb )
               ? DRAROVEL_Color.FromARGB( argb ) : _default ;
      return __Global.ParamColor( _text, _default ) ;
    }

    /// <summary>True when the render is in use: an expression and a range.</summary>
    public bool IsActive
    {
      get { return FExpression.Trim().Length > 0 && ( FZones != 0 || FMaxVal != FMinVal || FZonesEx != 0 ) ; }
    }

    /// <summary>
    ///   Value of Expression for _shp (see DRAROVEL_SqlQuery; dates as OLE dates); false when
    ///   it gives no number.
    /// </summary>
    public bool Evaluate( DRAROVEL_Shape _shp, out double _value )
    {
      var q = new DRAROVEL_SqlQuery() ;
      q.Prepare( FExpression ) ;
      object v = q.Parse( _shp, 0 ) ;
      _value = 0 ;
      return v != null && DRAROVEL_StatisticsResult.asNumber( v, out _value ) && !double.IsNaN( _value ) ;
    }

    private static double position( double _v, double _min, double _max, int _zones )
    {
      if ( _max == _min ) return _v >= _max ? 1 : 0 ;
      double t = Math.Max( 0, Math.Min( 1, ( _v - _min ) / ( _max - _min ) ) ) ;
      if ( _zones < 0 ) t = Math.Log( 1 + t * 9 ) / Math.Log( 10 ) ;
      int n = Math.Abs( _zones ) ;
      if ( n > 1 ) t = Math.Min( n - 1, Math.Floor( t * n ) ) / ( n - 1 ) ;
      else if ( n == 1 ) t = 0 ;
      return t ;
    }

    /// <summary>
    ///   Place 0..1 of _value on the ramp: with the second range, values below MaxValEx take
    ///   its lower half and the rest the upper half.
    /// </summary>
    public double RampPosition( double _value )
    {
      if ( FZonesEx != 0 && FMaxValEx > FMinValEx && _value < Math.Max( FMaxValEx, FMinVal ) )
        return position( _value, FMinValEx, FMaxValEx, FZonesEx ) / 2 ;
      double t = position( _value, FMinVal, FMaxVal, FZones ) ;
      return FZonesEx != 0 && FMaxValEx > FMinValEx ? 0.5 + t / 2 : t ;
    }

    /// <summary>
    ///   Value at place _j (0.._n, fractions allowed) of the main range (or, with _ex, of the
    ///   second range) divided in its zones: the inverse of the steps RampPosition takes.
    /// </summary>
    public double ZoneValue( double _j, bool _ex )
    {
      int zones = _ex ? FZonesEx : FZones ;
      double min = _ex ? FMinValEx : FMinVal, max = _ex ? FMaxValEx : FMaxVal ;
      int n = Math.Max( 1, Math.Abs( zones ) ) ;
      double u = _j / n ;
      if ( zones < 0 ) u = ( Math.Pow( 10, u ) - 1 ) / 9 ;
      return min + u * ( max - min ) ;
    }

    /// <summary>Colour at ramp place _t (0..1), RGB interpolation from StartColor to EndColor.</summary>
    public DRAROVEL_Color ColorAt( double _t )
    {
      Func<byte, byte, byte> mix = ( a, b ) => (byte)Math.Round( a + ( b - a ) * _t ) ;
      return DRAROVEL_Color.FromARGB( mix( FStartColor.A, FEndColor.A ), mix( FStartColor.R, FEndColor.R ),
                                      mix( FStartColor.G, FEndColor.G ), mix( FStartColor.B, FEndColor.B ) ) ;
    }

    /// <summary>Size at ramp place _t (0..1), from StartSize to EndSize.</summary>
    public int SizeAt( double _t )
    {
      return (int)Math.Round( FStartSize + ( FEndSize - FStartSize ) * _t ) ;
    }

    public override void Assign( LorlaRel.RTL.TPersistent _val )
    {
      var src = _val as DRAROVEL_ParamsRender ;
      if ( src == null ) return ;
      FExpression = src.FExpression ; FChart = src.FChart ;
      FMinVal = src.FMinVal ; FMaxVal = src.FMaxVal ; FZones = src.FZones ;
      FMinValEx = src.FMinValEx ; FMaxValEx = src.FMaxValEx ; FZonesEx = src.FZonesEx ;
      FStartColor = src.FStartColor ; FEndColor = src.FEndColor ;
      FStartSize = src.FStartSize ; FEndSize = src.FEndSize ;
      Touch() ;
    }

    public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg )
    {
      FExpression = _cfg.ReadString( "Render.Expression", FExpression ) ;
      FChart = _cfg.ReadString( "Render.Chart", FChart ) ;
      FMinVal = paramsConfig.ReadDouble( _cfg, "Render.MinVal", FMinVal ) ;
      FMaxVal = paramsConfig.ReadDouble( _cfg, "Render.MaxVal", FMaxVal ) ;
      FZones = paramsConfig.ReadInt( _cfg, "Render.Zones", FZones ) ;
      FMinValEx = paramsConfig.ReadDouble( _cfg, "Render.MinValEx", FMinValEx ) ;
      FMaxValEx = paramsConfig.ReadDouble( _cfg, "Render.MaxValEx", FMaxValEx ) ;
      FZonesEx = paramsConfig.ReadInt( _cfg, "Render.ZonesEx", FZonesEx ) ;
      FStartColor = paramsConfig.ReadColor( _cfg, "Render.StartColor", FStartColor ) ;
      FEndColor = paramsConfig.ReadColor( _cfg, "Render.EndColor", FEndColor ) ;
      FStartSize = paramsConfig.ReadInt( _cfg, "Render.StartSize", FStartSize ) ;
      FEndSize = paramsConfig.ReadInt( _cfg, "Render.EndSize", FEndSize ) ;
    }

    public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg )
    {
      var ci = CultureInfo.InvariantCulture ;
      _cfg.WriteString( "Render.Expression", FExpression ) ;
      _cfg.WriteString( "Render.Chart", FChart ) ;
      _cfg.WriteString( "Render.MinVal", FMinVal.ToString( "R", ci ) ) ;
      _cfg.WriteString( "Render.MaxVal", FMaxVal.ToString( "R", ci ) ) ;
      _cfg.WriteString( "Render.Zones", FZones.ToString( ci ) ) ;
      _cfg.WriteString( "Render.MinValEx", FMinValEx.ToString( "R", ci ) ) ;
      _cfg.WriteString( "Render.MaxValEx", FMaxValEx.ToString( "R", ci ) ) ;
      _cfg.WriteString( "Render.ZonesEx", FZonesEx.ToString( ci ) ) ;
      _cfg.WriteString( "Render.StartColor", paramsConfig.ColorText( FStartColor ) ) ;
      _cfg.WriteString( "Render.EndColor", paramsConfig.ColorText( FEndColor ) ) ;
      _cfg.WriteString( "Render.StartSize", FStartSize.ToString( ci ) ) ;
      _cfg.WriteString( "Render.EndSize", FEndSize.ToString( ci ) ) ;
    }

    public override DRAROVEL_ParamsAbstract.MetaClass GetMetaClass()
    {
      return DRAROVEL_ParamsRender.MetaClass.Instance ;
    }

    public new class MetaClass : DRAROVEL_ParamsAbstract.MetaClass
    {
      public static readonly DRAROVEL_ParamsRender.MetaClass Instance = new DRAROVEL_ParamsRender.MetaClass() ;

      public override Type ActualType() { return typeof( DRAROVEL_ParamsRender ) ; }

      public override object @new() { return new DRAROVEL_ParamsRender() ; }
    }

    /// <summary>Holds nothing to release; lets callers scope a parser instance with using.</summary>
    public void Dispose() { }
  }
}
