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
    public override float Execute( JnV stack )
    {
      // Values are read in reverse order: l, s, h.
      float l = stack.q4e();
      float s = stack.q4e();
      float h = stack.q4e();
      if( IsNan( l ) || IsNan( s ) || IsNan( h ) )
        return Single.NaN;

      // Components go to FromHSL without rounding; the packed colour is returned as a number.
      return (float)( 1.0 *
         (int)DRAROVEL_Color.FromHSL( h, s, l ).ToARGB() );
    }

  } //==== End Class
}
