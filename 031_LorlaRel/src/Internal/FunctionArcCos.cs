using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Arcus cosine of X.
  /// </summary>
  internal class FunctionArcCos : FormulaFunction
  {
    public FunctionArcCos()
      : base()
    {
      FSymbol = "ARCCOS";
    }

    /// <summary>
    ///   Arcus cosine of X.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float v = stack.PopOrNaN();
      if( IsNan( v ) )
        return Single.NaN;

      // Any failure for an X outside -1..1 becomes a missing value.
      try
      {
        return (float)( ArcCos( v ) );
      }
      catch
      {
        return Single.NaN;
      }
    }

  } //==== End Class
}
