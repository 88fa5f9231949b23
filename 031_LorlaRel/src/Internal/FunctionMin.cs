using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Minimum value of X and Y.
  /// </summary>
  internal class FunctionMin : FormulaFunction
  {
    public FunctionMin()
      : base()
    {
      FSymbol = "MIN";
    }

    /// <summary>
    ///   Minimum value of X and Y.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      float x = stack.PopOrNaN();
      float y = stack.PopOrNaN();
      // When one argument is missing, the other is returned unchanged; only two missing arguments
      // give NaN.
      if( IsNan( y ) )
        return x;
      if( IsNan( x ) )
        return y;
      // Both values are present here.
      return (float)( Min( y, x ) );
    }

  } //==== End Class
}
