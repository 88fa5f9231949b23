using System.Collections.Generic;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   The renderers known by name (GDI+, SkiaSharp, SharpDX): each registers its meta class.
  /// </summary>
  public static partial class __Global
  {
    private static readonly Dictionary<string, DRAROVEL_RendererAbstract.MetaClass> renderers =
      new Dictionary<string, DRAROVEL_RendererAbstract.MetaClass>( System.StringComparer.OrdinalIgnoreCase ) ;

    private static bool renderersRegistered ;

    /// <summary>Registers a renderer's meta class under _name (a later one replaces it).</summary>
    public static void RegisterRenderer( string _name, DRAROVEL_RendererAbstract.MetaClass _renderer )
    {
      lock ( renderers ) renderers[ _name ] = _renderer ;
    }

    /// <summary>Registers the built-in renderers once.</summary>
    public static void SelfRegisterRenderers()
    {
      lock ( renderers )
      {
        if ( renderersRegistered ) return ;
        renderersRegistered = true ;
      }
      RegisterRenderer( "DRAROVEL_RendererGdiPlus", LorlaRel.NDK.GdiPlus.DRAROVEL_RendererGdiPlus.MetaClass.Instance ) ;
      LorlaRel.NDK.SkiaSharp.Unit_GisRendererSkiaSharp.SelfRegisterRenderer() ;
      RegisterRenderer( "DRAROVEL_RendererSharpDX", LorlaRel.NDK.SharpDX.DRAROVEL_RendererSharpDX.MetaClass.Instance ) ;
    }
  }
}
