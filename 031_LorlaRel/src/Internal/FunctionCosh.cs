using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Hyperbolic cosine of X.
  /// </summary>
  internal class FunctionCosh : FormulaFunction
  {
    public FunctionCosh()
      : base()
    {
      FSymbol = "COSH";
    }

    /// <summary>
    ///   Hyperbolic cosine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any overflow or other failure becomes a missing value.
      try
      {
        return (float)( Cosh( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
