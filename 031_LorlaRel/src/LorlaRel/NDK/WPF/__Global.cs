//===========================================================================
//
//                                 LorlaRel NDK
//                     Map Renderer component for DOT NET (WPF)
//
//===========================================================================

#pragma warning disable 1591


using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using LorlaRel.NDK;

namespace LorlaRel.NDK.WPF
{
  /// <summary>
  ///   Global constants.
  /// </summary>
  public static class __Global {
    /// <summary>
    ///   Default ppi resolution.
    /// </summary>
    public const int DEFAULT_PPI = 96;
    /// <summary>
    /// Time limit for a WPF draw, in the same unit the drawing code reads it in; the unit is not
    /// fixed here.
    /// </summary>
    public const int WPF_DRAW_TIMEOUT = 600;
    /// <summary>
    /// Sentinel for "no mouse position"; int.MinValue is never a real pixel coordinate, so compare
    /// against it instead of testing for zero.
    /// </summary>
    public const int NO_MOUSE_POS = int.MinValue;
  }
}
#pragma warning restore 1591
