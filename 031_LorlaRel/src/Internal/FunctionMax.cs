using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Maximum value of X and Y.
  /// </summary>
  internal class FunctionMax : FormulaFunction
  {
    public FunctionMax()
      : base()
    {
      FSymbol = "MAX";
    }

    /// <summary>
    ///   Maximum value of X and Y.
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
      return (float)( Max( y, x ) );
    }

  } //==== End Class
}
