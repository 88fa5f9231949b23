namespace LorlaRel.NDK
{
  /// <summary>
  ///   A printer as the print manager and the viewers use it: the document and its pages, the
  ///   page size and resolution, and the renderer that draws on the page.
  /// </summary>
  public interface IGIS_Printer
  {
    DRAROVEL_RendererAbstract Renderer { get ; }
    bool VirtualPrinter { get ; }
    int PpiX { get ; }
    int PpiY { get ; }
    int PageWidth { get ; set ; }
    int PageHeight { get ; set ; }
    System.Drawing.Size PageSize { get ; set ; }
    System.Drawing.Rectangle PrintArea { get ; }
    bool Aborted { get ; }
    int PageNumber { get ; set ; }
    string Title { get ; set ; }
    void BeginDoc() ;
    void EndDoc() ;
    void NewPage() ;
    int TwipsToX( int _size ) ;
    int TwipsToY( int _size ) ;
  }
}
