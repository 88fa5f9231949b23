using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Exponent of X (base e).
  /// </summary>
  internal class FunctionExp : FormulaFunction
  {
    public FunctionExp()
      : base()
    {
      FSymbol = "EXP";
    }

    /// <summary>
    ///   Exponent of X (base e).
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float x = stack.PopOrNaN();
      if( IsNan( x ) )
        return Single.NaN;

      // An overflow or other failure becomes a missing value instead of an exception.
      try
      {
        return (float)( Exp( x ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
