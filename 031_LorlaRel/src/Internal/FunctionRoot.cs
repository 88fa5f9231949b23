using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   X root of Y.
  /// </summary>
  internal class FunctionRoot : FormulaFunction
  {
    public FunctionRoot()
      : base()
    {
      FSymbol = "ROOT";
    }

    /// <summary>
    ///   X root of Y.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // q, read first, is the degree and x the radicand: 8 and 3 give 8^(1/3) = 2.
      float q = stack.PopOrNaN();
      float x = stack.PopOrNaN();
      if( IsNan( x ) || IsNan( q ) )
        return Single.NaN;

      try
      {
        // A q of 0 makes the exponent infinite; any failure becomes NaN.
        return (float)( Power( x, 1.0 / q ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
