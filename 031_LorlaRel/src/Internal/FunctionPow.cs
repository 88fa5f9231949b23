using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   X to the power Y.
  /// </summary>
  internal class FunctionPow : FormulaFunction
  {
    public FunctionPow()
      : base()
    {
      FSymbol = "POW";
    }

    /// <summary>
    ///   X to the power Y.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // The exponent is read first, then the base.
      float y = stack.PopOrNaN();
      float x = stack.PopOrNaN();
      if( IsNan( x ) || IsNan( y ) )
        return Single.NaN;

      // Any failure in Power becomes a missing value rather than aborting the evaluation.
      try
      {
        return (float)( Power( x, y ) );
      }
      catch
      {
        return Single.NaN;
      }
    }
  } //==== End Class
}
