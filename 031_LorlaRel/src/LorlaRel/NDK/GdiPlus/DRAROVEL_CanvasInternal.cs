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
    internal Graphics Graphics ;

    /// <summary>Native pen holder (Internal.DRAROVEL_XPen).</summary>
    internal object NativePen = new Internal.DRAROVEL_XPen() ;

    /// <summary>Native brush holder (Internal.DRAROVEL_XBrush).</summary>
    internal object NativeBrush = new Internal.DRAROVEL_XBrush() ;

    /// <summary>Native font holder (Internal.DRAROVEL_XFont), made on first use.</summary>
    internal object NativeFont ;

    /// <summary>Canvas pen set through the renderer's CanvasPen.</summary>
    internal DRAROVEL_Pen CanvasPen = new DRAROVEL_Pen() ;

    /// <summary>Canvas brush set through CanvasBrush.</summary>
    internal DRAROVEL_Brush CanvasBrush = new DRAROVEL_Brush() ;

    /// <summary>Canvas font set through CanvasFont.</summary>
    internal DRAROVEL_Font CanvasFont = new DRAROVEL_Font() ;

    /// <summary>Outlines are drawn.</summary>
    internal bool DrawOutlines = true ;

    /// <summary>Fills are drawn.</summary>
    internal bool DrawFills = true ;

    /// <summary>Transparency (percent) of a locked transparent layer.</summary>
    internal int Transparency = 100 ;

    /// <summary>Clip region built from polygon holes.</summary>
    internal Region ClipRegion ;

    /// <summary>Transformation saved while a rotation is set.</summary>
    internal Matrix SavedTransform ;

    private readonly bool ownsGraphics ;

    /// <summary>A canvas drawing on _image; the Graphics made here is freed with the canvas.</summary>
    public DRAROVEL_CanvasInternal( Image _image )
    {
      Graphics = Graphics.FromImage( _image ) ;
      ownsGraphics = true ;
    }

    /// <summary>A canvas drawing on the caller's _graphics, which stays the caller's.</summary>
    public DRAROVEL_CanvasInternal( Graphics _graphics )
    {
      Graphics = _graphics ;
      ownsGraphics = false ;
    }

    protected internal override void doDestroy()
    {
      LorlaRel.RTL.__Global.FreeObject( ref NativePen ) ;
      LorlaRel.RTL.__Global.FreeObject( ref NativeBrush ) ;
      LorlaRel.RTL.__Global.FreeObject( ref NativeFont ) ;
      LorlaRel.RTL.__Global.FreeObject( ref ClipRegion ) ;
      LorlaRel.RTL.__Global.FreeObject( ref SavedTransform ) ;
      if ( ownsGraphics )
        LorlaRel.RTL.__Global.FreeObject( ref Graphics ) ;
      Graphics = null ;
      base.doDestroy() ;
    }
  }
}
