using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Encodes HSL color numbers into single floating point number.
  /// </summary>
  internal class FunctionHSL : FormulaFunction
  {
    public FunctionHSL()
      : base()
    {
      FSymbol = "HSL";
    }

    /// <summary>
    ///   Encodes HSL color numbers into single floating point number.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: l, s, h.
      float l = stack.PopOrNaN();
      float s = stack.PopOrNaN();
      float h = stack.PopOrNaN();
      if( IsNan( l ) || IsNan( s ) || IsNan( h ) )
        return Single.NaN;

      // Components go to FromHSL without rounding; the packed colour is returned as a number.
      return (float)( 1.0 *
         (int)DRAROVEL_Color.FromHSL( h, s, l ).ToARGB() );
    }

  } //==== End Class
}
