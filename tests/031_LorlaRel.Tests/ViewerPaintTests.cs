using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The WinForms viewer window's paint (GDI+ path) under Xvfb: what reaches the screen while the
  // viewer is itself painting.
  public class ViewerPaintTests
  {
    [Fact]
    public void RepaintWhileViewerPaintsShowsComposedFrame()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      {
        wnd.Renderer = new DRAROVEL_RendererWinForms() ;    // the GDI+ paint path, with its feedback bitmap
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( ViewerWindowTests.Square( "sq", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        wnd.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
        wnd.ControlUpdateWholeMap() ;
        Application.DoEvents() ;
        // a repaint that comes while the viewer paints (an update in progress) skips the overlays
        // only: the map composed in the feedback bitmap still reaches the screen
        wnd.oVwr.BeginPaintInternal() ;
        try
        {
          using ( var bmp = ViewerWindowTests.Screen( wnd ) )
          {
            Assert.Equal( Color.Blue.ToArgb(), ViewerWindowTests.Pixel( bmp, 75, 50 ).ToArgb() ) ;
            Assert.Equal( Color.White.ToArgb(), ViewerWindowTests.Pixel( bmp, 25, 50 ).ToArgb() ) ;
          }
        }
        finally
        {
          wnd.oVwr.EndPaintInternal() ;
        }
      }
    }

    [Fact]
    public void BeforePaintHandlerThrowingLeavesBackBufferForNextPaint()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      {
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( ViewerWindowTests.Square( "sq", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        wnd.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
        wnd.ControlUpdateWholeMap() ;
        Application.DoEvents() ;
        Assert.True( wnd.useSkia ) ;                          // the Skia path over the locked back buffer
        int calls = 0 ;
        wnd.BeforePaintEvent += ( s, e ) => { if ( calls++ == 0 ) throw new System.InvalidOperationException( "first paint" ) ; } ;
        ViewerWindowTests.Screen( wnd ).Dispose() ;           // the handler throws; the paint reports it
        using ( var bmp = ViewerWindowTests.Screen( wnd ) )
        {
          // the back buffer was handed back after the failed paint, so the next paint draws the map
          Assert.Equal( 2, calls ) ;
          Assert.Equal( Color.Blue.ToArgb(), ViewerWindowTests.Pixel( bmp, 75, 50 ).ToArgb() ) ;
          Assert.Equal( Color.White.ToArgb(), ViewerWindowTests.Pixel( bmp, 25, 50 ).ToArgb() ) ;
        }
      }
    }
  }
}
