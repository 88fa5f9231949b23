using System;
using System.Drawing;
using System.Globalization;

namespace LorlaRel.NDK
{
  /// <summary>Which look a legend icon shows.</summary>
  public enum DRAROVEL_LegendIconType
  {
    Marker,
    Line,
    Area,
    Label,
    Chart
  }

  /// <summary>What a legend item holds.</summary>
  public enum DRAROVEL_LegendItemType
  {
    /// <summary>A params section of a layer.</summary>
    Params
  }

  /// <summary>
  ///   One params section of a layer as the legend shows it: which of its looks are listed,
  ///   which of them follow the section's thematic render (one row per zone), and how many
  ///   rows it takes.
  /// </summary>
  public class DRAROVEL_LegendItemData
  {
    public DRAROVEL_LegendItemData( DRAROVEL_ParamsSection _params, IGIS_Viewer _viewer )
    {
      Params = _params ;
      var sec = _params as DRAROVEL_ParamsSectionVector ;
      if ( sec == null ) return ;
      // The section's place in its layer's list: the icon factory reads the render from there.
      if ( _viewer != null )
        foreach ( DRAROVEL_LayerAbstract la in _viewer.Items )
        {
          var l = la as DRAROVEL_Layer ;
          for ( int i = 0 ; l != null && i < l.ParamsList.Count ; i++ )
            if ( ReferenceEquals( l.ParamsList[ i ], sec ) ) sec.InternalIndex = i ;
        }
      uint rc = DRAROVEL_Color.RenderColor.ARGB ;
      int rs = DRAROVEL_ParamsRender.GIS_RENDER_SIZE ;
      Render = sec.Render.IsActive ;
      RenderMarker = Render && ( sec.Marker.Color.ARGB == rc || sec.Marker.OutlineColor.ARGB == rc ||
                                 sec.Marker.Size == rs || sec.Marker.OutlineWidth == rs ) ;
      RenderLine = Render && ( sec.Line.Color.ARGB == rc || sec.Line.OutlineColor.ARGB == rc ||
                               sec.Line.Width == rs || sec.Line.OutlineWidth == rs ) ;
      RenderArea = Render && ( sec.Area.Color.ARGB == rc || sec.Area.OutlineColor.ARGB == rc || sec.Area.OutlineWidth == rs ) ;
      RenderLabel = Render && ( sec.Labels.Color.ARGB == rc || sec.Labels.FontColor.ARGB == rc ) ;
      int zones = Math.Abs( sec.Render.Zones ) + Math.Abs( sec.Render.ZonesEx ) ;
      bool[] shown = { sec.Marker.ShowLegend, sec.Line.ShowLegend, sec.Area.ShowLegend, sec.Labels.ShowLegend } ;
      bool[] rendered = { RenderMarker, RenderLine, RenderArea, RenderLabel } ;
      bool plain = false ;
      for ( int i = 0 ; i < shown.Length ; i++ )
      {
        if ( !shown[ i ] ) continue ;
        FeatureCount++ ;
        if ( rendered[ i ] ) RowCount += zones ; else plain = true ;
      }
      if ( plain ) RowCount++ ;
    }

    public DRAROVEL_LegendItemType DataType { get { return DRAROVEL_LegendItemType.Params ; } }

    public DRAROVEL_ParamsSection Params { get ; }

    public bool IsVector { get { return Params is DRAROVEL_ParamsSectionVector ; } }

    /// <summary>The section has an active thematic render.</summary>
    public bool Render { get ; }
    public bool RenderMarker { get ; }
    public bool RenderLine { get ; }
    public bool RenderArea { get ; }
    public bool RenderLabel { get ; }

    /// <summary>Looks (marker, line, area, label) listed in the legend.</summary>
    public int FeatureCount { get ; }

    /// <summary>Icon rows the item takes (render zones count one row each).</summary>
    public int RowCount { get ; }

    /// <summary>Chart slots listed ('1' a slot); empty: the renderers draw no charts, so none is listed.</summary>
    public string ChartMap { get { return "" ; } }

    public string[] ChartLegend { get { return new string[ 0 ] ; } }
  }

  /// <summary>
  ///   Draws legend icons: a sample marker, line, area or label drawn with a section's params
  ///   on a small bitmap viewer (the same renderer as the map), or the look of one zone of a
  ///   section's thematic render.
  /// </summary>
  public class DRAROVEL_LegendIconFactory : IDisposable
  {
    private readonly int FWidth, FHeight ;
    private readonly DRAROVEL_LayerVector FLayer ;
    private DRAROVEL_Color FColor = DRAROVEL_Color.White ;
    private LorlaRel.NDK.Common.DRAROVEL_ViewerBmp FViewer ;

    /// <summary>Icons _size pixels wide; half as high in compact view.</summary>
    public DRAROVEL_LegendIconFactory( int _size, bool _compact )
    {
      FWidth = Math.Max( 4, _size ) ;
      FHeight = _compact ? Math.Max( 4, _size / 2 ) : FWidth ;
      FLayer = new DRAROVEL_LayerVector { Name = "legend" } ;
      FLayer.SetCSByEPSG( 3857 ) ;
    }

