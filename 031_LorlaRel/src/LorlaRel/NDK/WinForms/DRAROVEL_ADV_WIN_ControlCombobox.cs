//===========================================================================
//
//                                 LorlaRel NDK
//                      Visual list box simular to combobox
//
//===========================================================================

#pragma warning disable 1591

using System;
using System.Windows.Forms;


using LorlaRel.NDK;
using LorlaRel.RTL;

namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Position of an item in the combobox list.
  /// </summary>
  public enum DRAROVEL_ComboBoxHelperPosition {
    /// <summary>
    ///   Top section.
    /// </summary>
    Top = 0,
    /// <summary>
    ///   Recently used section.
    /// </summary>
    Lru = 1,
    /// <summary>
    ///   Custom section.
    /// </summary>
    Custom = 2,
    /// <summary>
    ///   Bottom section.
    /// </summary>
    Bottom = 3
  }

  /// <summary>
  ///   Event called when combobox item is to be redered.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   item render arguments
  /// </param>
  public delegate void DRAROVEL_ComboBoxHelperRenderEvent(
    object _sender,
    DRAROVEL_ComboBoxHelperRenderEventArgs _e);

  /// <summary>
  ///   Event called when item value is to be drawn.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   item render arguments
  /// </param>
  /// <returns>
  ///   text to be drawn
  /// </returns>
  public delegate String DRAROVEL_ComboBoxHelperValueEvent(
    object _sender,
    DRAROVEL_ComboBoxHelperValueEventArgs _e);

  /// <summary>
  ///   Event called when item value is to be drawn.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   item render arguments
  /// </param>
  /// <returns>
  ///   image to be drawn
  /// </returns>
  public delegate DRAROVEL_Bitmap DRAROVEL_ComboBoxHelperGetBitmapEvent(
    object _sender,
    DRAROVEL_ComboBoxHelperGetBitmapEventArgs _e);

  /// <summary>
  ///   Event called when item value is to be drawn.
  /// </summary>
  /// <param name="_sender">
  ///   sender object
  /// </param>
  /// <param name="_e">
  ///   item render arguments
  /// </param>
  /// <returns>
  ///   text to be drawn
  /// </returns>
  public delegate string DRAROVEL_ComboBoxHelperCustomEvent(
    object _sender,
    DRAROVEL_ComboBoxHelperCustomEventArgs _e);

}
#pragma warning restore 1591
