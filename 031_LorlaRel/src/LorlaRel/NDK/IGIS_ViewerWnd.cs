namespace LorlaRel.NDK
{
  /// <summary>
  ///   The map viewer window (a WinForms or WPF control over the viewer engine) as print
  ///   previews, legends and other controls see it: a viewer that can switch to its 3D view.
  /// </summary>
  public interface IGIS_ViewerWnd : IGIS_Viewer
  {
    bool fget_View3D() ;
    void fset_View3D( bool _value ) ;
    IGIS_Viewer3D fget_Viewer3D() ;
    void fset_Viewer3D( IGIS_Viewer3D _viewer ) ;
  }
}
