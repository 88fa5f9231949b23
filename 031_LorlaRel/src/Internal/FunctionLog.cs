using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Base Y logarithm of X.
  /// </summary>
  internal class FunctionLog : FormulaFunction
  {
    public FunctionLog()
      : base()
    {
      FSymbol = "LOG";
    }

    /// <summary>
    ///   Base Y logarithm of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // x is the base, read first; v is the value whose logarithm is taken.
      float x = stack.PopOrNaN();
      float v = stack.PopOrNaN();

      if( IsNan( x ) || IsNan( v ) )
        return Single.NaN;

      try
      {
        // A failure, for example on base 1 or a non-positive value, becomes NaN.
        return (float)( LogN( v, x ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
