using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;
using LorlaRel.NDK.WinForms;
using DRAROVEL_ViewerBmp = LorlaRel.NDK.Common.DRAROVEL_ViewerBmp;
using System.Windows.Forms;

// Draws a GeoJSON file as a map: reads it into a vector layer, shows it in the bitmap viewer
// at its full extent and saves the drawing as a PNG; with "window" as second argument shows it in
// the WinForms viewer window with its legend instead (closed after the given seconds, saving a
// screenshot of the window next to the file); with "print" prints the map through the print
// manager onto a page saved as PNG (the print manager's default page: title, map); with "printer"
// prints the same page on a printer of the system (through CUPS under Mono; Debian's cups-pdf
// printer "PDF" writes it as a PDF file into its output folder, ~/PDF by default; there Mono's
// printing graphics leaves out the title and footer texts, the map is printed); with "preview" opens
// the same page in the simple print preview dialog (closed after the given seconds, saving a
// screenshot of the dialog next to the file).
//   GisExample [file.geojson [out.png | window [seconds] | print [page.png] | printer [name] | preview [seconds]]]
// Without a file (or with "" as file) a small one is written and drawn.
internal static class Program
{
  private const string Sample =
    "{\"type\":\"FeatureCollection\",\"features\":[" +
    "{\"type\":\"Feature\",\"properties\":{\"name\":\"park\"},\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[16.30,48.18],[16.40,48.18],[16.40,48.24],[16.30,48.24],[16.30,48.18]]]}}," +
    "{\"type\":\"Feature\",\"properties\":{\"name\":\"lake\"},\"geometry\":{\"type\":\"Polygon\",\"coordinates\":[[[16.42,48.20],[16.48,48.19],[16.50,48.23],[16.44,48.25],[16.42,48.20]]]}}," +
    "{\"type\":\"Feature\",\"properties\":{\"name\":\"road\"},\"geometry\":{\"type\":\"LineString\",\"coordinates\":[[16.28,48.16],[16.36,48.21],[16.52,48.26]]}}," +
    "{\"type\":\"Feature\",\"properties\":{\"name\":\"well\"},\"geometry\":{\"type\":\"Point\",\"coordinates\":[16.46,48.17]}}" +
    "]}";

  private static int Main( string[] _args )
  {
    bool sample = _args.Length == 0 || _args[ 0 ] == "";
    string path = sample ? Path.Combine( Path.GetTempPath(), "gisexample.geojson" ) : _args[ 0 ];
    string png = _args.Length > 1 ? _args[ 1 ] : Path.ChangeExtension( path, ".png" );
    if ( sample )
      File.WriteAllText( path, Sample );
    if ( !File.Exists( path ) )
    {
      Console.Error.WriteLine( "No such file: " + path );
      return 1;
    }

    var layer = new DRAROVEL_LayerJSON { Name = Path.GetFileNameWithoutExtension( path ), Path = path };
    layer.Open();
    if ( layer.CS == null || layer.CS.EPSG <= 0 )
      layer.SetCSByEPSG( 4326 );   // GeoJSON coordinates are WGS 84 unless the file says otherwise
    layer.Params.Area.Color = DRAROVEL_Color.FromRGB( 0x9ACD32 );
    layer.Params.Area.OutlineColor = DRAROVEL_Color.FromRGB( 0x2F4F2F );
    layer.Params.Line.Color = DRAROVEL_Color.FromRGB( 0xB22222 );
    layer.Params.Line.Width = -3;
    layer.Params.Marker.Color = DRAROVEL_Color.Blue;
    layer.Params.Marker.Size = -12;

    if ( png == "print" )
      return PrintPage( layer, _args.Length > 2 ? _args[ 2 ] : Path.ChangeExtension( path, ".page.png" ) );
    if ( png == "printer" )
      return PrintOnPrinter( layer, _args.Length > 2 ? _args[ 2 ] : "PDF" );
    if ( png == "window" )
      return ShowWindow( layer, Path.ChangeExtension( path, ".window.png" ),
                         _args.Length > 2 ? int.Parse( _args[ 2 ], CultureInfo.InvariantCulture ) : 0 );
    if ( png == "preview" )
      return ShowPreview( layer, Path.ChangeExtension( path, ".preview.png" ),
                          _args.Length > 2 ? int.Parse( _args[ 2 ], CultureInfo.InvariantCulture ) : 0 );

    using ( var viewer = new DRAROVEL_ViewerBmp( 800, 600 ) )
    {
      viewer.Color = DRAROVEL_Color.White;
      viewer.Add( layer );
      viewer.CS = layer.CS;
      viewer.FullExtent();
      viewer.Draw();
      ( (Bitmap)viewer.Bitmap ).Save( png, ImageFormat.Png );

      DRAROVEL_Extent e = viewer.Extent;
      Console.WriteLine( string.Format( CultureInfo.InvariantCulture,
        "Layer {0}: {1} shapes, {2}", layer.Name, layer.Items.Count, layer.CS ) );
      Console.WriteLine( string.Format( CultureInfo.InvariantCulture,
        "Extent: {0:0.######} {1:0.######} - {2:0.######} {3:0.######}", e.XMin, e.YMin, e.XMax, e.YMax ) );
      Console.WriteLine( "Scale: " + viewer.ScaleAsText + " (renderer " + viewer.Renderer.GetType().Name + ")" );
      Console.WriteLine( "Map: " + png );
    }
    return 0;
  }

