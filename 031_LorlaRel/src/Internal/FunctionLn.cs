using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Natural logarithm of X.
  /// </summary>
  internal class FunctionLn : FormulaFunction
  {
    public FunctionLn()
      : base()
    {
      FSymbol = "LN";
    }

    /// <summary>
    ///   Natural logarithm of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // A failure, for example on zero or a negative X, becomes a missing value.
      try
      {
        return (float)( Ln( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
