namespace LorlaRel.NDK
{
  /// <summary>
  ///   Start-up of the library, which constructors call before they touch any state: runs the
  ///   one-time initialisation of the root objects (see __Global._requreInit).
  /// </summary>
  public static class ModuleInitializer
  {
    public static void Initialize()
    {
      __Global._requreInit( null ) ;
    }
  }
}

namespace Internal
{
  /// <summary>
  ///   Start-up of the library core; the same one-time initialisation as ModuleInitializer.
  /// </summary>
  public static class CoreInitializer
  {
    public static void Initialize()
    {
      LorlaRel.NDK.__Global._requreInit( null ) ;
    }
  }
}
