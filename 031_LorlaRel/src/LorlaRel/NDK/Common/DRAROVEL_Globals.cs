/*
 * Holds compile-time constants for viewer navigation and for two renderers, in one static class
 * named __Global per namespace, so a caller gets the set that belongs to the namespace it imports.
 */
namespace LorlaRel.NDK.Common
{
  /// <summary>
  ///   Viewer navigation constants.
  /// </summary>
  public static class __Global
  {
    public const int    LINE_SCROLL = 20 ;
    public const int    PAGE_SCROLL = 90 ;
    public const double ZOOM_FACTOR = 1.8 ;
  }
}

namespace LorlaRel.NDK.GdiPlus
{
  /// <summary>
  ///   GDI+ renderer constants.
  /// </summary>
  public static partial class __Global
  {
    public const int GDI_MAXPOINT_COUNT = 20000000 ;
  }
}

namespace LorlaRel.NDK.SkiaSharp
{
  /// <summary>
  ///   SkiaSharp renderer constants.
  /// </summary>
  public static partial class __Global
  {
    public const int GDI_MAXPOINT_COUNT = 20000000 ;
    /// <summary>
    /// The values 4, 32 and 1 are distinct bits that can be OR-combined; the two zero-valued
    /// constants add nothing to such a mask.
    /// </summary>
    public const int PFD_DRAW_TO_WINDOW = 4 ;
    public const int PFD_SUPPORT_OPENGL = 32 ;
    public const int PFD_DOUBLEBUFFER   = 1 ;
    public const int PFD_TYPE_RGBA      = 0 ;
    public const int PFD_MAIN_PLANE     = 0 ;
  }
}
