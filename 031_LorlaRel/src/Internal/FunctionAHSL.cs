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
    public override float Execute( JnV stack )
    {
      // Values are read in reverse order: l, s, h, a.
      float l = stack.q4e();
      float s = stack.q4e();
      float h = stack.q4e();
      float a = stack.q4e();

      if( IsNan( l ) || IsNan( s ) || IsNan( h ) || IsNan( a ) )
        return Single.NaN;

      // Components are passed through without rounding; the packed colour is returned as an int
      // converted to a number.
      return (float)( 1.0 *
                    (int)DRAROVEL_Color.FromAHSL( a, h, s, l ).ToARGB() );
    }

  } //==== End Class
}
