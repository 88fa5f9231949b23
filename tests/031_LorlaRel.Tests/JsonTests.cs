/*
 * Checks the JSON parser from text to values: dotted paths reach nested members through typed
 * getters, numbers keep an integer or float type, escapes decode, an object's pairs are walked
 * with the find iterator, Clone builds new nested objects, and malformed text throws.
 */
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class JsonTests
  {
    [Fact]
    public void ParsedJsonIsReadByPathAndWalkedPairByPair()
    {
      var json = DRAROVEL_JSONObject.ParseJSON(
        "{ \"type\": \"Feature\", \"geometry\": { \"coordinates\": [ 17.5, -3, 2.5e1 ] }, " +
        "\"properties\": { \"name\": \"a \\\"b\\\"\\u0041\", \"n\": 7, \"ok\": true, \"x\": null } }" );

      Assert.Equal( "Feature", json.GetValue<string>( "type" ) );
      Assert.Equal( "a \"b\"A", json.GetValue<string>( "properties.name" ) );
      Assert.Equal( 7, json.GetValue<int>( "properties.n" ) );
      // The key exists, but its null value makes TryGetValue fail for a string.
      Assert.False( json.TryGetValue<string>( "properties.x", out _ ) );
      Assert.Null( json.FindObject( "missing" ) );

      var coords = json["geometry.coordinates"];
      Assert.True( coords.IsArray() );
      Assert.Equal( DRAROVEL_JSONType.Int, coords[1].DataType );
      Assert.Equal( 25.0, coords[2].AsDouble() );

      var keys = new System.Collections.Generic.List<string>();
      var iter = new DRAROVEL_JSONIter();
      // The do-while adds the current key before advancing; FindClose runs even when no pair was
      // found.
      if ( __Global.JSONObjectFindFirst( json["properties"], ref iter ) )
        do keys.Add( iter.key ); while ( __Global.JSONObjectFindNext( ref iter ) );
      __Global.JSONObjectFindClose( ref iter );
      // The four keys are name, n, ok and x, so the null member is walked too.
      Assert.Equal( 4, keys.Count );
      Assert.Contains( "ok", keys );
    }

    [Fact]
    public void CloneOfAnObjectCopiesItsMembers()
    {
      var json = DRAROVEL_JSONObject.ParseJSON( "{ \"a\": 1, \"b\": { \"c\": \"x\" }, \"d\": [ 2, 3 ] }" );

      var copy = json.Clone();

      Assert.Equal( 3, copy.AsObject.Count );
      Assert.Equal( 1, copy.GetValue<int>( "a" ) );
      Assert.Equal( "x", copy.GetValue<string>( "b.c" ) );
      Assert.Equal( 3, copy["d"][1].AsInteger() );
      // The nested object is a new instance, not a shared reference.
      Assert.NotSame( json["b"], copy["b"] );
    }

    /// <summary>
    /// An unclosed brace, text after a complete value, and an unquoted key.
    /// </summary>
    [Theory]
    [InlineData( "{ \"a\": 1" )]
    [InlineData( "[1, 2] x" )]
    [InlineData( "{ a: 1 }" )]
    public void MalformedJsonIsRejected( string _text )
    {
      Assert.Throws<EGIS_Exception>( () => DRAROVEL_JSONObject.ParseJSON( _text ) );
    }
  }
}
