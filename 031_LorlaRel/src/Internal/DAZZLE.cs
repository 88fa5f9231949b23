namespace Internal
{
  /// <summary>
  ///   Start-up that WinForms controls run before they build their children: the one-time
  ///   initialisation of the library (see LorlaRel.NDK.__Global._requreInit).
  /// </summary>
  public static class DAZZLE
  {
    public static void Initialize()
    {
      LorlaRel.NDK.__Global._requreInit( null ) ;
    }
  }
}
