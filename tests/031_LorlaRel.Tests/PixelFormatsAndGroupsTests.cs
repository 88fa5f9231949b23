/*
 * Exercises raster and vector output end to end: a pixel layer is filled through a write lock and
 * saved as PNG with a world file, vector layers are grouped and drawn in a bitmap viewer,
 * classification rewrites a layer's section list into per-class styles with queries, an SVG file
 * becomes a marker symbol, a hand-built GeoTIFF is read into a projected system, MrSID opening is
 * refused and a slope map is computed. Helpers build one-square polygon layers and numbered point
 * layers, and read viewer pixels with alpha dropped so colour asserts compare RGB alone.
 */
using System;
using System.Drawing;
using System.IO;
using LorlaRel.NDK;
using LorlaRel.NDK.Common;
using LorlaRel.NDK.GdiPlus;
using Xunit;

namespace LorlaRel.Tests
{
  // PNG writer, compound layers, classification and SVG symbols.
  public class PixelFormatsAndGroupsTests
  {
    /// <summary>
    /// A fresh GUID in each name keeps runs from colliding; callers delete the file in their
    /// finally blocks.
    /// </summary>
    private static string temp( string _ext )
    {
      return Path.Combine( Path.GetTempPath(), "lorlarel_fmt_" + Guid.NewGuid().ToString( "N" ) + _ext ) ;
    }

    /// <summary>
    /// Builds one axis-aligned square from _x0 to _x1 by 0..100 in EPSG:3857, filled with _color
    /// and with no outline, so sampled pixels show the fill colour alone.
    /// </summary>
    private static DRAROVEL_LayerVector square( string _name, double _x0, double _x1, DRAROVEL_Color _color )
    {
      var lv = new DRAROVEL_LayerVector { Name = _name } ;
      lv.SetCSByEPSG( 3857 ) ;
      var shp = lv.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XY ) ;
      shp.AddPart() ;
      shp.AddPoint( new DRAROVEL_Point( _x0, 0 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x1, 0 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x1, 100 ) ) ;
      shp.AddPoint( new DRAROVEL_Point( _x0, 100 ) ) ;
      lv.Params.Area.Color = _color ;
      lv.Params.Area.OutlineWidth = 0 ;
      return lv ;
    }

    private static Color rgb( DRAROVEL_ViewerBmp _vwr, int _x, int _y )
    {
      // The colour is rebuilt from R, G and B, so alpha plays no part in the comparisons.
      Color c = ( (Bitmap)_vwr.Bitmap ).GetPixel( _x, _y ) ;
      return Color.FromArgb( c.R, c.G, c.B ) ;
    }

