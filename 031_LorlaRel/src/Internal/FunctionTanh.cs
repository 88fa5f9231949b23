using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Hyperbolic tangent of X.
  /// </summary>
  internal class FunctionTanh : FormulaFunction
  {
    public FunctionTanh()
      : base()
    {
      FSymbol = "TANH";
    }

    /// <summary>
    ///   Hyperbolic tangent of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure becomes a missing value instead of an exception.
      try
      {
        return (float)( Tanh( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
