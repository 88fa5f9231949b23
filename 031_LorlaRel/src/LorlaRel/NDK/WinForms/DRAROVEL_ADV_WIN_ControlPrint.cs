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
  ///   Event called after a rectangle is choosed for printing.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   print arguments
  /// </param>
  public delegate void DRAROVEL_PrintEvent(
    Object _sender,
    DRAROVEL_PrintEventArgs _e);

  /// <summary>
  ///   Event called to update legend.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   print arguments
  /// </param>
  public delegate void DRAROVEL_PrintMapEvent(
    Object _sender,
    DRAROVEL_PrintMapEventArgs _e);

  /// <summary>
  ///   Event called for additional print functionality. Working
  ///   on an element and not on the page
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   print arguments
  /// </param>
  public delegate void DRAROVEL_PrintPageEvent(
    Object _sender,
    DRAROVEL_PrintPageEventArgs _e);


}
#pragma warning restore 1591
