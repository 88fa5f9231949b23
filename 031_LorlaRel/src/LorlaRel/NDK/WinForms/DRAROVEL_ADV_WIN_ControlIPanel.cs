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

using System.Drawing;
using Drw = System.Drawing;
using Drwi= System.Drawing.Imaging;
using Drwn = System.Drawing.Drawing2D;


using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Transferred event handler.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   transffered event arguments
  /// </param>
  public delegate void T_BoundsChangeEvent(
    Object _sender,
    T_BoundsChangeEventArgs _e);

  /// <summary>
  ///   Transferred event handler.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   transffered event arguments
  /// </param>
  public delegate void T_BoundsChangeExEvent(
    Object _sender,
    T_BoundsChangeExEventArgs _e);

  /// <summary>
  ///   Transferred event handler.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   transffered event arguments
  /// </param>
  public delegate void T_DrawControlEvent(
    Object _sender,
    T_DrawControlEventArgs _e);

  /// <summary>
  ///   Event called when the graphical object will be drawn.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   transffered event arguments
  /// </param>
  public delegate void T_DrawGraphicEvent(
    Object _sender,
    T_DrawGraphicEventArgs _e);

  /// <summary>
  ///   Event called when the map will be redrawn.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   transffered event arguments
  /// </param>
  public delegate void T_DrawMapEvent(
    Object _sender,
    T_DrawMapEventArgs _e);

  /// <summary>
  ///   HitTest event handler.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   transffered event arguments
  /// </param>
  public delegate void T_ElementEvent(
    Object _sender,
    T_ElementEventArgs _e);

  /// <summary>
  ///    Preset tools of locked scale.
  /// </summary>
  public struct T_DefaultScale {
    /// <summary>
    ///   Dividers count.
    /// </summary>
    public int Dividers;

    /// <summary>
    ///   Divider color 1.
    /// </summary>
    public DRAROVEL_Color DividerColor1;

    /// <summary>
    ///   Divider color 2.
    /// </summary>
    public DRAROVEL_Color DividerColor2;

    /// <summary>
    ///   Used font name.
    /// </summary>
    public String Font;

    /// <summary>
    ///   Used font size.
    /// </summary>
    public int FontSize;

    /// <summary>
    ///   Used font color.
    /// </summary>
    public DRAROVEL_Color FontColor;
  }

  /// <summary>
  ///    Preset tools of legend.
  /// </summary>
  public struct T_DefaultLegend {
    /// <summary>
    ///   If true, view legend in compact mode. 
    /// </summary>
    public bool CompactView ;

    /// <summary>
    ///   If true, drawn in opposite order.
    /// </summary>
    public bool ReverseOrder ;

    /// <summary>
    ///   Used font name.
    /// </summary>
    public String Font ;

    /// <summary>
    ///   Used font size.
    /// </summary>
    public int FontSize ;

    /// <summary>
    ///   Used font color.
    /// </summary>
    public DRAROVEL_Color FontColor ;     
  }

  /// <summary>
  ///    Preset tools of north arrow.
  /// </summary>
  public struct T_DefaultNorthArrow {
    /// <summary>
    ///   Choose style.
    /// </summary>
    public DRAROVEL_ControlNorthArrowStyle Style ;

    /// <summary>
    ///   Used color no.1.
    /// </summary>
    public DRAROVEL_Color Color1 ;

    /// <summary>
    ///   Used color no.2.
    /// </summary>
    public DRAROVEL_Color Color2 ;

    /// <summary>
    ///   User defined image (external file name).
    /// </summary>
    public String Path ;
  }

  /// <summary>
  ///   Current printer settings.
  /// </summary>
  public struct T_CurrentPrinter {
    /// <summary>
    ///   Printer name.
    /// </summary>
    public String Name ;

    /// <summary>
    ///   Page size [in px].
    /// </summary>
    public Drw.Point PageSize ;

    /// <summary>
    ///   Printer's printable area in TkControlMap tile size [in px].
    /// </summary>
    public Rectangle PrintArea ;

    /// <summary>
    ///   Current printer resolution.
    /// </summary>
    public int PPI ;

  }

  /// <summary>
  ///   Element type chosen by the user.
  /// </summary>
  public struct T_NewElement {

    /// <summary>
    ///   Choosed type.
    /// </summary>
    public DRAROVEL_PrintLayoutElementType EType ;

    /// <summary>
    ///   Market as true when element is created.
    /// </summary>
    public bool Created ;
  }

  /// <summary>
  ///   Element resize type.
  /// </summary>
  public enum T_ResizeType {
    /// <summary>
    ///   Top left point.
    /// </summary>
    rtTopLeft,
    /// <summary>
    ///   Top middle point.
    /// </summary>
    rtTopMiddle,
    /// <summary>
    ///   Top right point.
    /// </summary>
    rtTopRight,
    /// <summary>
    ///   Middle left point.
    /// </summary>
    rtMiddleLeft,
    /// <summary>
    ///   Center point.
    /// </summary>
    rtCenter,
    /// <summary>
    ///   Middle right point.
    /// </summary>
    rtMiddleRight,
    /// <summary>
    ///   Bottom left point.
    /// </summary>
    rtBottomLeft,
    /// <summary>
    ///   Bottom middle point.
    /// </summary>
    rtBottomMiddle,
    /// <summary>
    ///   Bottom right point.
    /// </summary>
    rtBottomRight
  }

}
#pragma warning restore 1591
