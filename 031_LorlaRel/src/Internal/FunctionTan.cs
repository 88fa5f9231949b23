using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Tangent of X.
  /// </summary>
  internal class FunctionTan : FormulaFunction
  {
    public FunctionTan()
      : base()
    {
      FSymbol = "TAN";
    }

    /// <summary>
    ///   Tangent of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure near the poles of the tangent becomes a missing value.
      try
      {
        return (float)( Tan( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
