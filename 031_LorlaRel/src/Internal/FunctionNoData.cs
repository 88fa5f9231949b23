using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Tests if X is no data.
  /// </summary>
  internal class FunctionNoData : FormulaFunction
  {
    public FunctionNoData()
      : base()
    {
      FSymbol = "NODATA";
      // Marks this function as taking its parameter as a single value.
      FSingleValues = true;
    }

    /// <summary>
    ///   Returns 1 if X is no data; otherwise 0.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // A missing value gives 1 rather than being passed through, so NODATA is the one function
      // that never returns NaN.
      return (float)( IsNan( stack.PopOrNaN() ) ? 1 : 0 );
    }

  } //==== End Class
}
