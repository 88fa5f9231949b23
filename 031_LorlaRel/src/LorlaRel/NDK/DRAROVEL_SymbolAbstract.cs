using System.Drawing;

namespace LorlaRel.NDK
{
  /// <summary>
  ///   A symbol drawn instead of a plain marker, repeated along a line or filling an area. A
  ///   renderer prepares it for one shape (size, colours, rotation, gap, position), draws it at
  ///   pixels and unprepares it. Sizes given in twips (negative: pixels) become pixels at the
  ///   renderer's resolution.
  /// </summary>
  public abstract partial class DRAROVEL_SymbolAbstract : DRAROVEL_ObjectDisposable
  {
    /// <summary>Name (or file) of the symbol.</summary>
    protected internal string sizeOrFile = "" ;

    protected internal IGIS_Viewer viewer ;
    protected internal DRAROVEL_RendererAbstract renderer ;

    /// <summary>Prepared size in pixels.</summary>
    protected internal int Size ;

    /// <summary>Prepared fill and outline colours.</summary>
    protected internal DRAROVEL_Color color ;
    protected internal DRAROVEL_Color outlineColor ;

    /// <summary>Prepared rotation, radians.</summary>
    protected internal double angle ;

    /// <summary>Prepared gap between repeated symbols, pixels.</summary>
    protected internal int markerGap ;

    protected internal DRAROVEL_LabelPosition position = DRAROVEL_LabelPosition.MiddleCenter ;

    /// <summary>Prepared to draw the whole symbol (markers), not a line or fill piece.</summary>
    protected internal bool drawFull ;

    protected DRAROVEL_SymbolAbstract( string _name )
    {
      sizeOrFile = _name ?? "" ;
    }

    public string Name { get { return sizeOrFile ; } }

    /// <summary>The symbol is drawn centred on the given point.</summary>
    public bool AutoCenter { get ; set ; } = true ;

    /// <summary>Prepared width in pixels.</summary>
    public int Width { get { return getSymWidth() ; } }

    /// <summary>Prepared height in pixels.</summary>
    public int Height { get { return getSymHeight() ; } }

    protected internal virtual int getSymWidth() { return Size ; }

    protected internal virtual int getSymHeight() { return Size ; }

    /// <summary>Drawn width (without the margin a rotation needs).</summary>
    protected internal virtual int getRealSymWidth() { return getSymWidth() ; }

    protected internal virtual int getRealSymHeight() { return getSymHeight() ; }

    /// <summary>Box of a shield's label, symbol units.</summary>
    protected internal virtual RectangleF fget_ShieldLabel() { return RectangleF.Empty ; }

    protected internal virtual RectangleF fget_ShieldBounds() { return RectangleF.Empty ; }

    /// <summary>Places the symbol relative to the drawing point.</summary>
    protected internal virtual void setPosition( DRAROVEL_LabelPosition _position )
    {
      position = _position ;
    }

    /// <summary>Sets the rotation (radians) of the next draws.</summary>
    protected internal virtual void prepareRotate( double _angle, bool _indirect )
    {
      angle = _angle ;
    }

    /// <summary>
    ///   Prepares the symbol for drawing by _renderer: _size and _gap in twips (negative:
    ///   pixels), colours, rotation (radians), position, and whether markers are drawn whole.
    /// </summary>
    public virtual void Prepare( IGIS_Viewer _viewer, int _size, DRAROVEL_Color _color, DRAROVEL_Color _outlineColor,
                                 double _angle, int _gap, DRAROVEL_LabelPosition _position, bool _drawFull,
                                 DRAROVEL_RendererAbstract _renderer )
    {
      viewer = _viewer ;
      renderer = _renderer ;
      Size = _renderer != null ? _renderer.TwipsToPixels( _size ) : ( _size < 0 ? -_size : _size ) ;
      markerGap = _renderer != null ? _renderer.TwipsToPixels( _gap ) : ( _gap < 0 ? -_gap : _gap ) ;
      color = _color ;
      outlineColor = _outlineColor ;
      drawFull = _drawFull ;
      prepareRotate( _angle, false ) ;
      setPosition( _position ) ;
    }

    /// <summary>Ends the drawing begun by Prepare.</summary>
    public virtual void Unprepare()
    {
      renderer = null ;
      viewer = null ;
    }

    /// <summary>Draws the prepared symbol at pixel _x, _y.</summary>
    public abstract void Draw( int _x, int _y ) ;

    /// <summary>Forgets cached drawings of the symbol.</summary>
    public virtual void ClearCache()
    {
    }
  }

}
