using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Hyperbolic cotangent of X.
  /// </summary>
  internal class FunctionCoth : FormulaFunction
  {
    public FunctionCoth()
      : base()
    {
      FSymbol = "COTH";
    }

    /// <summary>
    ///   Hyperbolic cotangent of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure, for example at X = 0, becomes a missing value.
      try
      {
        return (float)( Coth( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
