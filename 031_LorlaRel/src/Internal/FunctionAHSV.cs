using System;
using LorlaRel.NDK;
using LorlaRel.RTL;
using static LorlaRel.RTL.__Global;

namespace Internal
{
  /// <summary>
  ///   Encodes AHSV color numbers into single floating point number.
  /// </summary>
  internal class FunctionAHSV : FormulaFunction
  {
    public FunctionAHSV()
      : base()
    {
      FSymbol = "AHSV";
    }

    /// <summary>
    ///   Encodes AHSV color numbers into single floating point number.
    /// </summary>
    public override float Execute( FormulaValueStack stack )
    {
      // Values are read in reverse order: v, s, h, a.
      float v = stack.PopOrNaN();
      float s = stack.PopOrNaN();
      float h = stack.PopOrNaN();
      float a = stack.PopOrNaN();

      if( IsNan( v ) || IsNan( s ) || IsNan( h ) || IsNan( a ) )
        return Single.NaN;

      // Components are passed through without rounding; the packed colour is returned as an int
      // converted to a number.
      return (float)( 1.0 *
                    (int)DRAROVEL_Color.FromAHSV( a, h, s, v ).ToARGB() );
    }

  } //==== End Class
}
