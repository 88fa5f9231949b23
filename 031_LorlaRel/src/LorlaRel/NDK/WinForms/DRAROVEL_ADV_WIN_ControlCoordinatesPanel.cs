//===========================================================================
//
//                                 LorlaRel NDK
//          Component for MAP visualization: Winforms Mapping interface
//
//===========================================================================

#pragma warning disable 1591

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
  ///   Event called before scale is to be drawn on the panel.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   scale panel arguments
  /// </param>
  public delegate void DRAROVEL_ControlScalePrepareEvent(
    object _sender,
    DRAROVEL_ControlScaleEventArgs _e);

}
#pragma warning restore 1591
