/*
 * Checks that a GeoJSON feature whose property is null reads back as DBNull, and that the value
 * survives repeated saves and reopens of the same file. The test writes a two-feature collection
 * into a fresh temp folder. It opens, edits and saves that file twice, then reopens it a third
 * time to check the last edit and the null.
 */
using System.IO;
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class GeoJsonNullValueTests
  {
    // A property null is an empty value: the layer saves it (as null) and reads its own file again.
    [Fact]
    public void NullPropertyIsReadSavedAndReadAgain()
    {
      string dir = Path.Combine( Path.GetTempPath(), "lorlarel_geojson_null_" + System.Guid.NewGuid().ToString( "N" ) );
      Directory.CreateDirectory( dir );
      try {
        string path = Path.Combine( dir, "wells.geojson" );
        File.WriteAllText( path,
          "{\"type\":\"FeatureCollection\",\"features\":[" +
          "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[1,2]},\"properties\":{\"name\":\"a\",\"depth\":3}}," +
          "{\"type\":\"Feature\",\"geometry\":{\"type\":\"Point\",\"coordinates\":[3,4]},\"properties\":{\"name\":\"b\",\"depth\":null}}]}" );

        // Two passes, so the second one opens the file written by the first SaveData rather than
        // the hand-written text; after the loop, the name holds b1 from pass i = 1.
        for ( int i = 0; i < 2; i++ ) {
          var lv = new DRAROVEL_LayerJSON { Path = path };
          lv.Open();
          Assert.Equal( 2, lv.Items.Count );
          Assert.Equal( 3, System.Convert.ToInt32( lv.Items[0].GetField( "depth" ) ) );
          Assert.Equal( System.DBNull.Value, lv.Items[1].GetField( "depth" ) );
          lv.Items[1].SetField( "name", "b" + i );
          lv.SaveData();
        }

        var back = new DRAROVEL_LayerJSON { Path = path };
        back.Open();
        Assert.Equal( "b1", back.Items[1].GetField( "name" ) );
        Assert.Equal( System.DBNull.Value, back.Items[1].GetField( "depth" ) );
      } finally {
        Directory.Delete( dir, true );
      }
    }
  }
}
