namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>
    ///   True while the controls are built in a designer (set by each WPF control from
    ///   DesignerProperties.GetIsInDesignMode): they then draw without a viewer and skip hosting.
    /// </summary>
    public static bool IsDesignMode { get ; set ; }
  }
}
