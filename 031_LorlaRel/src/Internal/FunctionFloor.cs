using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Integer part of X.
  /// </summary>
  internal class FunctionFloor : FormulaFunction
  {
    public FunctionFloor()
      : base()
    {
      FSymbol = "FLOOR";
    }


    /// <summary>
    ///   Integer part of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // Multiplying by 1.0 turns the integer result into a floating value before the cast back to
      // float.
      return (float)( IsNan( v ) ? Single.NaN : 1.0 * FloorS( v ) );
    }

  } //==== End Class
}
