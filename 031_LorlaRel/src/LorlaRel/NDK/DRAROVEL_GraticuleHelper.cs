using System;
using System.Drawing;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The graticule of a viewer window: when Enabled, draws lines every HorizontalStyle.Step
  ///   (latitude) and VerticalStyle.Step (longitude) map units over the visible extent, moved and
  ///   scaled with the bitmap while the view moves.
  /// </summary>
  public class DRAROVEL_GraticuleHelper : DRAROVEL_Graticule
  {
    public DRAROVEL_GraticuleHelper( DRAROVEL_Viewer _viewer ) : base( _viewer )
    {
    }

    /// <summary>
    ///   Draws the graticule for _extent on the canvas of _renderer (_width x _height): the
    ///   lines are placed in _original (the painted bitmap) and shown in _scaled.
    /// </summary>
    public void Draw( DRAROVEL_RendererAbstract _renderer, int _width, int _height,
                      Rectangle _original, RectangleF _scaled, DRAROVEL_Extent _extent )
    {
      if ( !Enabled || _renderer == null || _width < 1 || _height < 1 )
        return ;
      if ( _extent.XMax <= _extent.XMin || _extent.YMax <= _extent.YMin )
        return ;
      var gr = _renderer.CanvasNative() as Graphics ;
      if ( gr == null )
        return ;

      double sx = _scaled.Width  / ( _extent.XMax - _extent.XMin ) ;
      double sy = _scaled.Height / ( _extent.YMax - _extent.YMin ) ;
      using ( var pen = new Pen( Color.FromArgb( (int)HorizontalStyle.Pen.Color.ARGB ) ) )
      {
        double step = HorizontalStyle.Step ;
        if ( HorizontalStyle.Enabled && step > 0 && ( _extent.YMax - _extent.YMin ) / step < 1000 )
          for ( double y = Math.Ceiling( _extent.YMin / step ) * step ; y <= _extent.YMax ; y += step )
          {
            float py = (float)( _scaled.Top + ( _extent.YMax - y ) * sy ) ;
            gr.DrawLine( pen, _scaled.Left, py, _scaled.Right, py ) ;
          }
      }
      using ( var pen = new Pen( Color.FromArgb( (int)VerticalStyle.Pen.Color.ARGB ) ) )
      {
        double step = VerticalStyle.Step ;
        if ( VerticalStyle.Enabled && step > 0 && ( _extent.XMax - _extent.XMin ) / step < 1000 )
          for ( double x = Math.Ceiling( _extent.XMin / step ) * step ; x <= _extent.XMax ; x += step )
          {
            float px = (float)( _scaled.Left + ( x - _extent.XMin ) * sx ) ;
            gr.DrawLine( pen, px, _scaled.Top, px, _scaled.Bottom ) ;
          }
      }
    }
  }
}
