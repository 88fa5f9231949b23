using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Integer rounded part of X.
  /// </summary>
  internal class FunctionRound : FormulaFunction
  {
    public FunctionRound()
      : base()
    {
      FSymbol = "ROUND";
    }


    /// <summary>
    ///   Integer rounded part of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // Multiplying by 1.0 turns the integer result into a floating value before the cast back to
      // float.
      return (float)( IsNan( v ) ? Single.NaN : 1.0 * RoundS( v ) );
    }

  } //==== End Class
}
