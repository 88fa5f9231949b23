using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arcus tangent of X.
  /// </summary>
  internal class FunctionArcTan : FormulaFunction
  {
    public FunctionArcTan()
      : base()
    {
      FSymbol = "ARCTAN";
    }

    /// <summary>
    ///   Arcus tangent of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // Defined for every real X, so there is no try block; only a missing value is passed
      // through.
      return (float)( IsNan( v ) ? Single.NaN : ArcTan( v ) );
    }

  } //==== End Class
}
