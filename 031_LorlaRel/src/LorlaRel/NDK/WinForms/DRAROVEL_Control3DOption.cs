//===========================================================================
//
//                                 LorlaRel NDK
//                          3D control panel options
//
//===========================================================================

#pragma warning disable 1591

using System;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Options of the 3D control panel.
  /// </summary>
  [Flags]
  public enum DRAROVEL_Control3DOption {
    /// <summary>
    ///   No options.
    /// </summary>
    NoOptions = 1,
    /// <summary>
    ///   Show navigation section.
    /// </summary>
    ShowNavigation = 2,
    /// <summary>
    ///   Show coordinates section.
    /// </summary>
    ShowCoordinates = 4,
    /// <summary>
    ///   Show reference point section.
    /// </summary>
    ShowReferencePoint = 8,
    /// <summary>
    ///   Show lights section.
    /// </summary>
    ShowLights = 16,
    /// <summary>
    ///   Show frame modes section.
    /// </summary>
    ShowFrameModes = 32,
    /// <summary>
    ///   Show scalings section.
    /// </summary>
    ShowScalings = 64,
    /// <summary>
    ///   Show floods section.
    /// </summary>
    ShowFloods = 128,
    /// <summary>
    ///   Show walls section.
    /// </summary>
    ShowWalls = 256
  }
}
#pragma warning restore 1591
