using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arcus cotangent of X.
  /// </summary>
  internal class FunctionArcCot : FormulaFunction
  {
    public FunctionArcCot()
      : base()
    {
      FSymbol = "ARCCOT";
    }

    /// <summary>
    ///   Arcus cotangent of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // No try block here; a missing X is passed through as NaN.
      return (float)( IsNan( v ) ? Single.NaN : ArcCot( v ) );
    }

  } //==== End Class
}
