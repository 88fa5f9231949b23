using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Encodes RGB color numbers into single floating point number.
  /// </summary>
  internal class FunctionRGB : FormulaFunction
  {
    public FunctionRGB()
      : base()
    {
      FSymbol = "RGB";
    }

    /// <summary>
    ///   Encodes RGB color numbers into single floating point number.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: b, g, r.
      float b = stack.PopOrNaN();
      float g = stack.PopOrNaN();
      float r = stack.PopOrNaN();
      if( IsNan( r ) || IsNan( g ) || IsNan( b ) )
        return Single.NaN;

      // Components are rounded to the nearest integer and are expected to lie in 0..255.
      byte br = (byte)( RoundS( r ) );
      byte bg = (byte)( RoundS( g ) );
      byte bb = (byte)( RoundS( b ) );

      // The packed colour is returned as an int converted to a number.
      return (float)( 1.0 *
          (int)DRAROVEL_Color.FromRGB( br, bg, bb ).ToARGB() );
    }

  } //==== End Class
}
