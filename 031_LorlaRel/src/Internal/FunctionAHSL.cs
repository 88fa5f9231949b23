using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Encodes AHSL color numbers into single floating point number.
  /// </summary>
  internal class FunctionAHSL : FormulaFunction
  {
    public FunctionAHSL()
      : base()
    {
      FSymbol = "AHSL";
    }

    /// <summary>
    ///   Encodes AHSL color numbers into single floating point number.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: l, s, h, a.
      float l = stack.PopOrNaN();
      float s = stack.PopOrNaN();
      float h = stack.PopOrNaN();
      float a = stack.PopOrNaN();

      if( IsNan( l ) || IsNan( s ) || IsNan( h ) || IsNan( a ) )
        return Single.NaN;

      // Components are passed through without rounding; the packed colour is returned as an int
      // converted to a number.
      return (float)( 1.0 *
                    (int)DRAROVEL_Color.FromAHSL( a, h, s, l ).ToARGB() );
    }

  } //==== End Class
}
