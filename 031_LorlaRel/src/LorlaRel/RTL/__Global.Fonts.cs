/*
 * Converts font styles between the library's flag enum and System.Drawing.FontStyle, in both
 * directions. Each of the four flags bold, italic, underline and strike-out is tested on one side
 * and set on the other, so any other bit of the input is dropped.
 */
using System.Drawing;
using LorlaRel.NDK;

namespace LorlaRel.RTL
{
  public static partial class __Global
  {
    /// <summary>The System.Drawing font style of _style.</summary>
    public static FontStyle WinFormsFontStyle( DRAROVEL_FontStyle _style )
    {
      // Regular is zero, so the result is regular when none of the four library flags is set.
      FontStyle r = FontStyle.Regular ;
      if ( ( _style & DRAROVEL_FontStyle.Bold ) != 0 ) r |= FontStyle.Bold ;
      if ( ( _style & DRAROVEL_FontStyle.Italic ) != 0 ) r |= FontStyle.Italic ;
      if ( ( _style & DRAROVEL_FontStyle.Underline ) != 0 ) r |= FontStyle.Underline ;
      if ( ( _style & DRAROVEL_FontStyle.StrikeOut ) != 0 ) r |= FontStyle.Strikeout ;
      return r ;
    }

    /// <summary>The library font style of System.Drawing style _style.</summary>
    public static DRAROVEL_FontStyle GISFontStyle( FontStyle _style )
    {
      // The result starts from None and gains one flag for each matching FontStyle bit.
      DRAROVEL_FontStyle r = DRAROVEL_FontStyle.None ;
      if ( ( _style & FontStyle.Bold ) != 0 ) r |= DRAROVEL_FontStyle.Bold ;
      if ( ( _style & FontStyle.Italic ) != 0 ) r |= DRAROVEL_FontStyle.Italic ;
      if ( ( _style & FontStyle.Underline ) != 0 ) r |= DRAROVEL_FontStyle.Underline ;
      if ( ( _style & FontStyle.Strikeout ) != 0 ) r |= DRAROVEL_FontStyle.StrikeOut ;
      return r ;
    }
  }
}
