namespace LorlaRel.NDK.WinForms
{
    using System;

    using LorlaRel.NDK;
    using LorlaRel.RTL;

    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.VisualStyles;

    /// <summary>
    /// Class describing style for bitmap and TreeView controls.
    /// </summary>
    public class DRAROVEL_StyleLayer
    {

        /// <summary>
        /// Scale Factor.
        /// </summary>
        public double ScaleFactor = 0 ;

        /// <summary>
        /// Draw a CheckBox.
        /// </summary>
        /// <param name="_canvas">
        ///  drawing canvas
        /// </param>
        /// <param name="_isChecked">
        ///  checked state
        /// </param>
        /// <param name="_rct">
        ///  drawing bounds
        /// </param>
        public void DrawCheckBox(
            Graphics _canvas,
            Boolean _isChecked,
            Rectangle _rct
        )
        {
            System.Windows.Forms.VisualStyles.CheckBoxState _state ;

            if( _isChecked )
               _state = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal ;
            else
               _state = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal ;

            CheckBoxRenderer.DrawCheckBox(
                            _canvas                                  ,
                            new Point( _rct.Left, _rct.Top )         ,
                            _state
                            );
        }

        /// <summary>
        /// Draws a text.
        /// </summary>
        /// <param name="_canvas">
        ///  drawing canvas
        /// </param>
        /// <param name="_selected">
        ///  true if is a selected
        /// </param>
        /// <param name="_text">
        ///  text to be drawn
        /// </param>
        /// <param name="_rct">
        ///  drawing bounds
        /// </param>
        /// <param name="_font">
        ///  font to be used
        /// </param>
        /// <param name="_color">
        ///  text color
        /// </param>
        /// <param name="_rtl">
        ///  if true, then right-to-left rendering
        /// </param>
        public void DrawText(
            Graphics _canvas,
            Boolean _selected,
            String _text,
            Rectangle _rct,
            Font _font,
            Color _color,
            bool _rtl
        )
        {
            System.Windows.Forms.VisualStyles.VisualStyleElement _emen;

            if ( _selected ) 
               _emen =  System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Item.Selected ;
            else
               _emen =  System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Item.Normal ;

            if ( ( VisualStyleRenderer.IsSupported ) &&
                 ( VisualStyleRenderer.IsElementDefined( _emen ) ) )
            {
                VisualStyleRenderer _render = new VisualStyleRenderer( _emen );

                if (!_rtl)
                {
                    _render.DrawText(
                                    _canvas                                  ,
                                    _rct                                     ,
                                    _text                                    ,
                                    false                                    , 
                                    TextFormatFlags.SingleLine |
                                    TextFormatFlags.Left
                                    );
                }
                else
                {
                    _render.DrawText(
                        _canvas                                  ,
                        _rct                                     ,
                        _text                                    ,
                        false                                    , 
                        TextFormatFlags.SingleLine |
                        TextFormatFlags.Left
                        );
                }

            }
            else
            {
                if (!_rtl)
                {
                    _canvas.DrawString(
                                    _text                                    ,
                                    _font                                    ,
                                    new SolidBrush( _color )                 ,
                                    _rct.X                                   ,
                                    _rct.Y
                                    );
                }
                else
                {
                    StringFormat _format = StringFormat.GenericDefault ;

                    _canvas.DrawString(
                        _text                                    ,
                        _font                                    ,
                        new SolidBrush(_color)                   ,
                        _rct.X,
                        _rct.Y,
                        _format
                        );
                }
            }
        }

