//===========================================================================
//
//                                 LorlaRel NDK
//                    Procedure for keeping Form position
//
//===========================================================================
using System;

using LorlaRel.RTL;
using LorlaRel.NDK;

namespace LorlaRel.NDK.WinForms {
  /// <summary>
  ///  IGIS_PersistenForm interface.
  /// </summary>
  public interface IGIS_PersistentForm {
    /// <summary>
    ///   Return a form key.
    /// </summary>
    /// <returns>
    ///   Form key.
    /// </returns>
    string itemKey();

    /// <summary>
    ///   Return a form value.
    /// </summary>
    /// <returns>
    ///   Form value.
    /// </returns>
    string itemValue();
  }

  /// <summary>
  ///   Event called when loading the form position.
  /// </summary>
  /// <param name="_key">
  ///   Key string.
  /// </param>
  /// <returns>
  ///   Form value.
  /// </returns>
  public delegate string DRAROVEL_PersistentFormLoadEvent(String _key);

  /// <summary>
  ///   Event called when saving the form position.
  /// </summary>
  /// <param name="_key">
  ///   Key string.
  /// </param>
  /// <param name="_value">
  ///   Value string.
  /// </param>
  public delegate void DRAROVEL_PersistentFormSaveEvent(String _key, String _value);

}