    // An image layer of 4 x 2 pixels (left half red, right half blue) written to PNG through
    // the pixel lock: the file reads back with the same colours and a world file beside it.
    [Fact]
    public void PngIsWrittenFromAPixelLayerAndReadBack()
    {
      // 40 by 20 units over 4 by 2 pixels makes each pixel 10 units square; these numbers feed the
      // world file checked below.
      var ext = new DRAROVEL_Extent( 1000, 2000, 1040, 2020 ) ;
      var cs = DRAROVEL_CSFactory.ByEPSG( 3857 ) ;
      var lp = new DRAROVEL_LayerPixel() ;
      lp.Build( false, cs, ext, 4, 2 ) ;
      // The true flag opens the lock for writing; indexing goes through BitmapPos rather than y *
      // 4 + x, as the lock decides its own row layout.
      var lck = lp.LockPixels( new Rectangle( 0, 0, 4, 2 ), true ) ;
      for ( int y = 0; y < 2; y++ )
        for ( int x = 0; x < 4; x++ )
          lck.Bitmap[ lck.BitmapPos( x, y ) ] = x < 2 ? unchecked( (int)0xFFFF0000 ) : unchecked( (int)0xFF0000FF ) ;
      lp.UnlockPixels( ref lck ) ;

      string path = temp( ".png" ) ;
      try
      {
        var sub = new DRAROVEL_LayerPixelSubFormat( DRAROVEL_PixelFormat.ARGB, false, DRAROVEL_PixelSubFormat.PNG,
                                                    DRAROVEL_CompressionType.PNG, 0 ) ;
        var png = new DRAROVEL_FilePNG( path, ext, 4, 2, sub, 96, cs ) ;
        Assert.Contains( png.Capabilities, c => c.PixelFormat == DRAROVEL_PixelFormat.ARGB ) ;
        // A read lock (false) copies the pixels out into a plain row-major array, index y * 4 + x,
        // which Write takes with its width and height.
        var rd = lp.LockPixels( new Rectangle( 0, 0, 4, 2 ), false ) ;
        var pixels = new int[ 8 ] ;
        for ( int y = 0; y < 2; y++ )
          for ( int x = 0; x < 4; x++ )
            pixels[ y * 4 + x ] = rd.Bitmap[ rd.BitmapPos( x, y ) ] ;
        lp.UnlockPixels( ref rd ) ;
        png.Write( 0, 0, pixels, DRAROVEL_PixelFormat.ARGB, 4, 2 ) ;
        // Write alone leaves no file on disk; Dispose produces it, so it must run before the file
        // is read back.
        Assert.False( File.Exists( path ) ) ;
        png.Dispose() ;

        // Reading through a MemoryStream keeps the Bitmap from holding the file that the finally
        // block deletes.
        using ( var bmp = new Bitmap( new MemoryStream( File.ReadAllBytes( path ) ) ) )
        {
          Assert.Equal( new Size( 4, 2 ), bmp.Size ) ;
          Assert.Equal( Color.Red.ToArgb(), bmp.GetPixel( 0, 1 ).ToArgb() ) ;
          Assert.Equal( Color.Blue.ToArgb(), bmp.GetPixel( 3, 0 ).ToArgb() ) ;
        }
        string[] world = File.ReadAllLines( Path.ChangeExtension( path, ".pgw" ) ) ;
        // Pixel sizes 40 / 4 = 10 and -(20 / 2) = -10 with zero rotation, then the centre of the
        // top-left pixel: 1000 + 5 = 1005 and 2020 - 5 = 2015.
        Assert.Equal( new[] { "10", "0", "0", "-10", "1005", "2015" }, world ) ;
      }
      finally
      {
        // File.Delete does not throw for a missing file, so cleanup also works if the test stopped
        // before writing.
        File.Delete( path ) ;
        File.Delete( Path.ChangeExtension( path, ".pgw" ) ) ;
        File.Delete( Path.ChangeExtension( path, ".prj" ) ) ;
      }
    }

