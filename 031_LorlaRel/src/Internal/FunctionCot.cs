using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Cotangent of X.
  /// </summary>
  internal class FunctionCot : FormulaFunction
  {
    public FunctionCot()
      : base()
    {
      FSymbol = "COT";
    }

    /// <summary>
    ///   Cotangent of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure, for example at multiples of pi, becomes a missing value.
      try
      {
        return (float)( Cot( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
