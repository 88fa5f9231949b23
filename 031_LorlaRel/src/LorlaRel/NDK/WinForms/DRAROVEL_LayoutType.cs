//===========================================================================
//
//                                 LorlaRel NDK
//                             Layout of controls
//
//===========================================================================

#pragma warning disable 1591


namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Column layout.
  /// </summary>
  public enum DRAROVEL_LayoutType {
    /// <summary>
    ///   One column.
    /// </summary>
    OneColumn = 0,
    /// <summary>
    ///   Two columns.
    /// </summary>
    TwoColumns = 1
  }
}
#pragma warning restore 1591
