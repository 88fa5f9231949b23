using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Hyperbolic secand of X.
  /// </summary>
  internal class FunctionSech : FormulaFunction
  {
    public FunctionSech()
      : base()
    {
      FSymbol = "SECH";
    }

    /// <summary>
    ///   Hyperbolic secand of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure becomes a missing value instead of an exception.
      try
      {
        return (float)( Sech( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }
  } //==== End Class
}