        /// <summary>
        /// Get text rectangle size.
        /// </summary>
        /// <param name="_canvas">
        ///  drawing canvas
        /// </param>
        /// <param name="_selected">
        ///  true if is a selected
        /// </param>
        /// <param name="_text">
        ///  text to be checked
        /// </param>
        /// <param name="_font">
        ///  font to be used
        /// </param>
        /// <returns>
        /// text size
        /// </returns>
        public Size GetTextExtent(
            Graphics _canvas,
            Boolean _selected,
            String _text,
            Font _font
        )
        {
            System.Windows.Forms.VisualStyles.VisualStyleElement _emen ;
            if (_selected)
               _emen =  System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Item.Selected ;
            else
               _emen =  System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Item.Normal ;

            Size _result;
            if ((VisualStyleRenderer.IsSupported) &&
                (VisualStyleRenderer.IsElementDefined(_emen)))
            {
                VisualStyleRenderer _render = new VisualStyleRenderer( _emen );

                Rectangle __result = _render.GetTextExtent(
                                                _canvas, _text, TextFormatFlags.Left
                                                );
                _result = new Size( __result.Width, __result.Height );
            }
            else
            {
                SizeF _resultF = _canvas.MeasureString( _text, _font ) ;
                _result = new Size(
                                  Convert.ToInt32( _resultF.Width ),
                                  Convert.ToInt32( _resultF.Height )
                                  );
            }

            return _result;
        }

        /// <summary>
        /// Draw a expanding marker.
        /// </summary>
        /// <param name="_canvas">
        ///  drawing canvas
        /// </param>
        /// <param name="_expanded">
        ///  true if is expanded
        /// </param>
        /// <param name="_rct">
        ///  drawing bounds
        /// </param>
        public void DrawExpandCollapseMarker(
            Graphics _canvas,
            Boolean _expanded,
            Rectangle _rct
        )
        {
            System.Windows.Forms.VisualStyles.VisualStyleElement _pic;
            if (_expanded)
                _pic = System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Glyph.Opened ;
            else
                _pic = System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Glyph.Closed ;

            if ( ( VisualStyleRenderer.IsSupported ) &&
                 ( VisualStyleRenderer.IsElementDefined( _pic ) ) )
            {
                VisualStyleRenderer _render = new VisualStyleRenderer( _pic );
                
                _render.DrawBackground(
                                      _canvas, _rct
                                      );
            }
            else
            {
                int _w = __Global.Max( 1, Convert.ToInt32( Math.Max( _canvas.DpiX, _canvas.DpiY ) / 96.0f ) ) ;

                _canvas.DrawRectangle(
                        new Pen( Color.Gray, _w ),
                        new Rectangle(
                                       _rct.Left ,
                                       _rct.Top  ,
                                       _rct.Width  - _w ,
                                       _rct.Height - _w
                                       )
                        );

                Color _color = Color.FromArgb(
                        5, 59, 112
                        );

                _canvas.DrawLine(
                        new Pen(
                                _color, _w
                                ),
                        new Point(
                                     _rct.Left + 2 * _w ,
                                     ( _rct.Top + _rct.Bottom ) / 2
                                     ),
                        new Point(
                                     _rct.Right - 3 * _w,
                                     ( _rct.Top + _rct.Bottom ) / 2
                                  )
                        );

                if( ! _expanded ) 
                    _canvas.DrawLine(
                            new Pen(
                                    _color, _w
                                    ),
                            new Point(
                                         ( _rct.Left + _rct.Right ) / 2,
                                         _rct.Top + 2 * _w
                                      ),
                            new Point(
                                         ( _rct.Left + _rct.Right ) / 2,
                                         _rct.Bottom - 3 * _w
                                      )
                            );
            }
        }

        /// <summary>
        ///  Standard item face on Theme.
        ///  Default value when VisualStyles system is not available.
        /// </summary>
        /// <returns>
        /// color of system Window
        /// </returns>
        public Color GetSysColor()
        {
            Color _result;
            System.Windows.Forms.VisualStyles.VisualStyleElement _element =
                  System.Windows.Forms.VisualStyles.VisualStyleElement.TreeView.Item.Normal;

            _element =
                  System.Windows.Forms.VisualStyles.VisualStyleElement.Window.Dialog.Normal ;

            if ( ( VisualStyleRenderer.IsSupported ) &&
                 ( VisualStyleRenderer.IsElementDefined(_element) ) )
            {
                VisualStyleRenderer _render  = new VisualStyleRenderer(_element) ;
                _result = _render.GetColor(System.Windows.Forms.VisualStyles.ColorProperty.FillColor);
            }
            else
              _result = SystemColors.Window ;

            return _result;
        }
    }

