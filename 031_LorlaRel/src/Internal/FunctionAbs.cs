using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Absolute value of X.
  /// </summary>
  internal class FunctionAbs : FormulaFunction
  {
    public FunctionAbs()
      : base()
    {
      FSymbol = "ABS";
    }

    /// <summary>
    ///   Absolute value of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // A missing X passes through as NaN instead of reaching Math.Abs.
      return (float)( IsNan( v ) ? Single.NaN : Math.Abs( v ) );
    }

  } //==== End Class
}
