//===========================================================================
//
//                                 LorlaRel NDK
//                          Bevel shapes and styles
//
//===========================================================================

#pragma warning disable 1591


namespace LorlaRel.NDK.WinForms
{
  /// <summary>
  ///   Shape of a bevel.
  /// </summary>
  public enum TBevelShape {
    /// <summary>
    ///   Box.
    /// </summary>
    Box = 0,
    /// <summary>
    ///   Frame.
    /// </summary>
    Frame = 1,
    /// <summary>
    ///   Top line.
    /// </summary>
    TopLine = 2,
    /// <summary>
    ///   Bottom line.
    /// </summary>
    BottomLine = 3,
    /// <summary>
    ///   Left line.
    /// </summary>
    LeftLine = 4,
    /// <summary>
    ///   Right line.
    /// </summary>
    RightLine = 5,
    /// <summary>
    ///   Spacer.
    /// </summary>
    Spacer = 6
  }

  /// <summary>
  ///   Style of a bevel.
  /// </summary>
  public enum TBevelStyle {
    /// <summary>
    ///   Lowered bevel.
    /// </summary>
    Lowered = 0,
    /// <summary>
    ///   Raised bevel.
    /// </summary>
    Raised = 1
  }
}
#pragma warning restore 1591
