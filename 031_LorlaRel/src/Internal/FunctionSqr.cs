using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  using global::Internal;
  /// <summary>
  ///   Square of X.
  /// </summary>
  internal class FunctionSqr : FormulaFunction
  {
    public FunctionSqr()
      : base()
    {
      FSymbol = "SQR";
    }

    /// <summary>
    ///   Square of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float x = stack.PopOrNaN();
      // A missing X stays missing; a large X can overflow to infinity.
      return (float)( IsNan( x ) ? Single.NaN : x * x );
    }

  } //==== End Class

}