  // The layer in the viewer window with the legend beside it; after _seconds (0: when the user
  // closes it) the window is saved to _png and closed.
  private static int ShowWindow( DRAROVEL_Layer _layer, string _png, int _seconds )
  {
    var form = new Form { Text = "GisExample - " + _layer.Name, ClientSize = new Size( 800, 600 ) };
    var wnd = new DRAROVEL_ViewerWnd { Dock = DockStyle.Fill };
    var legend = new DRAROVEL_ControlLegend { Dock = DockStyle.Left, Width = 160 };
    form.Controls.Add( wnd );
    form.Controls.Add( legend );
    wnd.Color = DRAROVEL_Color.White;
    wnd.Mode = DRAROVEL_ViewerMode.Drag;
    wnd.Add( _layer );
    legend.GIS_Viewer = wnd;
    if ( _seconds > 0 )
    {
      var timer = new Timer { Interval = _seconds * 1000 };
      timer.Tick += ( s, e ) =>
      {
        timer.Stop();
        Screenshot( form, _png );
        Console.WriteLine( "Window: " + _png );
        form.Close();
      };
      timer.Start();
    }
    Application.Run( form );
    return 0;
  }

  // The layer printed by the print manager onto an A4 page (printable area) saved as _png.
  private static int PrintPage( DRAROVEL_Layer _layer, string _png )
  {
    var wnd = PageViewer( _layer );
    using ( var doc = new System.Drawing.Printing.PrintDocument() )
    using ( var printer = new DRAROVEL_PrinterPreview( doc ) )
    using ( var pm = PageManager( _layer ) )
    {
      double scale = 0;
      pm.Print( wnd, printer, ref scale );
      printer.Bitmap.Save( _png, ImageFormat.Png );
      Console.WriteLine( "Page: " + _png + " (" + printer.Bitmap.Width + " x " + printer.Bitmap.Height + " px)" );
    }
    wnd.FindForm().Dispose();
    return 0;
  }

  // The layer printed by the print manager on the system printer _name.
  private static int PrintOnPrinter( DRAROVEL_Layer _layer, string _name )
  {
    var wnd = PageViewer( _layer );
    using ( var doc = new System.Drawing.Printing.PrintDocument() )
    {
      // Mono fails on an unknown printer name, so the name is looked up first
      if ( !System.Drawing.Printing.PrinterSettings.InstalledPrinters.Cast<string>().Contains( _name ) )
      {
        Console.Error.WriteLine( "No such printer: " + _name );
        wnd.FindForm().Dispose();
        return 1;
      }
      doc.PrinterSettings.PrinterName = _name;
      using ( var printer = new DRAROVEL_Printer( doc ) )
      using ( var pm = PageManager( _layer ) )
      {
        double scale = 0;
        pm.Print( wnd, printer, ref scale );
        Console.WriteLine( "Printed on " + _name + " (" + doc.DefaultPageSettings.PaperSize.PaperName + ")" );
      }
    }
    wnd.FindForm().Dispose();
    return 0;
  }

  // The page of "print" in the simple print preview dialog; after _seconds (0: when the user
  // closes it) the dialog is saved to _png and closed.
  private static int ShowPreview( DRAROVEL_Layer _layer, string _png, int _seconds )
  {
    var wnd = PageViewer( _layer );
    using ( var pm = PageManager( _layer ) )
    using ( var preview = new DRAROVEL_ControlPrintPreviewSimple { GIS_Viewer = wnd } )
    using ( var timer = new Timer { Interval = Math.Max( _seconds, 1 ) * 1000, Enabled = _seconds > 0 } )
    {
      timer.Tick += ( s, e ) =>
      {
        timer.Stop();
        Form dlg = Application.OpenForms.OfType<DRAROVEL_ControlPrintPreviewForm>().First();
        Screenshot( dlg, _png );
        Console.WriteLine( "Preview: " + _png + " (" + dlg.Text + ")" );
        dlg.DialogResult = DialogResult.Cancel;
      };
      preview.Preview( pm );                                  // modal: returns once closed
    }
    wnd.FindForm().Dispose();
    return 0;
  }

  // A viewer window (in a form that is never shown) holding the layer, for the print manager.
  private static DRAROVEL_ViewerWnd PageViewer( DRAROVEL_Layer _layer )
  {
    var form = new Form { ClientSize = new Size( 800, 600 ) };
    var wnd = new DRAROVEL_ViewerWnd { Dock = DockStyle.Fill };
    form.Controls.Add( wnd );
    wnd.Color = DRAROVEL_Color.White;
    wnd.Add( _layer );
    return wnd;
  }

  // The print manager's page: the layer's name as title, its file name as footer.
  private static DRAROVEL_PrintManager PageManager( DRAROVEL_Layer _layer ) =>
    new DRAROVEL_PrintManager { Title = _layer.Name, Footer = Path.GetFileName( _layer.Path ) };

  // Saves the client area of _form (its controls drawn one by one) as _png.
  private static void Screenshot( Form _form, string _png )
  {
    using ( var bmp = new Bitmap( _form.ClientSize.Width, _form.ClientSize.Height ) )
    {
      using ( Graphics g = Graphics.FromImage( bmp ) )
        foreach ( Control c in _form.Controls.Cast<Control>().Reverse() )   // back to front
          snap( c, g, c.Location );
      bmp.Save( _png, ImageFormat.Png );
    }
  }

  // Draws control _c and its children (back to front) onto _g at _at.
  private static void snap( Control _c, Graphics _g, Point _at )
  {
    if ( _c.Width < 1 || _c.Height < 1 )
      return;
    using ( var b = new Bitmap( _c.Width, _c.Height ) )
    {
      _c.DrawToBitmap( b, new Rectangle( Point.Empty, b.Size ) );
      _g.DrawImage( b, _at );
    }
    foreach ( Control ch in _c.Controls.Cast<Control>().Reverse() )
      snap( ch, _g, new Point( _at.X + ch.Left, _at.Y + ch.Top ) );
  }
}
