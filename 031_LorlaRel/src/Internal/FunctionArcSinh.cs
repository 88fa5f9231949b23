using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Area hyperbolic sine of X.
  /// </summary>
  internal class FunctionArcSinh : FormulaFunction
  {
    public FunctionArcSinh()
      : base()
    {
      FSymbol = "ARCSINH";
    }

    /// <summary>
    ///   Area hyperbolic sine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure becomes a missing value instead of an exception.
      try
      {
        return (float)( ArcSinh( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