    /// <summary>PPI the icons are drawn for (0: the screen's).</summary>
    public int CustomPPI { get ; set ; }

    public DRAROVEL_LegendIconType IconType { get ; set ; }

    /// <summary>The layer the icons are drawn from; its Params hold the look (and the zone's caption in Legend).</summary>
    public DRAROVEL_LayerVector Layer { get { return FLayer ; } }

    /// <summary>Background colour of the icons.</summary>
    public void SetColor( DRAROVEL_Color _color )
    {
      FColor = _color ;
    }

    /// <summary>Icons take the look of _params.</summary>
    public void SetParams( DRAROVEL_ParamsSectionVector _params )
    {
      FLayer.Params.Assign( _params ) ;
    }

    /// <summary>
    ///   Icons take the look of zone _zone (1..Zones; -1..-ZonesEx: of the second range) of the
    ///   render of section _index of _layer, and Layer.Params.Legend its range ("lo - hi");
    ///   false when the section has no such zone.
    /// </summary>
    public bool SetParamsRenderer( DRAROVEL_LayerVector _layer, int _index, int _zone )
    {
      if ( _layer == null || _index < 0 || _index >= _layer.ParamsList.Count ) return false ;
      var sec = _layer.ParamsList[ _index ] as DRAROVEL_ParamsSectionVector ;
      if ( sec == null || !sec.Render.IsActive ) return false ;
      var r = sec.Render ;
      bool ex = _zone < 0 ;
      int n = Math.Abs( ex ? r.ZonesEx : r.Zones ), k = Math.Abs( _zone ) ;
      if ( k < 1 || k > n ) return false ;
      double lo = r.ZoneValue( k - 1, ex ), hi = r.ZoneValue( k, ex ) ;
      double t = r.RampPosition( r.ZoneValue( k - 0.5, ex ) ) ;
      FLayer.Params.Assign( sec ) ;
      DRAROVEL_LayerVector.applyRender( FLayer.Params, r.ColorAt( t ), r.SizeAt( t ) ) ;
      FLayer.Params.Render.Expression = "" ;
      FLayer.Params.Legend = lo.ToString( "0.###", CultureInfo.InvariantCulture ) + " - " +
                             hi.ToString( "0.###", CultureInfo.InvariantCulture ) ;
      return true ;
    }

    /// <summary>The icon of IconType in the current look (a System.Drawing.Bitmap, valid until the next call).</summary>
    public object GetBitmap()
    {
      if ( FViewer == null )
      {
        FViewer = new LorlaRel.NDK.Common.DRAROVEL_ViewerBmp( FWidth, FHeight, new LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus() ) ;
        FViewer.Add( FLayer ) ;
      }
      if ( CustomPPI > 0 ) FViewer.CustomPPI = CustomPPI ;
      FViewer.Color = FColor ;
      FLayer.Items.Clear() ;
      double w = 100.0 * FWidth / FHeight ;
      DRAROVEL_Shape shp = null ;
      switch ( IconType )
      {
        case DRAROVEL_LegendIconType.Marker :
          shp = FLayer.CreateShape( DRAROVEL_ShapeType.Point ) ;
          shp.AddPart() ;
          shp.AddPoint( new DRAROVEL_Point( w / 2, 50 ) ) ;
          break ;
        case DRAROVEL_LegendIconType.Line :
          shp = FLayer.CreateShape( DRAROVEL_ShapeType.Arc ) ;
          shp.AddPart() ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.1, 30 ) ) ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.5, 70 ) ) ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.9, 30 ) ) ;
          break ;
        case DRAROVEL_LegendIconType.Area :
          shp = FLayer.CreateShape( DRAROVEL_ShapeType.Polygon ) ;
          shp.AddPart() ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.1, 10 ) ) ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.9, 10 ) ) ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.9, 90 ) ) ;
          shp.AddPoint( new DRAROVEL_Point( w * 0.1, 90 ) ) ;
          break ;
      }
      // Only the label icon shows a label.
      FLayer.Params.Labels.Field = "" ;
      FViewer.VisibleExtent = new DRAROVEL_Extent( 0, 0, w, 100 ) ;
      FViewer.Draw() ;
      var bmp = (Bitmap)FViewer.Bitmap ;
      if ( IconType == DRAROVEL_LegendIconType.Label )
      {
        var lb = FLayer.Params.Labels ;
        using ( var g = Graphics.FromImage( bmp ) )
        using ( var f = new Font( string.IsNullOrEmpty( lb.FontName ) ? "Arial" : lb.FontName, Math.Max( 6, FHeight / 3 ), GraphicsUnit.Pixel ) )
        using ( var b = new SolidBrush( Color.FromArgb( (int)lb.FontColor.ARGB ) ) )
        {
          var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center } ;
          g.DrawString( "Abc", f, b, new RectangleF( 0, 0, bmp.Width, bmp.Height ), sf ) ;
        }
      }
      return bmp ;
    }

    public void Dispose()
    {
      FViewer?.Dispose() ;
      FViewer = null ;
    }
  }
}
