using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Sine of X.
  /// </summary>
  internal class FunctionSin : FormulaFunction
  {
    public FunctionSin()
      : base()
    {
      FSymbol = "SIN";
    }

    /// <summary>
    ///   Sine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // A missing X stays missing; X is in radians.
      return (float)( IsNan( v ) ? Single.NaN : Sin( v ) );
    }

  } //==== End Class
}
