/*
 * Builds a small float GeoTIFF byte by byte and opens it as a TIFF layer to check georeferencing,
 * the no-data value and cell lookup. It then runs smoothing filters through the pipeline into a
 * pixel layer on the same grid, checks the error reported for an unknown variable and the format
 * registration, and draws the grid in grey in a bitmap viewer. valueAt wraps Locate and fails the
 * test when Locate returns false.
 */
using System;
using System.IO;
using Internal;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;
using LorlaRel.NDK.GdiPlus;
using Xunit;

namespace LorlaRel.Tests
{
  public class PixelLayerTests
  {
    // A 4 x 3 float grid, 10 m cells, top left corner at (500000, 5500000) in EPSG:32633;
    // the last cell holds the GDAL no-data value.
    static readonly float[] Cells = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, -9999 };

    /// <summary>Writes a one-strip GeoTIFF of Cells (32-bit float samples).</summary>
    static void writeGeoTiff( string _path )
    {
      var data = new MemoryStream();
      var w = new BinaryWriter( data );
      // tag, type (3 short, 4 long, 12 double, 2 ascii), count, value or offset
      var entries = new (ushort tag, ushort type, uint count, uint value)[] {
        ( 256, 3, 1, 4 ), ( 257, 3, 1, 3 ), ( 258, 3, 1, 32 ), ( 259, 3, 1, 1 ), ( 262, 3, 1, 1 ),
        ( 273, 4, 1, 304 ), ( 277, 3, 1, 1 ), ( 278, 3, 1, 3 ), ( 279, 4, 1, 48 ), ( 284, 3, 1, 1 ),
        ( 339, 3, 1, 3 ), ( 33550, 12, 3, 194 ), ( 33922, 12, 6, 218 ), ( 34735, 3, 16, 266 ),
        ( 42113, 2, 6, 298 ) };
      w.Write( (byte)'I' ); w.Write( (byte)'I' ); w.Write( (ushort)42 ); w.Write( 8u );
      w.Write( (ushort)entries.Length );
      foreach ( var e in entries )
      {
        w.Write( e.tag ); w.Write( e.type ); w.Write( e.count );
        // A lone short fills the first half of the 4-byte value field and is padded with zero.
        if ( e.type == 3 && e.count == 1 ) { w.Write( (ushort)e.value ); w.Write( (ushort)0 ); }
        else w.Write( e.value );
      }
      w.Write( 0u );
      foreach ( double d in new double[] { 10, 10, 0 } ) w.Write( d );
      foreach ( double d in new double[] { 0, 0, 0, 500000, 5500000, 0 } ) w.Write( d );
      foreach ( ushort s in new ushort[] { 1, 1, 0, 3, 1024, 0, 1, 1, 1025, 0, 1, 1, 3072, 0, 1, 32633 } ) w.Write( s );
      // Six bytes including the zero, as counted in the ASCII entry.
      w.Write( System.Text.Encoding.ASCII.GetBytes( "-9999\0" ) );
      foreach ( float f in Cells ) w.Write( f );
      w.Flush();
      File.WriteAllBytes( _path, data.ToArray() );
    }

    static double valueAt( DRAROVEL_LayerPixel _layer, double _x, double _y )
    {
      var color = new DRAROVEL_Color();
      var vals = new double[1];
      bool transparent = false;
      Assert.True( _layer.Locate( new DRAROVEL_Point( _x, _y ), ref color, ref vals, ref transparent ) );
      return vals[0];
    }

    [Fact]
    public void GeoTiffGridIsReadAndFilteredByThePipeline()
    {
      string path = Path.Combine( Path.GetTempPath(), "lorlarel_pixel_" + Guid.NewGuid().ToString( "N" ) + ".tif" );
      writeGeoTiff( path );
      try
      {
        var src = new DRAROVEL_LayerTIFF { Path = path, Name = "dem" };
        src.Open();

        Assert.True( src.IsGridImage );
        Assert.Equal( 32633, src.CS.EPSG );
        Assert.Equal( 500000, src.Extent.XMin, 6 );
        // Three 10 m rows below the top edge: 5500000 - 30 = 5499970.
        Assert.Equal( 5499970, src.Extent.YMin, 6 );
        Assert.Equal( -9999f, src.NoDataValue );
        // Cell centres: (500005, 5499995) is column 0, row 0, value 1; (500015, 5499985) is column
        // 1, row 1, index 5, value 6; (500035, 5499985) is column 3, row 1, index 7, value 8.
        Assert.Equal( 1, valueAt( src, 500005, 5499995 ), 6 );
        Assert.Equal( 6, valueAt( src, 500015, 5499985 ), 6 );
        Assert.Equal( 8, valueAt( src, 500035, 5499985 ), 6 );

        var dst = new DRAROVEL_LayerPixel();
        // Same extent and 4 by 3 size, so destination cells line up one to one with source cells.
        dst.Build( true, src.CS, src.Extent, 4, 3 );

        var pipeline = new DRAROVEL_Pipeline();
        pipeline.SetVar( "dem", src );
        pipeline.SetVar( "smooth", dst );
        var mean = new PipelineFilterArithmeticMean( pipeline, "ArithmeticMean", 1 );
        // Arguments come in name and value pairs; Source and Destination name the variables set
        // above. The error list is joined into the failure message.
        Assert.True( pipeline.Execute( mean, "Source", "dem", "Destination", "smooth", "BlockSize", "3" ),
                     string.Join( "; ", pipeline.Errors ) );

        // 3 x 3 means, cut at the edges, leaving the no-data cell out.
        Assert.Equal( 3.5, valueAt( dst, 500005, 5499995 ), 4 );
        // The first cell's window holds only 1, 2, 5 and 6, mean 3.5; this cell's window holds all
        // nine values 1, 2, 3, 5, 6, 7, 9, 10, 11, sum 54, mean 6.
        Assert.Equal( 6, valueAt( dst, 500015, 5499985 ), 4 );
        // On the right edge in row 1, the window holds 3, 4, 7, 8, 11 and the no-data cell;
        // leaving that cell out gives 33 / 5 = 6.6.
        Assert.Equal( 6.6, valueAt( dst, 500035, 5499985 ), 4 );
      }
      finally
      {
        File.Delete( path );
      }
    }

