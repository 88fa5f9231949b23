using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arc hyperbolic cosine of X.
  /// </summary>
  internal class FunctionArcCosh : FormulaFunction
  {
    public FunctionArcCosh()
      : base()
    {
      FSymbol = "ARCCOSH";
    }

    /// <summary>
    ///   Arc hyperbolic cosine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure for an X below 1 becomes a missing value.
      try
      {
        return (float)( ArcCosh( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
