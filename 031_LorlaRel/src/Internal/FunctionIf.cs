using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Y is returned, if X is true; otherwise Z is returned.
  /// </summary>
  internal class FunctionIf : FormulaFunction
  {
    public FunctionIf()
      : base()
    {
      FSymbol = "IF";
    }

    /// <summary>
    ///   Y is returned, if X is true; otherwise Z is returned.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: z, then y, then the condition x.
      float z = stack.PopOrNaN();
      float y = stack.PopOrNaN();
      float x = stack.PopOrNaN();
      // Only a missing condition gives NaN; a missing chosen branch passes through as it is.
      if( IsNan( x ) )
        return Single.NaN;

      // Any nonzero value, negatives included, counts as true.
      return (float)( ( ( x != 0 ) ? y : z ) );
    }

  } //==== End Class
}
