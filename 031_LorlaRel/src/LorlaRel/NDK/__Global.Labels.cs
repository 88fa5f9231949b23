using System;
using System.Drawing;

namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   Draws _txt along part _part of the arc _shp (as _source lies on the screen) through the
    ///   renderer of its layer: on the longest segment of the part, turned to read left to right,
    ///   centred on it. Nothing is drawn when the text is longer than the segment, or, unless
    ///   duplicates are allowed or the drawing is tiled, when the text was placed already. With
    ///   _savePoints the corners of the text box are handed back in _points.
    /// </summary>
    public static void GisDrawArcLabel( DRAROVEL_Shape _shp, DRAROVEL_Shape _source, int _part, string _txt,
                                        bool _tiled, bool _savePoints, ref Point[] _points )
    {
      var renderer = _shp?.Layer?.Renderer as DRAROVEL_RendererAbstract ;
      DRAROVEL_ParamsSectionVector prm = _shp?.Params ;
      if ( renderer == null || prm == null || string.IsNullOrEmpty( _txt ) ) return ;
      DRAROVEL_Shape src = _source ?? _shp ;
      if ( _part < 0 || _part >= src.GetNumParts() || src.GetPartSize( _part ) < 2 ) return ;
      DRAROVEL_ParamsLabel pl = prm.Labels ;
      if ( !pl.Visible ) return ;

      // The longest segment on the screen carries the label.
      double best = -1, x1 = 0, y1 = 0, x2 = 0, y2 = 0 ;
      double px = 0, py = 0 ;
      for ( int i = 0; i < src.GetPartSize( _part ); i++ )
      {
        double x = 0, y = 0 ;
        src.GetPointEx( _part, i, ref x, ref y ) ;
        x = ( x + renderer.FExtentX ) * renderer.FZoom ;
        y = ( -y + renderer.FExtentY ) * renderer.FZoom ;
        if ( i > 0 )
        {
          double d = ( x - px ) * ( x - px ) + ( y - py ) * ( y - py ) ;
          if ( d > best ) { best = d ; x1 = px ; y1 = py ; x2 = x ; y2 = y ; }
        }
        px = x ; py = y ;
      }
      double len = Math.Sqrt( best ) ;

      renderer.CanvasFont.Name = pl.FontName ;
      renderer.CanvasFont.Size = renderer.TwipsToPoints( pl.FontSize ) ;
      renderer.CanvasFont.Style = pl.FontStyle ;
      renderer.CanvasFont.Color = pl.FontColor.ARGB == DRAROVEL_Color.RenderColor.ARGB ? DRAROVEL_Color.None : pl.FontColor ;
      if ( renderer.CanvasFont.Size < 1 ) return ;
      Point ext = renderer.CanvasTextExtent( _txt ) ;
      if ( ext.X <= 0 || ext.X > len ) return ;
      if ( !_tiled && !pl.Duplicates && renderer.Viewer != null && renderer.Viewer.LabelsReg.IsDuplicated( _txt ) ) return ;

      double angle = Math.Atan2( y2 - y1, x2 - x1 ) ;
      if ( angle > Math.PI / 2 ) angle -= Math.PI ;
      else if ( angle < -Math.PI / 2 ) angle += Math.PI ;
      int cx = (int)Math.Round( ( x1 + x2 ) / 2 ), cy = (int)Math.Round( ( y1 + y2 ) / 2 ) ;
      int w = ext.X, h = ext.Y ;

      renderer.CanvasSetTransformation( angle, cx, cy ) ;
      try
      {
        renderer.CanvasDrawText( new Rectangle( -w / 2, -h / 2, w, h ), _txt ) ;
      }
      finally
      {
        renderer.CanvasClearTransformation() ;
      }

      if ( _savePoints )
      {
        double s = Math.Sin( angle ), c = Math.Cos( angle ) ;
        int[,] local = { { -w / 2, -h / 2 }, { w - w / 2, -h / 2 }, { w - w / 2, h - h / 2 }, { -w / 2, h - h / 2 } } ;
        _points = new Point[ 4 ] ;
        for ( int i = 0; i < 4; i++ )
          _points[ i ] = new Point( cx + (int)Math.Round( local[ i, 0 ] * c - local[ i, 1 ] * s ),
                                    cy + (int)Math.Round( local[ i, 0 ] * s + local[ i, 1 ] * c ) ) ;
      }
    }
  }
}
