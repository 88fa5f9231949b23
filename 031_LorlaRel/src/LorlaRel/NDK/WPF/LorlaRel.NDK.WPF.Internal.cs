//===========================================================================
//
//                                 LorlaRel NDK
//                     Map Renderer component for DOT NET (WPF)
//
//===========================================================================

#pragma warning disable 1591

using System.Windows;
using System.Windows.Media;

namespace LorlaRel.NDK.WPF.Internal
{
  /// <summary>
  ///   Start-up of the WPF controls: the library initialisation and the process-wide bitmap
  ///   factory the controls draw with, done once.
  /// </summary>
  public static class DRAROVEL_Register
  {
    private static bool registered ;

    public static void RegisterAssembly()
    {
      if ( registered ) return ;
      registered = true ;

      LorlaRel.NDK.__Global._requreInit( null ) ;
      if ( LorlaRel.NDK.__Global.BitmapHelper == null )
        LorlaRel.NDK.__Global.BitmapHelper = new LorlaRel.RTL.DRAROVEL_BitmapFactoryCLR() ;
    }
  }

  /// <summary>
  ///   Element that shows one visual (a control's drawing): SetSource replaces it, Clear removes
  ///   it.
  /// </summary>
  public class DRAROVEL_CanvasHost : FrameworkElement
  {
    private Visual source ;

    public void SetSource( Visual _visual )
    {
      Clear() ;
      source = _visual ;
      if ( source != null ) AddVisualChild( source ) ;
      InvalidateVisual() ;
    }

    public void Clear()
    {
      if ( source == null ) return ;
      RemoveVisualChild( source ) ;
      source = null ;
      InvalidateVisual() ;
    }

    protected override int VisualChildrenCount
    {
      get { return source == null ? 0 : 1 ; }
    }

    protected override Visual GetVisualChild( int _index )
    {
      return source ;
    }
  }

  /// <summary>
  ///   The scale bar's drawing panel: a canvas host under the names the scale bar calls
  ///   (beginUpdate empties it, addDrawingVisual shows the new drawing).
  /// </summary>
  public class Elem4 : DRAROVEL_CanvasHost
  {
    public void beginUpdate() { Clear() ; }

    public void addDrawingVisual( DrawingVisual _visual ) { SetSource( _visual ) ; }
  }
}
#pragma warning restore 1591
