using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Radians to degrees.
  /// </summary>
  internal class FunctionRad2Deg : FormulaFunction
  {
    public FunctionRad2Deg()
      : base()
    {
      FSymbol = "RAD2DEG";
    }

    /// <summary>
    ///   Radians to degrees.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      // A missing angle stays missing; the input is taken in radians.
      return (float)( IsNan( v ) ? Single.NaN : RadToDeg( v ) );
    }

  } //==== End Class
}
