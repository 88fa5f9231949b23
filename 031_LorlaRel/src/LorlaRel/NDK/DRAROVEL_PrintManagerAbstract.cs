using System.Drawing;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   Base of the print managers: the page title and subtitle, the print template and the
  ///   drawing steps (map, box, frame, text, graphic, legend, scale, north arrow) a platform print
  ///   manager implements on its canvas.
  /// </summary>
  public abstract class DRAROVEL_PrintManagerAbstract : DRAROVEL_ObjectDisposable
  {
    protected DRAROVEL_PrintManagerAbstract()
    {
      FOverlappedExtentMargin = -1 ;
      FTemporaryVisibleExtent = LorlaRel.NDK.__Global.GisNoWorld() ;
      TileSize = 1024 ;
      TitleFont    = new DRAROVEL_Font { Name = "Arial", Size = 18, Style = DRAROVEL_FontStyle.Bold, Color = DRAROVEL_Color.Black } ;
      SubtitleFont = new DRAROVEL_Font { Name = "Arial", Size = 12, Style = DRAROVEL_FontStyle.None, Color = DRAROVEL_Color.Black } ;
      FooterFont   = new DRAROVEL_Font { Name = "Arial", Size = 8,  Style = DRAROVEL_FontStyle.None, Color = DRAROVEL_Color.Black } ;
      metPrintDisableGlow = LorlaRel.NDK.__Global.GisMetadataAsBoolean( "DRAROVEL_PrintManager.Print.DisableGlow", false ) ;
    }

    /// <summary>Whether scale bars and north arrows are printed without their glow (metadata).</summary>
    protected internal bool metPrintDisableGlow ;

    /// <summary>Extent the map is printed for (no world: the viewer's visible extent).</summary>
    protected internal DRAROVEL_Extent FTemporaryVisibleExtent ;

    /// <summary>Print template of the page (DRAROVEL_TemplatePrint); none: the default page.</summary>
    protected internal object FTemplate ;

    /// <summary>Extent the map is printed for; no world (the default): what the viewer shows.</summary>
    public DRAROVEL_Extent TemporaryVisibleExtent
    {
      get { return FTemporaryVisibleExtent ; }
      set { FTemporaryVisibleExtent = value ; }
    }

    /// <summary>Size (pixels) of the tiles the map is printed in.</summary>
    public int TileSize { get ; set ; }

    /// <summary>Footer of the printed page.</summary>
    public string Footer { get ; set ; }

    public DRAROVEL_Font TitleFont { get ; set ; }
    public DRAROVEL_Font SubtitleFont { get ; set ; }
    public DRAROVEL_Font FooterFont { get ; set ; }

    /// <summary>
    ///   Lays out the page from the print template FTemplate. The template reader
    ///   (DRAROVEL_TemplatePrint) is not part of this library build, so no template is ever set.
    /// </summary>
    protected internal void processTemplatePrinting( int _ppi, Rectangle _printArea, int _pageWidth, int _pageHeight )
    {
      throw new System.NotSupportedException( "Print templates (DRAROVEL_TemplatePrint) are not part of this library." ) ;
    }

    /// <summary>Margin (pixels) of the extent drawn around the map; negative: 2 inches.</summary>
    protected internal int FOverlappedExtentMargin ;

    /// <summary>Title of the printed page and of the print job.</summary>
    public string Title { get ; set ; }

    /// <summary>Subtitle of the printed page.</summary>
    public string Subtitle { get ; set ; }

    /// <summary>Margin of the extent drawn around the map (OverlappedExtentMargin of the viewer while printing).</summary>
    public int OverlappedExtentMargin
    {
      get { return FOverlappedExtentMargin ; }
      set { FOverlappedExtentMargin = value ; }
    }

    public abstract void Print( IGIS_Viewer _viewer ) ;
    public abstract void Print( IGIS_Viewer _viewer, object _printer ) ;
    public abstract void Print( IGIS_Viewer _viewer, object _printer, ref double _scale ) ;

    public abstract void GetDrawingParams( IGIS_Viewer _viewer, DRAROVEL_Extent _extent, Rectangle _rect, ref double _scale ) ;
    public abstract void DrawMap( IGIS_Viewer _viewer, DRAROVEL_Extent _extent, Rectangle _rect, ref double _scale ) ;
    public abstract void DrawMap( IGIS_Viewer _viewer, DRAROVEL_Extent _extent, Rectangle _rect, ref double _scale, ref DRAROVEL_Extent _rextent ) ;
    public abstract void DrawControl( IGIS_PrintableControl _control, Rectangle _rect ) ;
    public abstract void DrawControl( IGIS_PrintableControl _control, Rectangle _rect, double _scale ) ;
    public abstract void DrawGraphic( string _path, Rectangle _rect ) ;
    public abstract void DrawGraphic( DRAROVEL_TemplateGraphic _graphic, Rectangle _rect ) ;

    protected internal abstract void draw_map( Rectangle _rect, IGIS_Viewer _viewer, DRAROVEL_Extent _extent, bool _background, ref double _scale, ref DRAROVEL_Extent _rextent, bool _draw ) ;
    protected internal abstract void draw_box( Rectangle _rect, DRAROVEL_Color _color, DRAROVEL_Color _outlineColor, int _outlineWidth ) ;
    protected internal abstract void draw_frame( Rectangle _rect, DRAROVEL_Color _color, int _width ) ;
    protected internal abstract void draw_text( Rectangle _rect, string _text, string _fontName, DRAROVEL_FontStyle _fontStyle, int _fontSize, DRAROVEL_Color _fontColor, DRAROVEL_LabelAlignment _align, DRAROVEL_Color _backColor, int _backWidth ) ;
    protected internal abstract void draw_graphic( Rectangle _rect, DRAROVEL_TemplateGraphic _graphic, string _path ) ;
    protected internal abstract void draw_control( Rectangle _rect, IGIS_PrintableControl _control, double _scale ) ;
    protected internal abstract void draw_legend( Rectangle _rect, IGIS_PrintableControl _control, double _scale, string _compactView, string _reverseOrder, string _font, string _fontSize, string _fontColor ) ;
    protected internal abstract void draw_scale( Rectangle _rect, IGIS_PrintableControl _control, double _scale, string _dividers, string _dividerColor1, string _dividerColor2, string _font, string _fontSize, string _fontColor ) ;
    protected internal abstract void draw_northArrow( Rectangle _rect, IGIS_PrintableControl _control, double _scale, string _style, string _color1, string _color2, string _path ) ;
  }
}