    /// <summary>
    /// WinForms canvas for the legend viewer.
    /// </summary>
    public class DRAROVEL_LegendViewerWinForms : DRAROVEL_LegendViewer, IDisposable
    {
        internal  DRAROVEL_ViewerBmp fViewer ;

        /// <inheritdoc/>
        protected internal override int fget_CustomPPI()
        {
            return fViewer.CustomPPI ;
        }

        /// <inheritdoc/>
        protected internal override void fset_CustomPPI(int _ppi)
        {
            fViewer.CustomPPI = _ppi ;

            if (
                   ( ( fViewer.Bitmap as Bitmap ).HorizontalResolution != _ppi ) ||
                   ( ( fViewer.Bitmap as Bitmap ).VerticalResolution != _ppi )
                )
                ( fViewer.Bitmap as Bitmap ).SetResolution(
                                              _ppi, _ppi
                                            );
        }

        /// <inheritdoc/>
        protected internal override DRAROVEL_Color fget_Color()
        {
            return fViewer.Color ;
        }

        /// <inheritdoc/>
        protected internal override void fset_Color(
                                         DRAROVEL_Color _color
                                        )
        {
            fViewer.Color = _color ;
        }

        /// <inheritdoc/>
        protected internal override DRAROVEL_Extent fget_VisibleExtent()
        {
            return fViewer.VisibleExtent ;
        }

        /// <inheritdoc/>
        protected internal override void fset_VisibleExtent(
                                         DRAROVEL_Extent _extent
                                        )
        {
            fViewer.VisibleExtent = _extent ;
        }

        /// <inheritdoc/>
        protected internal override object fget_NativeBitmap()
        {
            return fViewer.Bitmap ;
        }

        /// <inheritdoc/>
        protected internal override DRAROVEL_RendererAbstract fget_Renderer()
        {
            return fViewer.Renderer  ;
        }

        /// <inheritdoc/>
        protected internal override void fset_Renderer(
                                          DRAROVEL_RendererAbstract _rndr
                                         )
        {
            fViewer.Renderer  = _rndr ;
        }

        /// <inheritdoc/>
        protected internal void Dispose()
        {
           object _obj = fViewer ;
           __Global.FreeObject( ref _obj );
           fViewer = _obj as DRAROVEL_ViewerBmp ;
        }

        #region IDisposable

        void IDisposable.Dispose()
        {
           Dispose() ;
        }

        #endregion

        #region constructor
        /// <summary>
        /// Initilalize new instance of WinForms legend viewer.
        /// </summary>
        /// <param name="_width">
        /// canvas width in pixels
        /// </param>
        /// <param name="_height">
        /// canvas height in pixels
        /// </param>
        public DRAROVEL_LegendViewerWinForms( int   _width  ,
                                          int   _height
                                        )
        {
            fViewer = new DRAROVEL_ViewerBmp( _width, _height ) ;
        }
        #endregion

        #region publics
        /// <inheritdoc/>
        public override void Add(
            DRAROVEL_Layer _layer
            )
        {
            fViewer.Add( _layer ) ;
        }

        /// <inheritdoc/>
        public override int TwipsToPixels(
            int _size
            )
        {
            return fViewer.TwipsToPixels( _size ) ;
        }

        /// <inheritdoc/>
        public override int PixelsToTwips(
            int _size
            )
        {
            return fViewer.PixelsToTwips( _size ) ;
        }

        /// <inheritdoc/>
        public override void Draw()
        {
            fViewer.Draw() ;
        }
        #endregion
    }

    /// <summary>
    /// WinForms legend viewer factory class.
    /// </summary>
    public class DRAROVEL_LegendViewerFactoryWinForms : DRAROVEL_LegendViewerFactory
    {
        #region constructor

        /// <summary>
        /// Public constructor.
        /// </summary>
        public DRAROVEL_LegendViewerFactoryWinForms(
            )
        {
        }
        #endregion

        /// <inheritdoc/>
        public override DRAROVEL_LegendViewer CreateLegendViewer(int _width, int _height)
        {
            DRAROVEL_LegendViewer _result = new DRAROVEL_LegendViewerWinForms( _width, _height ) ;

            return  _result ;
        }

    }


