using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arcus cosecant of X.
  /// </summary>
  internal class FunctionArcCsc : FormulaFunction
  {
    public FunctionArcCsc()
      : base()
    {
      FSymbol = "ARCCSC";
    }

    /// <summary>
    ///   Arcus cosecant of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure for an X inside -1..1 becomes a missing value.
      try
      {
        return (float)( ArcCsc( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
