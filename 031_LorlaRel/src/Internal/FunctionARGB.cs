using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Encodes ARGB color numbers into single floating point number.
  /// </summary>
  internal class FunctionARGB : FormulaFunction
  {
    public FunctionARGB()
      : base()
    {
      FSymbol = "ARGB";
    }

    /// <summary>
    ///   Encodes ARGB color numbers into single floating point number.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: a, b, g, r; a missing component makes the whole colour
      // missing.
      float a = stack.PopOrNaN();
      float b = stack.PopOrNaN();
      float g = stack.PopOrNaN();
      float r = stack.PopOrNaN();
      if( IsNan( r ) || IsNan( g ) || IsNan( b ) || IsNan( a ) )
        return Single.NaN;

      // Each component is rounded to the nearest integer and is expected to lie in 0..255 to fit a
      // byte.
      byte br = (byte)( RoundS( r ) );
      byte bg = (byte)( RoundS( g ) );
      byte bb = (byte)( RoundS( b ) );
      byte ba = (byte)( RoundS( a ) );

      // The packed colour, cast to int, is returned as a number.
      return (float)( 1.0 *
          (int)DRAROVEL_Color.FromARGB( ba, br, bg, bb ).ToARGB() );
    }

  } //==== End Class
}
