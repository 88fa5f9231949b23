using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Hyperbolic sine of X.
  /// </summary>
  internal class FunctionSinh : FormulaFunction
  {
    public FunctionSinh()
      : base()
    {
      FSymbol = "SINH";
    }

    /// <summary>
    ///   Hyperbolic sine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any overflow or other failure becomes a missing value.
      try
      {
        return (float)( Sinh( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
