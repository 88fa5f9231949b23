using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;

// Draws a GeoJSON file as a map: reads it into a vector layer, shows it in the bitmap viewer
// at its full extent and saves the drawing as a PNG.
//   GisExample [file.geojson [out.png]]
// Without a file a small one is written and drawn.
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
    string path = _args.Length > 0 ? _args[ 0 ] : Path.Combine( Path.GetTempPath(), "gisexample.geojson" );
    string png = _args.Length > 1 ? _args[ 1 ] : Path.ChangeExtension( path, ".png" );
    if ( _args.Length == 0 )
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
}
