/*
 * Checks two TStringList behaviours: assigning DelimitedText replaces the existing items and
 * round-trips items holding spaces, quotes and commas, and a sorted list set to dupIgnore skips
 * duplicates in both AddObject and AddStrings.
 */
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class TStringListMendTests
  {
    [Fact]
    public void DelimitedTextReplacesTheItemsAndRoundTripsQuotedOnes()
    {
      var src = new TStringList();
      foreach ( var s in new[] { "a b", "c\"d", "e,f", "g" } )
        src.Add( s );

      var dst = new TStringList();
      dst.Add( "old" );
      dst.DelimitedText = src.DelimitedText;

      Assert.Equal( new[] { "a b", "c\"d", "e,f", "g" }, Items( dst ) );
    }

    [Fact]
    public void SortedListIgnoresDuplicatesInAddObjectAndAddStrings()
    {
      var list = new TStringList { Sorted = true, Duplicates = TDuplicates.dupIgnore };
      object first = new object();
      list.AddObject( "a", new object() );
      list.AddObject( "b", first );

      // The duplicate returns the index of the existing "b" and leaves its first object in place.
      Assert.Equal( 1, list.AddObject( "b", new object() ) );
      Assert.Same( first, list.get_Objects( 1 ) );

      var src = new TStringList();
      foreach ( var s in new[] { "e", "d", "c", "c" } )
        src.Add( s );
      // The source is unsorted and repeats "c"; the result comes out sorted with a single "c".
      list.AddStrings( src );

      Assert.Equal( new[] { "a", "b", "c", "d", "e" }, Items( list ) );
    }

    private static string[] Items( TStrings list )
    {
      var res = new string[list.Count];
      for ( int i = 0; i < list.Count; i++ )
        res[i] = list[i];
      return res;
    }
  }
}