    /// <summary>
    /// WinForms legend renderer class.
    /// </summary>
    public class DRAROVEL_LegendRendererWinForms : DRAROVEL_LegendRendererAbstract
    {
        internal  System.Windows.Forms.Control fControl                   ;
        internal  System.Windows.Forms.TreeView fTreeView                  ;
        internal  Color                         fBackColor                 ;
        internal  Color                         fForeColor                 ;
        internal  Font                          fFont                      ;
        internal  System.Drawing.Graphics       fContext                   ;
        internal  Bitmap                        fTemporaryContext          ;
        internal  DRAROVEL_StyleLayer               fStyle                     ;
        internal  Boolean                       fRTL                       ;
        internal  Color                         fBrushActiveColor          ;
        internal  Color                         fBrushColor                ;

        #region Protected

        /// <inheritdoc/>
        protected internal override void doDestroy()
        {
            object _obj = fFont ;
            __Global.FreeObject( ref _obj );
            fFont = _obj as Font ;

            base.doDestroy();
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="_control">
        /// control
        /// </param>
        public DRAROVEL_LegendRendererWinForms(
            Control _control
        )
        {
            fControl = _control ;

            if( fControl != null )
            {
                fTreeView = new System.Windows.Forms.TreeView() ;

                _control.Controls.Add( fTreeView ) ;

                Size _sz = fTreeView.Size ;

                fBackColor = fTreeView.BackColor ;
                fForeColor = fTreeView.ForeColor ;

                fFont      = new Font(
                                        fTreeView.Font,
                                        fTreeView.Font.Style
                                     );
                fTreeView.Visible = false ;
            }
            else
            {
                fBackColor = SystemColors.Window ;
                fForeColor = SystemColors.WindowText ;

                fFont      = new Font( "Verdana",
                                     8.0f
                                     ) ;
            }

            fContext   = null;
            fTemporaryContext = null ;

            fStyle       = new DRAROVEL_StyleLayer();

            fRTL         = false ;

            fBrushActiveColor = Color.White ;
            fBrushColor = Color.White ;
         }
        #endregion Constructor

        #region IExplorerRenderer methods

        /// <inheritdoc/>
        public virtual Color GetBackColor()
        {
            return fBackColor ;
        }

        /// <inheritdoc/>
        public virtual void SetBackColor(Color _value)
        {
            fBackColor = _value ;
        }

        /// <inheritdoc/>
        public virtual Color GetForeColor()
        {
            return fForeColor ;
        }

        /// <inheritdoc/>
        public virtual void SetForeColor(Color _value)
        {
            fForeColor = _value ;
        }

        /// <inheritdoc/>
        public virtual Font GetFont()
        {
            return fFont ;
        }

        /// <inheritdoc/>
        public virtual void SetFont( Font _value)
        {
            object _obj = fFont ;
            __Global.FreeObject( ref _obj );
            fFont = _obj as Font ;

            fFont = _value ;
        }

        /// <inheritdoc/>
        public virtual void SetFont( DRAROVEL_Font _value)
        {

            object _obj = fFont ;
            __Global.FreeObject( ref _obj );
            fFont = _obj as Font ;

            fFont = DRAROVEL_LegendRendererWinForms.FontToFont ( _value );

        }

        #region internals

        /// <summary>
        /// Get a selected background color used save as GetBGCOlor.
        /// </summary>
        /// <param name="_selected">
        /// if true the get color for selected element
        /// </param>
        public Color GetActualBackColor(Boolean _selected)
        {
            Color _result;

            if ( _selected )
                _result = Color.FromArgb( 204, 232, 255 );
            else
                if ( ( fTreeView != null ) && ( fBackColor == SystemColors.Window ) )
                    _result = fTreeView.BackColor;
                else
                    _result = fBackColor;

            return _result;
        }

        /// <summary>
        /// Get a selected font color used save as GetFontColor.
        /// </summary>
        /// <param name="_selected">
        /// if true the get color for selected element
        /// </param>
        public Color GetActualFontColor(Boolean _selected)
        {
            Color _result;

            if ( _selected )
                _result = Color.Black;
            else
                if ( ( fTreeView != null ) && ( fForeColor == SystemColors.WindowText ) )
                    _result = fTreeView.ForeColor;
                else
                    _result = fForeColor;

            return _result;
        }
        #endregion
        #endregion

        #region new public
        /// <summary>
        /// Set relative scale factor to current working area.
        /// </summary>
        /// <param name="_value">
        /// scale factor (default is 0)
        /// </param>
        public void SetScaleFactor( double _value )
        {
            fStyle.ScaleFactor = _value;
        }

        /// <summary>
        /// Creates a system output context.
        /// </summary>
        /// <param name="_canvas">
        /// drawing canvas
        /// </param>
        /// <param name="_rtl">
        /// if true then draw images and text in right-to-left orientation
        /// </param>
        public void CreateContext(
            System.Drawing.Graphics _canvas,
            Boolean _rtl
            )
        {

            fContext = _canvas ;
            fRTL = _rtl ;

        }

        /// <summary>
        /// Clear output context.
        /// </summary>
        public void FreeContext()
        {
            fContext = null ;
        }

        /// <inheritdoc/>
        public override DRAROVEL_Color GetBrushColor()
        {
            return __Global.GISColor( fBrushColor );
        }

        /// <inheritdoc/>
        public override void SetBrushColor(Boolean _selected)
        {
            DRAROVEL_LegendRendererWinForms _this = this;

            if ( fContext == null )
                return ;

            fBrushActiveColor =  _this.GetActualBackColor(_selected);
            fBrushColor = _this.GetActualBackColor(_selected);
        }

        /// <inheritdoc/>
        public override void DrawCheckBox(
            Boolean _checked,
            Rectangle _rect
            )
        {
            if ( fContext == null )
                return ;

            fStyle.DrawCheckBox(fContext, _checked, _rect);
        }

        /// <inheritdoc/>
        public override void DrawExpandCollapseMarker(
            Boolean _expanded,
            Rectangle _rect
            )
        {
            if ( fContext == null )
                return ;

            fStyle.DrawExpandCollapseMarker(fContext, _expanded, _rect);
        }

        /// <inheritdoc/>
        public override void DrawRectangle(
            Rectangle _rect
            )
        {
            if ( fContext == null )
                return ;

            fContext.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            fContext.FillRectangle(
                                  new SolidBrush( fBrushColor ),
                                  _rect
                                  );

            fContext.DrawRectangle(
                                  new Pen( fBrushActiveColor, 1 ),
                                  _rect
                                  );
        }

        /// <inheritdoc/>
        public override void DrawRectangle(
            int _left,
            int _top,
            int _width,
            int _height,
            DRAROVEL_Color _brush,
            DRAROVEL_Color _pen
            )
        {
            if ( fContext == null )
                return ;

            Pen   _pen_ = new Pen( __Global.WinFormsColor( _pen ), 1 );
            Brush _brush_ = new SolidBrush( __Global.WinFormsColor( _brush ) );

            try
            {
                fContext.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                fContext.FillRectangle( _brush_, _left, _top, _width, _height );

                fContext.DrawRectangle( _pen_  , _left, _top, _width, _height );
            }
            finally
            {
                _brush_.Dispose() ;
                _pen_.Dispose() ;
            }
        }

        /// <inheritdoc/>
        public override Point GetTextExtent(
            Boolean _selected,
            String _text
            )
        {
            Size _result;
            if (fTemporaryContext != null)
            {
                Graphics _graphic = Graphics.FromImage( fTemporaryContext ) ;
                try
                {
                    _result = fStyle.GetTextExtent( _graphic, _selected, _text, fFont ) ;
                }
                finally
                {
                     _graphic.Dispose() ;
                }
            }
            else
            {
                if ( fContext != null )
                    _result = fStyle.GetTextExtent( fContext, _selected, _text, fFont ) ;
                else
                {
                    var _bitmap = new Bitmap( 100, 100, System.Drawing.Imaging.PixelFormat.Format24bppRgb ) ;
                    Graphics _graphic = Graphics.FromImage( _bitmap ) ;
                    try
                    {
                        _result = fStyle.GetTextExtent( _graphic, _selected, _text, fFont ) ;
                    }
                    finally
                    {
                        _graphic.Dispose() ;
                        _bitmap.Dispose() ;
                    }
                }

            }

            return __Global.Point( _result.Width, _result.Height ) ;
        }

        /// <inheritdoc/>
        public override void DrawText(
            Boolean _selected,
            String _text,
            Rectangle _rect
            )
        {
            DRAROVEL_LegendRendererWinForms _this = this;

            if ( fContext == null )
                return ;

            if ( fTemporaryContext != null )
            {
                Graphics _graphic = Graphics.FromImage( fTemporaryContext );
                try
                {
#if DRAROVEL_NO_TEXTRENDERINGHINT
#else
                    if ( fBackColor == Color.FromArgb( 0, 0, 0, 0 ) )
                        _graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    else
                        _graphic.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
#endif
                    fStyle.DrawText(_graphic, _selected, _text, _rect, fFont, _this.GetActualFontColor(_selected), fRTL);
                }
                finally
                {
                    _graphic.Dispose();
                }
            }
            else
            {
#if DRAROVEL_NO_TEXTRENDERINGHINT
#else
                if ( fBackColor == Color.FromArgb( 0, 0, 0, 0 ) )
                    fContext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                else
                    fContext.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;
#endif
                fStyle.DrawText(fContext, _selected, _text, _rect, fFont, _this.GetActualFontColor(_selected), fRTL);
            }
        }

        /// <inheritdoc/>
        public override void DrawImage(
            object _bitmap,
            int    _left,
            int    _top,
            bool   _transparent
            )
        {
            if ( fContext == null )
                return ;

            if ( fTemporaryContext != null )
            {
                Graphics _g = Graphics.FromImage( fTemporaryContext );
                _g.DrawImage( _bitmap as Bitmap, _left, _top );
                _g.Dispose();
            }
            else
                fContext.DrawImage( _bitmap as Bitmap, _left, _top );
        }

        /// <inheritdoc/>
        public override void CreateTemporaryContext(int _width, int _height , int _ppi )
        {
            if ( fContext == null )
                return ;

            object _obj = fTemporaryContext ;
            __Global.FreeObject( ref _obj );
            fTemporaryContext = _obj as Bitmap ;

            fTemporaryContext = new Bitmap( _width, _height, System.Drawing.Imaging.PixelFormat.Format32bppArgb );

            if(  ( fTemporaryContext.HorizontalResolution != _ppi ) ||
                 ( fTemporaryContext.VerticalResolution != _ppi )
                )
                fTemporaryContext.SetResolution( _ppi, _ppi ) ;

            Graphics _graph = Graphics.FromImage(fTemporaryContext);

            _graph.Clear(fBrushColor);

            _graph.Dispose();
        }

        /// <inheritdoc/>
        public override void RenderTemporaryContext(
            int _left,
            int _top
            )
        {
            if ( fContext == null )
                return ;

            fContext.DrawImage(fTemporaryContext, _left, _top);

            object _obj = fTemporaryContext ;
            __Global.FreeObject( ref _obj );
            fTemporaryContext = _obj as Bitmap ;
        }

        /// <summary>
        /// Standard item face on Theme.
        /// Default value when VisualStyles system is not available.
        /// </summary>
        public Color GetSysColor()
        {
            return fStyle.GetSysColor();
        }
        #endregion

        #region FontToDRAROVEL_Font
        internal static Font FontToFont( DRAROVEL_Font _font )
        {
            FontStyle _style = new FontStyle();

            if( ( ( int ) _font.Style & 1 ) != 0 ) _style |= FontStyle.Bold;
            if( ( ( int ) _font.Style & 2 ) != 0 ) _style |= FontStyle.Italic;
            if( ( ( int ) _font.Style & 4 ) != 0 ) _style |= FontStyle.Underline;
            if( ( ( int ) _font.Style & 8 ) != 0 ) _style |= FontStyle.Strikeout;

            return new Font( _font.Name, _font.Size, _style ) ;
        }
        #endregion
    }
}
