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
  ///   Event handler called when Gps message is recognized by DRAROVEL_ControlGps
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   TGPS NMEA event arguments
  /// </param>
  public delegate void DRAROVEL_GpsNmeaEvent(
    Object _sender,
    DRAROVEL_GpsNmeaEventArgs _e);

  /// <summary>
  ///   Event handler called when Gps message is recognized by DRAROVEL_ControlGps
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   TGPS NMEA message event arguments
  /// </param>
  public delegate void DRAROVEL_GpsNmeaMessageEvent(
    Object _sender,
    DRAROVEL_GpsNmeaMessageEventArgs _e);
}
#pragma warning restore 1591
