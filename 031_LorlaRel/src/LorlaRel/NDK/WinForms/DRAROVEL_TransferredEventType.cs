//===========================================================================
//
//                                 LorlaRel NDK
//          Component for MAP visualization: Winforms Mapping interface
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Windows.Forms;
using System.ComponentModel;

using Drw = System.Drawing;
using Drwi= System.Drawing.Imaging;
using Drwn = System.Drawing.Drawing2D;


using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Event types of IGIS_Panel.
  ///   MouseDown, MouseUp and MouseMove refers to the left
  ///   mouse button.
  /// </summary>
  public enum DRAROVEL_TransferredEventType {
    /// <summary>
    ///   Click event.
    /// </summary>
    Click,
    /// <summary>
    ///   Double click event.
    /// </summary>
    DoubleClick,
    /// <summary>
    ///   MouseDown event.
    /// </summary>
    MouseDown,
    /// <summary>
    ///   MouseMove event.
    /// </summary>
    MouseMove,
    /// <summary>
    ///   MouseUp event.
    /// </summary>
    MouseUp,
    /// <summary>
    ///   KeyDown event.
    /// </summary>
    KeyDown,
    /// <summary>
    ///   KeyPress event.
    /// </summary>
    KeyPress,
    /// <summary>
    ///   KeyUp event.
    /// </summary>
    KeyUp
  }
}
#pragma warning restore 1591
