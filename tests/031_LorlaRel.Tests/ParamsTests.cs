/*
 * Checks the parameter plumbing: a small subclass persists one integer through its config read and
 * write hooks, sections hold such params, and a list of sections adds, copies, resets and clears
 * them.
 */
using LorlaRel.NDK;
using LorlaRel.RTL;
using Xunit;

namespace LorlaRel.Tests
{
  public class ParamsTests
  {
    /// <summary>
    /// Minimal concrete params: one integer stored under the key Width, read back as 1 when the key
    /// is absent.
    /// </summary>
    class WidthParams : DRAROVEL_ParamsSpecific
    {
      public int Width = 1;
      public override void LoadFromConfig( DRAROVEL_ConfigAbstract _cfg ) { Width = int.Parse( _cfg.ReadString( "Width", "1" ) ); }
      public override void SaveToConfig( DRAROVEL_ConfigAbstract _cfg ) { _cfg.WriteString( "Width", Width.ToString() ); }
    }

    [Fact]
    public void ParamsRoundTripThroughStringsAndTouchReachesTheSection()
    {
      var section = new DRAROVEL_ParamsSection();
      var saved = new WidthParams { Width = 5, Parent = section };
      section.FList.Add( saved );

      var lines = new TStringList();
      saved.SaveToStrings( lines );
      Assert.Equal( "Width=5", lines[0] );

      var loaded = new WidthParams { Parent = section };
      // Both copies have the same Parent section, so GetRoot on the loaded one can find the saved
      // one.
      loaded.LoadFromStrings( lines );
      Assert.Equal( 5, loaded.Width );
      Assert.Equal( "Width=5", lines[0] );          // the header used for loading is taken out again

      Assert.Same( saved, loaded.GetRoot() );
      // Touch on the loaded copy raises the serial of its parent section from 0 to 1.
      loaded.Touch();
      Assert.Equal( 1, section.Serial );
    }

    [Fact]
    public void ListAddsSectionsOfTheDefaultTypeAndClearKeepsTheDefault()
    {
      var list = new DRAROVEL_ParamsList();
      var first = new DRAROVEL_ParamsSection();
      list.SetUp( first );
      list.Add();
      // Changing Visible counts as a change, so the second section's serial goes to 1.
      list[1].Visible = false;
      Assert.Equal( 1, list[1].Serial );

      var copy = new DRAROVEL_ParamsList();
      copy.Assign( list );
      Assert.Equal( 2, copy.Count );
      Assert.False( copy[1].Visible );

      list.ResetSerial();
      Assert.Equal( 0, list[1].Serial );
      // Clear drops the added section but keeps the one given to SetUp at index 0.
      list.Clear();
      Assert.Equal( 1, list.Count );
      Assert.Same( first, list[0] );
    }
  }
}
