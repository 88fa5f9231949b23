using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Hyperbolic cosecant of X.
  /// </summary>
  internal class FunctionCsch : FormulaFunction
  {
    public FunctionCsch()
      : base()
    {
      FSymbol = "CSCH";
    }

    /// <summary>
    ///   Hyperbolic cosecant of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure, for example at X = 0, becomes a missing value.
      try
      {
        return (float)( Csch( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