    // The Yp mean step run without an Order takes its default order -2: the 3 x 3 window around
    // the cell of value 6 gives (mean of 1/v^2)^(-1/2), not the arithmetic mean 6.
    [Fact]
    public void YpMeanStepUsesItsDefaultOrder()
    {
      string path = Path.Combine( Path.GetTempPath(), "lorlarel_pixel_" + Guid.NewGuid().ToString( "N" ) + ".tif" );
      writeGeoTiff( path );
      try
      {
        var src = new DRAROVEL_LayerTIFF { Path = path, Name = "dem" };
        src.Open();
        var dst = new DRAROVEL_LayerPixel();
        dst.Build( true, src.CS, src.Extent, 4, 3 );

        var pipeline = new DRAROVEL_Pipeline();
        pipeline.SetVar( "dem", src );
        pipeline.SetVar( "smooth", dst );
        var yp = new PipelineFilterYpMean( pipeline, "YpMean", 1 );
        Assert.True( pipeline.Execute( yp, "Source", "dem", "Destination", "smooth" ),
                     string.Join( "; ", pipeline.Errors ) );

        double s = 0;
        foreach ( double v in new double[] { 1, 2, 3, 5, 6, 7, 9, 10, 11 } ) s += 1 / ( v * v );
        // s sums 1 / v² over the window's nine values; 4, 8 and the no-data cell lie outside it.
        Assert.Equal( Math.Pow( s / 9, -0.5 ), valueAt( dst, 500015, 5499985 ), 3 );
      }
      finally
      {
        File.Delete( path );
      }
    }

    [Fact]
    public void PipelineRefusesAMissingLayer()
    {
      var pipeline = new DRAROVEL_Pipeline();
      var mean = new PipelineFilterArithmeticMean( pipeline, "ArithmeticMean", 7 );
      // No variable named none was set, so Execute fails and records an error.
      Assert.False( pipeline.Execute( mean, "Source", "none", "Destination", "none" ) );
      // The error starts with the number given to the filter, 7 here, and quotes the missing name.
      Assert.Contains( pipeline.Errors, e => e.StartsWith( "7: " ) && e.Contains( "\"none\"" ) );
    }

    [Fact]
    public void TiffRegistersAsPixelAndGridFormat()
    {
      Unit_GisLayerTIFF.SelfRegisterLayer();
      var tiff = new System.Collections.Generic.List<DRAROVEL_RegistredLayer>();
      foreach ( var r in LorlaRel.NDK.__Global.GisRegisteredLayers() )
        if ( r.Name == "DK-TIFF" && r.HasExtension( ".TIFF" ) ) tiff.Add( r );
      Assert.Equal( 2, tiff.Count );
      Assert.Contains( tiff, r => r.LayerType == DRAROVEL_RegisteredLayerType.Grid );
      // Creating an instance of the registered class yields a TIFF layer.
      Assert.IsType<DRAROVEL_LayerTIFF>( tiff[0].LayerClass.@new() );
    }

    // Drawn in a 200 x 100 viewer over X 499980..500060: the grid covers pixels 50..150, in grey
    // growing lighter with the value, the rest stays the background.
    [Fact]
    public void GridIsDrawnInGreyByTheViewer()
    {
      string path = Path.Combine( Path.GetTempPath(), "lorlarel_pixel_" + Guid.NewGuid().ToString( "N" ) + ".tif" );
      writeGeoTiff( path );
      try
      {
        var vwr = new DRAROVEL_ViewerBmp( 200, 100, new DRAROVEL_RendererGdiPlus() ) ;
        vwr.Color = DRAROVEL_Color.White ;
        vwr.Add( new DRAROVEL_LayerTIFF { Path = path, Name = "dem" } ) ;
        // 80 m over 200 pixels and 40 m over 100 pixels are both 0.4 m a pixel, so the grid's
        // 500000..500040 spans pixels 50..150.
        vwr.VisibleExtent = new DRAROVEL_Extent( 499980, 5499970, 500060, 5500010 ) ;
        vwr.Draw() ;
        var bmp = (System.Drawing.Bitmap)vwr.Bitmap ;
        // Pixel 60 is x = 500004, in column 0, and pixel 120 is x = 500028, in column 2, which
        // holds larger values, so the right sample should be lighter.
        System.Drawing.Color left = bmp.GetPixel( 60, 50 ), right = bmp.GetPixel( 120, 50 ) ;
        Assert.True( left.R == left.G && left.G == left.B && left.R < 255 ) ;
        Assert.True( right.R > left.R ) ;
        // Pixels 20 and 180 lie west and east of the grid.
        Assert.Equal( System.Drawing.Color.White.ToArgb(), bmp.GetPixel( 20, 50 ).ToArgb() ) ;
        Assert.Equal( System.Drawing.Color.White.ToArgb(), bmp.GetPixel( 180, 50 ).ToArgb() ) ;
      }
      finally
      {
        File.Delete( path );
      }
    }
  }
}
