namespace Internal
{
  /// <summary>
  ///   Start-up of the SkiaSharp side that controls run before they build their children: the
  ///   one-time initialisation of the library, which registers the renderers.
  /// </summary>
  public static class SkiaSetup
  {
    public static void Initialize()
    {
      LorlaRel.NDK.__Global._requreInit( null ) ;
    }
  }
}
