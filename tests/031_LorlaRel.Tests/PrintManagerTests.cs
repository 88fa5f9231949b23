using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The print manager laying out a page through its page event: the map of the viewer window in
  // the upper part and the legend below it, printed onto the bitmap of a virtual printer.
  public class PrintManagerTests
  {
    private static bool hasColor( Bitmap _bmp, Rectangle _r, Color _c )
    {
      for ( int y = _r.Top ; y < _r.Bottom ; y += 2 )
        for ( int x = _r.Left ; x < _r.Right ; x += 2 )
        {
          Color p = _bmp.GetPixel( x, y ) ;
          if ( p.R == _c.R && p.G == _c.G && p.B == _c.B ) return true ;
        }
      return false ;
    }

    [Fact]
    public void LaysOutMapAndLegendOnPage()
    {
      var (form, wnd) = ViewerWindowTests.Window() ;
      using ( form )
      {
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( ViewerWindowTests.Square( "blue", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        var legend = new DRAROVEL_ControlLegend { Dock = DockStyle.Left, ForeColor = Color.Black } ;
        form.Controls.Add( legend ) ;
        legend.GIS_Viewer = wnd ;

        using ( var doc = new PrintDocument() )
        using ( var printer = new DRAROVEL_PrinterPreview( doc ) )
        using ( var pm = new DRAROVEL_PrintManager() )
        {
          Rectangle area = printer.PrintArea ;
          var mapRect    = new Rectangle( 0, 0, area.Width, area.Height / 2 ) ;
          var legendRect = new Rectangle( 0, area.Height / 2 + 10, area.Width / 2, area.Height / 4 ) ;
          int pages = 0 ;
          pm.PrintPageEvent = ( s, e ) =>
          {
            pages++ ;
            double scale = 0 ;
            e.PrintManager.DrawMap( wnd, wnd.Extent, mapRect, ref scale ) ;
            e.PrintManager.DrawControl( legend, legendRect ) ;
          } ;
          double sc = 0 ;
          pm.Print( wnd, printer, ref sc ) ;

          Assert.Equal( 1, pages ) ;
          Bitmap page = printer.Bitmap ;   // the printable area
          Assert.Equal( area.Size, page.Size ) ;
          Assert.True( hasColor( page, mapRect, Color.Blue ) ) ;      // the square on the map
          Assert.True( hasColor( page, legendRect, Color.Blue ) ) ;   // the legend's colour sample
          Assert.True( hasColor( page, legendRect, Color.Black ) ) ;  // and its text
          Assert.False( hasColor( page, new Rectangle( 0, legendRect.Bottom, area.Width, area.Height - legendRect.Bottom ), Color.Blue ) ) ;
        }
      }
    }
  }
}
