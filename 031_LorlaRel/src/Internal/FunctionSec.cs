using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Secand of X.
  /// </summary>
  internal class FunctionSec : FormulaFunction
  {
    public FunctionSec()
      : base()
    {
      FSymbol = "SEC";
    }

    /// <summary>
    ///   Secand of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure near the zeros of the cosine becomes a missing value.
      try
      {
        return (float)( Sec( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }
  } //==== End Class
}
