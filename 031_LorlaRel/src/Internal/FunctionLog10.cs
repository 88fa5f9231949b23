using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Base 10 logarithm of X.
  /// </summary>
  internal class FunctionLog10 : FormulaFunction
  {
    public FunctionLog10()
      : base()
    {
      FSymbol = "Log10";
    }

    /// <summary>
    ///   Base 10 logarithm of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // A failure, for example on zero or a negative X, becomes a missing value.
      try
      {
        return (float)( Log10( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
