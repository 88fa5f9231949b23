using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Cosine of X.
  /// </summary>
  internal class FunctionCos : FormulaFunction
  {
    public FunctionCos()
      : base()
    {
      FSymbol = "COS";
    }

    /// <summary>
    ///   Cosine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // A missing X stays missing; X is in radians.
      return (float)( IsNan( v ) ? Single.NaN : Cos( v ) );
    }

  } //==== End Class
}
