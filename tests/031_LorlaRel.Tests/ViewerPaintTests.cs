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
  }
}
