namespace Internal
{
  /// <summary>Start-up that a control runs on its thread before it builds its children.</summary>
  public static class Environment
  {
    /// <summary>Runs the one-time initialisation of the library (see LorlaRel.NDK.__Global._requreInit).</summary>
    public static void AttachThread()
    {
      LorlaRel.NDK.__Global._requreInit( null ) ;
    }
  }
}
