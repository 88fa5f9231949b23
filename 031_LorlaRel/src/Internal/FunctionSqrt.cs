using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Square root of X.
  /// </summary>
  internal class FunctionSqrt : FormulaFunction
  {
    public FunctionSqrt()
      : base()
    {
      FSymbol = "SQRT";
    }

    /// <summary>
    ///   Square root of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack  )
    {
      float x = stack.PopOrNaN();
      if( IsNan( x ) )
        return Single.NaN;

      // A failure, for example on a negative X, becomes a missing value instead of an exception.
      try
      {
        return (float)( Sqrt( x ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
