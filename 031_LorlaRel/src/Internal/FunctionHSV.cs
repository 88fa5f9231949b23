using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Encodes HSV color numbers into single floating point number.
  /// </summary>
  internal class FunctionHSV : FormulaFunction
  {
    public FunctionHSV()
      : base()
    {
      FSymbol = "HSV";
    }

    /// <summary>
    ///   Encodes HSV color numbers into single floating point number.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: v, s, h.
      float v = stack.PopOrNaN();
      float s = stack.PopOrNaN();
      float h = stack.PopOrNaN();
      if( IsNan( v ) || IsNan( s ) || IsNan( h ) )
        return Single.NaN;

      // Components go to FromHSV without rounding; the packed colour is returned as a number.
      return (float)( 1.0 *
         (int)DRAROVEL_Color.FromHSV( h, s, v ).ToARGB() );
    }

  } //==== End Class
}