    // A compound layer of two squares (red 0..100, blue 100..200) in a ViewerBmp over
    // -100..300: its extent is the union and both members are drawn in their colours.
    [Fact]
    public void CompoundLayerDrawsItsMembersInAViewerBmp()
    {
      var cmp = new DRAROVEL_LayerCompoundVector { Name = "group" } ;
      cmp.Add( square( "red", 0, 100, DRAROVEL_Color.Red ) ) ;
      cmp.Add( square( "blue", 100, 200, DRAROVEL_Color.Blue ) ) ;
      // The red square ends at 100 and the blue one at 200, so XMax of the union is 200.
      Assert.Equal( 200, cmp.Extent.XMax, 6 ) ;

      var vwr = new DRAROVEL_ViewerBmp( 200, 100, new DRAROVEL_RendererGdiPlus() ) ;
      vwr.Color = DRAROVEL_Color.White ;
      vwr.Add( cmp ) ;
      // Across X, 400 units over 200 pixels put 2 units on each pixel around the centre x = 100:
      // pixel 75 is x = 50 in the red square, pixel 125 is x = 150 in the blue one, and pixel 20
      // is x = -60, outside both.
      vwr.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 255, 0, 0 ), rgb( vwr, 75, 50 ) ) ;
      Assert.Equal( Color.FromArgb( 0, 0, 255 ), rgb( vwr, 125, 50 ) ) ;
      Assert.Equal( Color.FromArgb( 255, 255, 255 ), rgb( vwr, 20, 50 ) ) ;
    }

    // Sublayer names are unique within a compound regardless of case.
    [Fact]
    public void CompoundLayerRefusesADuplicateName()
    {
      var cmp = new DRAROVEL_LayerCompoundVector { Name = "group" } ;
      cmp.Add( square( "Roads", 0, 100, DRAROVEL_Color.Red ) ) ;
      // ROADS clashes with Roads despite the case, so Add throws and the count stays 1; Get finds
      // the member under a third casing.
      Assert.Throws<EGIS_Exception>( () => cmp.Add( square( "ROADS", 0, 100, DRAROVEL_Color.Blue ) ) ) ;
      Assert.Equal( 1, cmp.LayersCount ) ;
      Assert.Same( cmp[ 0 ], cmp.Get( "roads" ) ) ;
    }

    /// <summary>
    /// Point layer with one shape per value, placed at (i, i), and a numeric POP field holding that
    /// value; with no values it has no shapes.
    /// </summary>
    private static DRAROVEL_LayerVector points( params double[] _values )
    {
      var lv = new DRAROVEL_LayerVector { Name = "pts", DefaultShapeType = DRAROVEL_ShapeType.Point } ;
      lv.AddField( "POP", DRAROVEL_FieldType.Number, 10, 0 ) ;
      for ( int i = 0; i < _values.Length; i++ )
      {
        var shp = lv.CreateShape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
        shp.AddPart() ;
        shp.AddPoint( new DRAROVEL_Point( i, i ) ) ;
        shp.SetField( "POP", _values[ i ] ) ;
      }
      return lv ;
    }

    // Equal intervals over 1..10 in two classes: two marker sections, red for 1..5.5 and
    // blue for 5.5..10 (the last class closed), with their queries and legends.
    [Fact]
    public void ClassificationChangesTheVectorLayersParams()
    {
      var lv = points( 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 ) ;
      var cls = (DRAROVEL_ClassificationVector)DRAROVEL_ClassificationFactory.CreateClassifier( lv ) ;
      cls.Field = "POP" ;
      cls.Method = DRAROVEL_ClassificationMethod.EqualInterval ;
      cls.NumClasses = 2 ;
      cls.StartColor = DRAROVEL_Color.Red ;
      cls.EndColor = DRAROVEL_Color.Blue ;
      // Classify fills the list it is given; 1..10 in two equal intervals gives a width of (10 -
      // 1) / 2 = 4.5, so the break sits at 5.5.
      Assert.True( cls.Classify( lv.ParamsList ) ) ;

      Assert.Equal( 2, lv.ParamsList.Count ) ;
      var s0 = (DRAROVEL_ParamsSectionVector)lv.ParamsList[ 0 ] ;
      var s1 = (DRAROVEL_ParamsSectionVector)lv.ParamsList[ 1 ] ;
      Assert.Equal( "POP >= 1 AND POP < 5.5", s0.Query ) ;
      // Only the last class uses <=, so the maximum 10 still falls inside a class.
      Assert.Equal( "POP >= 5.5 AND POP <= 10", s1.Query ) ;
      Assert.Equal( DRAROVEL_Color.Red.ARGB, s0.Marker.Color.ARGB ) ;
      Assert.Equal( DRAROVEL_Color.Blue.ARGB, s1.Marker.Color.ARGB ) ;
      Assert.Equal( "1 - 5.5", s0.Legend ) ;
    }

    // Two squares (POP 1 and 10) classified into two equal intervals, red to blue: the viewer
    // draws each with the section whose query it meets.
    [Fact]
    public void ClassifiedLayerIsDrawnClassByClass()
    {
      // Two 100-unit squares side by side, the left with POP 1 and the right with POP 10, so each
      // lands in a different class.
      var lv = new DRAROVEL_LayerVector { Name = "sq", DefaultShapeType = DRAROVEL_ShapeType.Polygon } ;
      lv.SetCSByEPSG( 3857 ) ;
      lv.AddField( "POP", DRAROVEL_FieldType.Number, 10, 0 ) ;
      foreach ( var x in new[] { 0.0, 100.0 } )
      {
        var shp = lv.CreateShape( DRAROVEL_ShapeType.Polygon, DRAROVEL_DimensionType.XY ) ;
        shp.AddPart() ;
        shp.AddPoint( new DRAROVEL_Point( x, 0 ) ) ;
        shp.AddPoint( new DRAROVEL_Point( x + 100, 0 ) ) ;
        shp.AddPoint( new DRAROVEL_Point( x + 100, 100 ) ) ;
        shp.AddPoint( new DRAROVEL_Point( x, 100 ) ) ;
        shp.SetField( "POP", x == 0 ? 1.0 : 10.0 ) ;
      }
      // Outline width is set to 0 on the layer's params before Classify, so the sampled pixels
      // show only the class fill.
      lv.Params.Area.OutlineWidth = 0 ;
      var cls = new DRAROVEL_ClassificationVector( lv ) { Field = "POP", Method = DRAROVEL_ClassificationMethod.EqualInterval,
                                                          NumClasses = 2, StartColor = DRAROVEL_Color.Red, EndColor = DRAROVEL_Color.Blue } ;
      Assert.True( cls.Classify( lv.ParamsList ) ) ;

      var vwr = new DRAROVEL_ViewerBmp( 200, 100, new DRAROVEL_RendererGdiPlus() ) ;
      vwr.Color = DRAROVEL_Color.White ;
      vwr.Add( lv ) ;
      vwr.VisibleExtent = new DRAROVEL_Extent( -100, 0, 300, 100 ) ;
      // Same viewer geometry as the compound test: pixel 75 maps to x = 50 in the POP 1 square,
      // expected red, and pixel 125 maps to x = 150 in the POP 10 square, expected blue.
      vwr.Draw() ;
      Assert.Equal( Color.FromArgb( 255, 0, 0 ), rgb( vwr, 75, 50 ) ) ;
      Assert.Equal( Color.FromArgb( 0, 0, 255 ), rgb( vwr, 125, 50 ) ) ;
    }

    // Quantiles split by counts (the lower half below 6, where equal intervals would cut at
    // 50.5); unique values give one class per value after the "other" section.
    [Fact]
    public void QuantileAndUniqueClassesFollowTheData()
    {
      // Ten values split into two classes by count: five below, and five at or above the sixth
      // value, 6.
      var lv = points( 1, 2, 3, 4, 5, 6, 7, 8, 50, 100 ) ;
      var cls = new DRAROVEL_ClassificationVector( lv ) { Field = "POP", Method = DRAROVEL_ClassificationMethod.Quantile, NumClasses = 2 } ;
      Assert.True( cls.Classify( lv.ParamsList ) ) ;
      Assert.Equal( "POP >= 1 AND POP < 6", ( (DRAROVEL_ParamsSectionVector)lv.ParamsList[ 0 ] ).Query ) ;

      cls.Method = DRAROVEL_ClassificationMethod.Unique ;
      Assert.True( cls.Classify( lv.ParamsList ) ) ;
      // Ten distinct values give ten classes, plus the leading section with an empty query: 11 in
      // all.
      Assert.Equal( 11, lv.ParamsList.Count ) ;
      Assert.Equal( "", ( (DRAROVEL_ParamsSectionVector)lv.ParamsList[ 0 ] ).Query ) ;
      // Index 9 holds the ninth distinct value in ascending order: 1..8, then 50.
      Assert.Equal( "POP = 50", ( (DRAROVEL_ParamsSectionVector)lv.ParamsList[ 9 ] ).Query ) ;

      // A layer with no shapes has nothing to classify, so Classify reports false.
      var none = new DRAROVEL_ClassificationVector( points() ) { Field = "POP" } ;
      Assert.False( none.Classify( new DRAROVEL_LayerVector().ParamsList ) ) ;
    }

    // Unique classes of a text field: a value with an apostrophe gets a query with the quote
    // doubled, which its shape meets.
    [Fact]
    public void UniqueClassOfATextWithAnApostropheMatchesItsShape()
    {
      var lv = new DRAROVEL_LayerVector { Name = "streets", DefaultShapeType = DRAROVEL_ShapeType.Point } ;
      lv.AddField( "NAME", DRAROVEL_FieldType.String, 20, 0 ) ;
      var shp = lv.CreateShape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
      shp.AddPart() ;
      shp.AddPoint( new DRAROVEL_Point( 0, 0 ) ) ;
      shp.SetField( "NAME", "O'Neil" ) ;

      // Index 0 is the section with the empty query, so the class for the single value sits at
      // index 1.
      var cls = new DRAROVEL_ClassificationVector( lv ) { Field = "NAME", Method = DRAROVEL_ClassificationMethod.Unique } ;
      Assert.True( cls.Classify( lv.ParamsList ) ) ;
      string query = ( (DRAROVEL_ParamsSectionVector)lv.ParamsList[ 1 ] ).Query ;
      Assert.Equal( "NAME = 'O''Neil'", query ) ;
      // The query is matched against the shape itself, showing that the doubled quote reads back
      // as O'Neil.
      Assert.True( LorlaRel.NDK.__Global.GisShapeMeetsQuery( query, lv.Items[ 0 ] ) ) ;
    }

    // A point drawn with an SVG symbol (a red square filling its view box), 20 pixels wide,
    // at the middle of the viewer: red there, the background further off.
    [Fact]
    public void SvgSymbolIsDrawnAsAMarker()
    {
      string path = temp( ".svg" ) ;
      // The rectangle covers the whole 10 by 10 view box, so every pixel inside the drawn symbol
      // is red.
      File.WriteAllText( path, "<svg xmlns=\"http://www.w3.org/2000/svg\" viewBox=\"0 0 10 10\">" +
                               "<rect x=\"0\" y=\"0\" width=\"10\" height=\"10\" fill=\"#FF0000\"/></svg>" ) ;
      try
      {
        // Prepare chooses the symbol class from the file; the assert pins it to the SVG one.
        var sym = new DRAROVEL_SymbolList().Prepare( path ) ;
        Assert.IsType<DRAROVEL_SymbolSVG>( sym ) ;

        var lv = new DRAROVEL_LayerVector { Name = "p" } ;
        lv.SetCSByEPSG( 3857 ) ;
        // Points at (0, 0) and (400, 100); the second lies well to the right of the view set
        // below.
        foreach ( var xy in new[] { 0.0, 400.0 } )
        {
          var shp = lv.CreateShape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
          shp.AddPart() ;
          shp.AddPoint( new DRAROVEL_Point( xy, xy / 4 ) ) ;
        }
        lv.Params.Marker.Symbol = sym ;
        lv.Params.Marker.Size = -20 ;

        var vwr = new DRAROVEL_ViewerBmp( 200, 100, new DRAROVEL_RendererGdiPlus() ) ;
        vwr.Color = DRAROVEL_Color.White ;
        vwr.Add( lv ) ;
        // The view is centred on the origin, so the first point lands at the centre pixel (100,
        // 50); a symbol 20 pixels wide reaches about 10 pixels each way, which puts (106, 44)
        // inside it and (115, 50) outside.
        vwr.VisibleExtent = new DRAROVEL_Extent( -200, -50, 200, 50 ) ;
        vwr.Draw() ;
        Assert.Equal( Color.FromArgb( 255, 0, 0 ), rgb( vwr, 100, 50 ) ) ;
        Assert.Equal( Color.FromArgb( 255, 0, 0 ), rgb( vwr, 106, 44 ) ) ;
        Assert.Equal( Color.FromArgb( 255, 255, 255 ), rgb( vwr, 115, 50 ) ) ;
      }
      finally
      {
        File.Delete( path ) ;
      }
    }

    // A one-pixel GeoTIFF whose projected system is user-defined (key 32767): Transverse
    // Mercator (ProjCoordTrans 1) with central meridian 15, scale 0.9996, false easting 500000
    // on WGS 84, named by its citation.
    [Fact]
    public void GeoTiffUserDefinedProjectionBecomesAProjectedSystem()
    {
      string path = temp( ".tif" ) ;
      var data = new MemoryStream() ;
      var w = new BinaryWriter( data ) ;
      // Byte offsets of the data after the directory: the 8-byte header, 2-byte entry count, 14
      // entries of 12 bytes and 4-byte next-directory offset put the five doubles at 182, the tie
      // points at 222, the scales at 270, the 48 key shorts at 294, the 10-byte citation at 390
      // and the single pixel at 400.
      const uint dbl = 8 + 2 + 14 * 12 + 4, tie = dbl + 5 * 8, scl = tie + 6 * 8, keys = scl + 3 * 8,
                 asc = keys + 12 * 4 * 2, pix = asc + 10 ;
      var entries = new ( ushort tag, ushort type, uint count, uint value )[] {
        ( 256, 3, 1, 1 ), ( 257, 3, 1, 1 ), ( 258, 3, 1, 8 ), ( 259, 3, 1, 1 ), ( 262, 3, 1, 1 ),
        ( 273, 4, 1, pix ), ( 277, 3, 1, 1 ), ( 278, 3, 1, 1 ), ( 279, 4, 1, 1 ),
        ( 33550, 12, 3, scl ), ( 33922, 12, 6, tie ), ( 34735, 3, 48, keys ), ( 34736, 12, 5, dbl ), ( 34737, 2, 10, asc ) } ;
      w.Write( (byte)'I' ) ; w.Write( (byte)'I' ) ; w.Write( (ushort)42 ) ; w.Write( 8u ) ;
      w.Write( (ushort)entries.Length ) ;
      foreach ( var e in entries )
      {
        w.Write( e.tag ) ; w.Write( e.type ) ; w.Write( e.count ) ;
        // A lone short fills the first two bytes of the 4-byte value field and is padded with a
        // zero short; every other entry writes its uint value or offset.
        if ( e.type == 3 && e.count == 1 ) { w.Write( (ushort)e.value ) ; w.Write( (ushort)0 ) ; }
        else w.Write( e.value ) ;
      }
      // A zero next-directory offset ends the chain after one directory.
      w.Write( 0u ) ;
      // Parameter doubles at indexes 0 to 4, in the order the keys below point into them.
      foreach ( double d in new double[] { 15, 0, 0.9996, 500000, 0 } ) w.Write( d ) ;
      foreach ( double d in new double[] { 0, 0, 0, 500000, 5500000, 0 } ) w.Write( d ) ;
      foreach ( double d in new double[] { 10, 10, 0 } ) w.Write( d ) ;
      // The header 1, 1, 0, 11 announces the 11 keys that follow; keys located in 34736 take their
      // value from the doubles above by the index in their last short, and the others carry it
      // inline.
      foreach ( ushort k in new ushort[] { 1, 1, 0, 11,  1024, 0, 1, 1,  2048, 0, 1, 4326,  3072, 0, 1, 32767,
                                           3073, 34737, 9, 0,  3075, 0, 1, 1,  3076, 0, 1, 9001,
                                           3080, 34736, 1, 0,  3081, 34736, 1, 1,  3092, 34736, 1, 2,
                                           3082, 34736, 1, 3,  3083, 34736, 1, 4 } ) w.Write( k ) ;
      // Nine citation characters plus a terminating zero match the count of 10 in the ASCII entry;
      // the byte 7 that follows is the one-pixel image.
      w.Write( System.Text.Encoding.ASCII.GetBytes( "My TM 15|" ) ) ; w.Write( (byte)0 ) ;
      w.Write( (byte)7 ) ;
      w.Flush() ;
      File.WriteAllBytes( path, data.ToArray() ) ;
      try
      {
        var lt = new DRAROVEL_LayerTIFF { Path = path, Name = "tm" } ;
        lt.Open() ;
        var cs = Assert.IsType<DRAROVEL_CSProjectedCoordinateSystem>( lt.CS ) ;
        Assert.Equal( 9807, cs.Projection.EPSG ) ;
        // The central meridian comes back in radians: 15 degrees times pi over 180.
        Assert.Equal( 15 * Math.PI / 180, cs.Projection.CentralMeridian, 9 ) ;
        Assert.Equal( 0.9996, cs.Projection.ScaleFactor, 9 ) ;
        Assert.Equal( 500000, cs.Projection.FalseEasting, 6 ) ;
        Assert.Equal( 4326, cs.Geocs.EPSG ) ;
      }
      finally
      {
        File.Delete( path ) ;
      }
    }

    // The MrSID layer opens nothing without its decoder library and licence key: opening a
    // .sid file throws and leaves the layer closed.
    [Fact]
    public void MrSidRefusesWithoutItsLibraryAndKey()
    {
      string path = temp( ".sid" ) ;
      File.WriteAllBytes( path, new byte[] { (byte)'m', (byte)'s', (byte)'i', (byte)'d', 0, 0, 0, 0 } ) ;
      try
      {
        var ls = new DRAROVEL_LayerMrSID { Path = path, Name = "sid" } ;
        var ex = Assert.Throws<EGIS_Exception>( () => ls.Open() ) ;
        // The message and the full exception text are searched together, so the library name may
        // appear in either.
        Assert.Contains( "ttkMrSID95", ex.Message + ex.ToString() ) ;
        Assert.False( ls.IsOpened ) ;
      }
      finally
      {
        File.Delete( path ) ;
      }
    }

    // A 5 x 5 DEM of 10 m cells rising 1 m per cell eastwards: the slope map (CPU path, no
    // OpenCL here) gives atan(0.1) = 5.71 degrees inside.
    [Fact]
    public void SlopeMapOfATiltedPlane()
    {
      // 50 units over 5 cells gives 10 units a cell; each cell holds its column index, so height
      // rises 1 per 10 units eastwards, a gradient of 0.1.
      var ext = new DRAROVEL_Extent( 0, 0, 50, 50 ) ;
      var cs = new DRAROVEL_CSUnknownCoordinateSystem() ;
      var dem = new DRAROVEL_LayerPixel() ;
      dem.Build( true, cs, ext, 5, 5 ) ;
      var lck = dem.LockPixels( new Rectangle( 0, 0, 5, 5 ), true ) ;
      for ( int y = 0; y < 5; y++ )
        for ( int x = 0; x < 5; x++ )
          lck.Grid[ y ][ x ] = x ;
      dem.UnlockPixels( ref lck ) ;
      var slope = new DRAROVEL_LayerPixel() ;
      slope.Build( true, cs, ext, 5, 5 ) ;

      new DRAROVEL_SlopeMap().Generate( dem, ext, slope, false ) ;

      var rd = slope.LockPixels( new Rectangle( 0, 0, 5, 5 ), false ) ;
      // The centre cell (2, 2) has neighbours on every side, so the edges do not affect its value.
      float mid = rd.Grid[ 2 ][ 2 ] ;
      slope.UnlockPixels( ref rd ) ;
      // atan(0.1) is about 5.71 degrees, checked to two decimals.
      Assert.Equal( Math.Atan( 0.1 ) * 180 / Math.PI, mid, 2 ) ;
    }
  }
}
