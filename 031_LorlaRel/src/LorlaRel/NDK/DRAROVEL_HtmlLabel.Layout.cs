using System.Collections.Generic;
using System.Drawing;
using LorlaRel.NDK;

namespace Internal
{
  /// <summary>
  ///   One token of an HTML label: a word, a space, a non-breaking space (0x2), a line break
  ///   (0xD) or a horizontal rule (0x1), with the font it was read in and its size on the
  ///   renderer's canvas.
  /// </summary>
  internal class HtmlLabelToken : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    /// <summary>Text of the token (cut when it does not fit).</summary>
    internal string Text ;

    /// <summary>Width (X) and height (Y) of the text in pixels.</summary>
    internal Point Extent ;

    /// <summary>Font the token is drawn in.</summary>
    internal DRAROVEL_Font Font ;

    private readonly DRAROVEL_RendererAbstract renderer ;

    internal HtmlLabelToken( DRAROVEL_RendererAbstract _renderer, string _value )
    {
      renderer = _renderer ;
      Text = _value ?? "" ;
      Font = new DRAROVEL_Font() ;
      Font.Assign( _renderer.CanvasFont ) ;
      string measured = Text == "\u0002" ? " " : ( IsLineBreak || IsRule ) ? "W" : Text ;
      Extent = _renderer.CanvasTextExtent( measured ) ;
      if ( IsLineBreak || IsRule ) Extent.X = 0 ;
    }

    /// <summary>A line break.</summary>
    internal bool IsLineBreak { get { return Text == "\r" ; } }

    /// <summary>A horizontal rule, which stands on a line of its own.</summary>
    internal bool IsRule { get { return Text == "\u0001" ; } }

    /// <summary>A breaking space, dropped at the end of a line.</summary>
    internal bool IsSpace { get { return Text == " " ; } }

    /// <summary>Draws the token at _x, _y (top left) in _color, or its own colour when _color is null.</summary>
    internal void draw( int _x, int _y, int _width, DRAROVEL_Color? _color )
    {
      renderer.CanvasFont.Assign( Font ) ;
      if ( _color.HasValue ) renderer.CanvasFont.Color = _color.Value ;
      if ( IsRule )
      {
        renderer.CanvasPen.Color = renderer.CanvasFont.Color ;
        renderer.CanvasPen.Width = 1 ;
        renderer.CanvasPen.Style = DRAROVEL_PenStyle.Solid ;
        int y = _y + Extent.Y / 2 ;
        renderer.CanvasDrawLine( _x, y, _x + _width, y ) ;
        return ;
      }
      if ( IsLineBreak || string.IsNullOrEmpty( Text ) ) return ;
      renderer.CanvasDrawText( new Rectangle( _x, _y, Extent.X, Extent.Y ), Text == "\u0002" ? " " : Text ) ;
    }
  }

  /// <summary>
  ///   One line of an HTML label: its tokens, its top, width and height.
  /// </summary>
  internal class HtmlLabelLine : LorlaRel.RTL.DRAROVEL_ObjectDisposable
  {
    private readonly List<HtmlLabelToken> tokens = new List<HtmlLabelToken>() ;

    /// <summary>Top of the line in the label.</summary>
    internal int Top ;

    /// <summary>Left margin of the line.</summary>
    internal int LeftMargin ;

    /// <summary>Width of the tokens placed so far.</summary>
    internal int Width
    {
      get
      {
        int w = 0 ;
        foreach ( HtmlLabelToken t in tokens ) w += t.Extent.X ;
        return w ;
      }
    }

    /// <summary>Where the next token starts.</summary>
    internal int NextX { get { return LeftMargin + Width ; } }

    /// <summary>Width of the text, trailing spaces left out.</summary>
    internal int TextWidth
    {
      get
      {
        int last = tokens.Count - 1 ;
        while ( last >= 0 && tokens[ last ].IsSpace ) last-- ;
        int w = 0 ;
        for ( int i = 0; i <= last; i++ ) w += tokens[ i ].Extent.X ;
        return w ;
      }
    }

    /// <summary>Height of the line: its tallest token.</summary>
    internal int Height
    {
      get
      {
        int h = 0 ;
        foreach ( HtmlLabelToken t in tokens ) h = System.Math.Max( h, t.Extent.Y ) ;
        return h ;
      }
    }

    /// <summary>The line holds a token.</summary>
    internal bool HasTokens() { return tokens.Count > 0 ; }

    /// <summary>The line holds no token.</summary>
    internal bool IsEmpty() { return tokens.Count == 0 ; }

    /// <summary>Puts _token at the end of the line.</summary>
    internal void Add( HtmlLabelToken _token )
    {
      tokens.Add( _token ) ;
    }

    /// <summary>Draws the line at _x + _xoff, _y (label origin), _width wide, in the tokens' colours.</summary>
    internal void Draw( int _x, int _y, int _xoff, int _width )
    {
      drawTokens( _x, _y, _xoff, _width, null ) ;
    }

    /// <summary>As Draw in _color.</summary>
    internal void DrawInColor( int _x, int _y, int _xoff, int _width, DRAROVEL_Color _color )
    {
      drawTokens( _x, _y, _xoff, _width, _color ) ;
    }

    private void drawTokens( int _x, int _y, int _xoff, int _width, DRAROVEL_Color? _color )
    {
      int x = _x + _xoff + LeftMargin ;
      int h = Height ;
      foreach ( HtmlLabelToken t in tokens )
      {
        t.draw( x, _y + Top + h - t.Extent.Y, _width, _color ) ;
        x += t.Extent.X ;
      }
    }
  }
}
