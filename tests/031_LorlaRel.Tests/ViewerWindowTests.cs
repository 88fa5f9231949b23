using System.Drawing;
using System.Windows.Forms;
using LorlaRel.NDK;
using LorlaRel.NDK.WinForms;
using Xunit;

namespace LorlaRel.Tests
{
  // The WinForms viewer window (DRAROVEL_ViewerWnd over the viewer engine) in a form under Xvfb:
  // a layer shown on screen, and the zoom the window answers (about a point, as the mouse wheel
  // zooms).
  public class ViewerWindowTests
  {
    internal static DRAROVEL_LayerVector Square( string _name, double _x0, double _y0, double _x1, double _y1, DRAROVEL_Color _color )
    {
      var lv = new DRAROVEL_LayerVector { Name = _name } ;
      lv.SetCSByEPSG( 3857 ) ;
      var shp = lv.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XY ) ;
      shp.AddPart() ;
      shp.AddPoint( new DRAROVEL_Point( _x0, _y0 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x1, _y0 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x1, _y1 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x0, _y1 ) ) ;
      lv.Params.Area.Color = _color ;
      lv.Params.Area.OutlineWidth = 0 ;
      return lv ;
    }

    internal static Color Pixel( Bitmap _bmp, int _x, int _y )
    {
      Color c = _bmp.GetPixel( _x, _y ) ;
      return Color.FromArgb( c.R, c.G, c.B ) ;
    }

    // A form of 200 x 100 client pixels holding the window (with no border).
    internal static (Form, DRAROVEL_ViewerWnd) Window()
    {
      var form = new Form { ClientSize = new Size( 200, 100 ), StartPosition = FormStartPosition.Manual, Location = new Point( 0, 0 ) } ;
      var wnd = new DRAROVEL_ViewerWnd { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None } ;
      form.Controls.Add( wnd ) ;
      form.Show() ;
      Application.DoEvents() ;
      return ( form, wnd ) ;
    }

    internal static Bitmap Screen( Control _c )
    {
      var bmp = new Bitmap( _c.ClientSize.Width, _c.ClientSize.Height ) ;
      _c.DrawToBitmap( bmp, new Rectangle( 0, 0, bmp.Width, bmp.Height ) ) ;
      return bmp ;
    }

    [Fact]
    public void ShowsLayerAndZooms()
    {
      var (form, wnd) = Window() ;
      using ( form )
      {
        wnd.Color = DRAROVEL_Color.White ;
        wnd.Add( Square( "sq", 0, 0, 100, 100, DRAROVEL_Color.Blue ) ) ;
        wnd.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
        wnd.ControlUpdateWholeMap() ;
        Application.DoEvents() ;
        using ( var bmp = Screen( wnd ) )
        {
          // -100..300 x 0..100 fits the 200 x 100 window at half a pixel a unit: the square
          // covers pixels 50..100 across
          Assert.Equal( Color.Blue.ToArgb(), Pixel( bmp, 75, 50 ).ToArgb() ) ;
          Assert.Equal( Color.White.ToArgb(), Pixel( bmp, 25, 50 ).ToArgb() ) ;
        }
        double w = wnd.VisibleExtent.XMax - wnd.VisibleExtent.XMin ;
        wnd.ZoomBy( 2, 50, 50 ) ;
        Assert.Equal( w / 2, wnd.VisibleExtent.XMax - wnd.VisibleExtent.XMin, 6 ) ;
        wnd.ControlUpdateWholeMap() ;
        Application.DoEvents() ;
        using ( var bmp = Screen( wnd ) )
        {
          // zoomed about the square's left edge (pixel 50): it now spans pixels 50..150
          Assert.Equal( Color.Blue.ToArgb(), Pixel( bmp, 140, 50 ).ToArgb() ) ;
          Assert.Equal( Color.White.ToArgb(), Pixel( bmp, 40, 50 ).ToArgb() ) ;
          Assert.Equal( Color.White.ToArgb(), Pixel( bmp, 160, 50 ).ToArgb() ) ;
        }
      }
    }
  }
}
