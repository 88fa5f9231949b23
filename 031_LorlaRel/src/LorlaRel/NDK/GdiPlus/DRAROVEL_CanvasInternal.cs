using System.Drawing;
using System.Drawing.Drawing2D;

namespace LorlaRel.NDK.GdiPlus
{
  /// <summary>
  ///   One drawing target of the GDI+ renderer (basemap, selection, charts, labels, editor,
  ///   transparent layer): its Graphics, the canvas pen, brush and font the caller sets, the
  ///   native pen, brush and font built from them, whether outlines and fills are drawn, the
  ///   transparency of a locked layer, the clip region and a saved transformation.
  /// </summary>
  public class DRAROVEL_CanvasInternal : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    /// <summary>The Graphics drawn on.</summary>
    internal Graphics c967 ;

    /// <summary>Native pen holder (Internal.DRAROVEL_XPen).</summary>
    internal object v96b = new Internal.DRAROVEL_XPen() ;

    /// <summary>Native brush holder (Internal.DRAROVEL_XBrush).</summary>
    internal object T961 = new Internal.DRAROVEL_XBrush() ;

    /// <summary>Native font holder (Internal.DRAROVEL_XFont), made on first use.</summary>
    internal object c96I ;

    /// <summary>Canvas pen set through the renderer's CanvasPen.</summary>
    internal DRAROVEL_Pen w96k = new DRAROVEL_Pen() ;

    /// <summary>Canvas brush set through CanvasBrush.</summary>
    internal DRAROVEL_Brush G96F = new DRAROVEL_Brush() ;

    /// <summary>Canvas font set through CanvasFont.</summary>
    internal DRAROVEL_Font F96m = new DRAROVEL_Font() ;

    /// <summary>Outlines are drawn.</summary>
    internal bool i96H = true ;

    /// <summary>Fills are drawn.</summary>
    internal bool z96C = true ;

    /// <summary>Transparency (percent) of a locked transparent layer.</summary>
    internal int i96i = 100 ;

    /// <summary>Clip region built from polygon holes.</summary>
    internal Region B96j ;

    /// <summary>Transformation saved while a rotation is set.</summary>
    internal Matrix S962 ;

    private readonly bool ownsGraphics ;

    /// <summary>A canvas drawing on _image; the Graphics made here is freed with the canvas.</summary>
    public DRAROVEL_CanvasInternal( Image _image )
    {
      c967 = Graphics.FromImage( _image ) ;
      ownsGraphics = true ;
    }

    /// <summary>A canvas drawing on the caller's _graphics, which stays the caller's.</summary>
    public DRAROVEL_CanvasInternal( Graphics _graphics )
    {
      c967 = _graphics ;
      ownsGraphics = false ;
    }

    protected internal override void doDestroy()
    {
      LorlaRel.RTL.__Global.FreeObject( ref v96b ) ;
      LorlaRel.RTL.__Global.FreeObject( ref T961 ) ;
      LorlaRel.RTL.__Global.FreeObject( ref c96I ) ;
      LorlaRel.RTL.__Global.FreeObject( ref B96j ) ;
      LorlaRel.RTL.__Global.FreeObject( ref S962 ) ;
      if ( ownsGraphics )
        LorlaRel.RTL.__Global.FreeObject( ref c967 ) ;
      c967 = null ;
      base.doDestroy() ;
    }
  }
}
