using System.Collections.Generic;

namespace LorlaRel.NDK
{
  /// <summary>The colour ramps ramp lists offer (see __Global.GisColorRampList).</summary>
  public class DRAROVEL_ColorRampList : List<DRAROVEL_GradientMap>
  {
  }

  public static partial class __Global
  {
    private static readonly DRAROVEL_ColorRampList colorRamps = new DRAROVEL_ColorRampList() ;

    /// <summary>
    ///   The colour ramps the ramp lists of the legend wizards offer. The program adds its ramps
    ///   here; these sources hold no ramp definitions, so it starts empty.
    /// </summary>
    public static DRAROVEL_ColorRampList GisColorRampList()
    {
      return colorRamps ;
    }
  }
}
