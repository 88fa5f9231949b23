//===========================================================================
//
//                                 LorlaRel NDK
//             Custom control for a Numeric Value in different units
//
//===========================================================================

#pragma warning disable 1591

using System.Windows.Forms;


using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Mode of spin edit.
  /// </summary>
  public enum DRAROVEL_SpinEditMode {
    /// <summary>
    ///   Value mode.
    /// </summary>
    spinVALUE,
    /// <summary>
    ///   Unit mode.
    /// </summary>
    spinUNITS,
    /// <summary>
    ///   Scale mode.
    /// </summary>
    spinSCALE
  }

  /// <summary>
  ///   Units in spin edit.
  /// </summary>
  public enum DRAROVEL_SpinEditUnits {
    /// <summary>
    ///   Units in twips.
    /// </summary>
    TWIPS,
    /// <summary>
    ///   Units in pixels.
    /// </summary>
    PX,
    /// <summary>
    ///   Units in millimetres.
    /// </summary>
    MM,
    /// <summary>
    ///   Map scale (1:xx).
    /// </summary>
    MScales,
    /// <summary>
    ///   Units in points.
    /// </summary>
    PT
  }
}
#pragma warning restore 1591
