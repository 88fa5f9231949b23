using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Degrees to radians.
  /// </summary>
  internal class FunctionDeg2Rad : FormulaFunction
  {
    public FunctionDeg2Rad()
      : base()
    {
      FSymbol = "DEG2RAD";

    }

    /// <summary>
    ///   Degrees to radians.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // A missing angle stays missing; the input is taken in degrees.
      return (float)( IsNan( v ) ? Single.NaN : DegToRad( v ) );
    }

  } //==== End Class
}
