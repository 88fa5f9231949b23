/*
 * Tests two helpers that move shapes into another layer. The direct-write test calls Build,
 * imports the field structure, adds each shape and calls Close, then reopens the written file to
 * check it. The merge test imports batches into a buffer and commits after each batch, checking
 * when the shapes reach the target.
 */
using System.IO;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class LayerVectorWriteTests
  {
    /// <summary>
    /// Builds an in-memory point layer with one string field; point i sits at (i, 2i) and is named
    /// "p" + i, so Source(2) yields p0 at (0,0) and p1 at (1,2).
    /// </summary>
    private static DRAROVEL_LayerVector Source( int _count )
    {
      var src = new DRAROVEL_LayerVector() ;
      src.AddField( "name", DRAROVEL_FieldType.String, 20, 0 ) ;
      for ( int i = 0; i < _count; i++ )
      {
        var shp = src.CreateShape( DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
        shp.AddPart() ;
        shp.AddPoint( new DRAROVEL_Point( i, 2 * i ) ) ;
        shp.SetField( "name", "p" + i ) ;
      }
      return src ;
    }

    [Fact]
    public void DirectWriteBuildsAGeoJsonFile()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_dw_" + System.Guid.NewGuid().ToString( "N" ) ) ;
      Directory.CreateDirectory( dir ) ;
      try {
        string path = Path.Combine( dir, "out.geojson" ) ;
        var src = Source( 2 ) ;
        var dst = new DRAROVEL_LayerJSON() ;
        var helper = new DRAROVEL_LayerVectorDirectWriteHelper( dst ) ;
        helper.Build( path, __Global.GisWholeWorld(), DRAROVEL_ShapeType.Point, DRAROVEL_DimensionType.XY ) ;
        dst.ImportStructure( src ) ;
        foreach ( DRAROVEL_Shape shp in src.Items ) helper.AddShape( shp ) ;
        helper.Close() ;

        var back = new DRAROVEL_LayerJSON { Path = path } ;
        back.Open() ;
        Assert.Equal( 2, back.Items.Count ) ;
        // Point 1 was created at (1, 2), so its Y reads back as 2.
        Assert.Equal( 2.0, back.Items[ 1 ].GetPoint3D( 0, 0 ).Y ) ;
        Assert.Equal( "p1", back.Items[ 1 ].GetField( "name" ) ) ;
      } finally {
        Directory.Delete( dir, true ) ;
      }
    }

    // Shapes stay in the buffer until the threshold is reached; a flush merges them and empties it.
    [Fact]
    public void MergeHelperFlushesAtItsThreshold()
    {
      var target = new DRAROVEL_LayerVector() ;
      var buffer = new DRAROVEL_LayerVectorMergeHelper( target, 3 ) ;
      buffer.ImportStructure( Source( 0 ) ) ;
      // Two shapes are below the threshold of 3, so this Commit leaves the target empty; the next
      // single shape brings the count to 3.
      buffer.ImportLayer( Source( 2 ), __Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, "", false ) ;
      buffer.Commit() ;
      Assert.Empty( target.Items ) ;

      buffer.ImportLayer( Source( 1 ), __Global.GisWholeWorld(), DRAROVEL_ShapeType.Unknown, "", false ) ;
      buffer.Commit() ;
      Assert.Equal( 3, target.Items.Count ) ;
      // Shapes keep their import order, so index 1 is p1 from the first batch.
      Assert.Equal( "p1", target.Items[ 1 ].GetField( "name" ) ) ;
      Assert.Empty( buffer.Items ) ;
    }
  }
}
