using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arc hyperbolic secand of X.
  /// </summary>
  internal class FunctionArcSech : FormulaFunction
  {
    public FunctionArcSech()
      : base()
    {
      FSymbol = "ARCSECH";
    }

    /// <summary>
    ///   Arc hyperbolic secand of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure for an X outside 0..1 becomes a missing value.
      try
      {
        return (float)( ArcSech( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
