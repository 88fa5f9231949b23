/*
 * Tests the built-in list of EPSG areas of use: lookups by code and by name across the slices the
 * list is built from, and Fix, which adds an entry for an unknown code and is undone by Init.
 */
using LorlaRel.NDK;
using Xunit;

namespace LorlaRel.Tests
{
  public class AreaListTests
  {
    [Fact]
    public void AreaOfUseIsFoundByEpsgAcrossAllSlices()
    {
      var list = new DRAROVEL_CSAreaList();

      Assert.Equal( new DRAROVEL_Extent( 60.5, 29.4, 74.92, 38.48 ), list.ByEPSG( 1024 ).Extent );    // first slice
      Assert.Equal( "Sweden - onshore", list.ByEPSG( 3313 ).WKT );                                     // middle slice
      Assert.Equal( new DRAROVEL_Extent( 174, 0, 180, 84 ), list.ByEPSG( 1991 ).Extent );              // last slice
      Assert.True( list.ByEPSG( 1366 ).Deprecated );
      // Codes from the resource entries are found by the same ByEPSG call as the built-in ones.
      Assert.Equal( new DRAROVEL_Extent( -180, -90, 190, 90 ), list.ByEPSG( 907024 ).Extent );         // resource entries
      Assert.Null( list.ByEPSG( 1 ) );
      // ByWKT with a lower-case name returns the very same entry object as the code lookup.
      Assert.Same( list.ByEPSG( 1028 ), list.ByWKT( "andorra" ) );
    }

    [Fact]
    public void FixAddsAMissingCodeOnceAndKeepsAKnownOne()
    {
      var list = new DRAROVEL_CSAreaList();
      int count = list.Count();

      var added = list.Fix( 999999, "Nowhere" );
      // A second Fix for the same code returns the first entry and keeps its text.
      Assert.Same( added, list.Fix( 999999, "Other" ) );
      Assert.Equal( "Nowhere", list.ByEPSG( 999999 ).WKT );
      Assert.Equal( "Albania", list.Fix( 1025, "x" ).WKT );
      Assert.Equal( count + 1, list.Count() );

      // Init reloads the list and drops the entries that Fix added.
      list.Init();
      Assert.Equal( count, list.Count() );
    }
  }
}
