namespace LorlaRel.NDK
{
  public static partial class __Global
  {
    /// <summary>Makes sure the library start-up (layer format registry) has run.</summary>
    public static void EnsureRTLInit()
    {
      _requreInit( null ) ;
    }
  }
}
