using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arcus tangent(X/Y) of X, Y.
  /// </summary>
  internal class FunctionArcTan2 : FormulaFunction
  {
    public FunctionArcTan2()
      : base()
    {
      FSymbol = "ARCTAN2";
    }

    /// <summary>
    ///   Arcus tangent(X/Y) of X, Y.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read as x, then y, and handed to ArcTan2 in the order y, x.
      float x = stack.PopOrNaN();
      float y = stack.PopOrNaN();
      if( IsNan( y ) || IsNan( x ) )
        return Single.NaN;

      // No try block here; only missing arguments give NaN.
      return (float)( ArcTan2( y, x ) );
    }

  } //==== End Class
}
