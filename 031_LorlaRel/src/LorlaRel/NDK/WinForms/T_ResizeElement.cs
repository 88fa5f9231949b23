/*
 * Represents one rectangular element on a print-template layout surface: it holds the element's
 * bounds, paints a preview of the layout element attached as UserData, and routes mouse clicks to
 * the nearest overlapping element. Paint builds a PaintParams from the bounds and the parent's
 * SizeRatio, then picks a static Draw helper by element type. The map, legend and north-arrow
 * helpers have subscribers render through the drawMap or drawControl delegates and keep the scaled
 * result in this element's one cachedBitmap, keyed by element index and pixel size.
 * ResolveMouseDown hit-tests a parent-coordinate point, MouseDown converts it back, and
 * HandleClick picks the target through FindNearestElement, raises its click event and records the
 * click position relative to it. InvalidateCache drops the cached bitmap and asks the parent to
 * repaint.
 */
using System;
using System.Drawing ;
using System.Windows.Forms ;
using System.Collections.Generic;
using System.Drawing.Drawing2D;

namespace LorlaRel.NDK.WinForms
{
    public class T_ResizeElement : DRAROVEL_BaseObjectDisposable
    {

        #region private

            /// <summary>
            /// Carries the click point into the recursive nearest-element search. x and y are in
            /// the parent's coordinates, not relative to this element, and owner supplies the
            /// ControlParent that is asked for the element under that point.
            /// </summary>
            internal struct ClickParams
            {
                public int x       ;
                public int y       ;
                public T_ResizeElement owner;
            }

            /// <summary>
            /// Returns the element whose nearest edge is closest to the click point, comparing
            /// _this with whatever the parent reports at the same point. The search recurses
            /// through that child. _found receives the winning edge distance, or -1 when _this is
            /// null. Example: if _this is 12 pixels from the point and the child chain yields 4,
            /// the child is returned with _found = 4. On a tie the outer element wins, because only
            /// a strictly smaller distance replaces it.
            /// </summary>
            internal static T_ResizeElement FindNearestElement (
                ref ClickParams _params,
                T_ResizeElement _this,
                ref int _found
            )
            {
                T_ResizeElement result = _this;
                T_ResizeElement child  ;
                int dist         ;
                int childfound = 0 ;

                // -1 marks "nothing found" for a null start element; every non-null path below
                // overwrites it.
                _found = -1 ;

                if ( _this == null ) return result ;

                dist = _this.CalculateDistance( _params.x, _params.y ) ;
                // _this is disabled only while the parent is queried and the recursion runs, and
                // the finally block re-enables it even if the lookup throws.
                _this.Enabled = false ;

                try {
                    child = _params.owner.ControlParent.ElementAtPos( _params.x, _params.y ) ;
                    if ( child != null ) {
                        child = T_ResizeElement.FindNearestElement( ref _params, child, ref childfound ) ;
                        // childfound is the distance reported by the recursive call for the child
                        // chain, so a deeper element is chosen only when it is strictly closer
                        // than this one.
                        if ( childfound < dist  ) {
                            result = child ;
                            _found = childfound ;
                        }
                        else {
                            _found = dist ;
                        }
                    }
                    else {
                        _found = dist ;
                    }
                } finally {
                    _this.Enabled = true ;
                }

                return result ;
            }

            #region internal struct PaintParams

                /// <summary>
                /// Per-paint state shared by all Draw helpers. x, y, w and h are the normalized
                /// pixel rectangle with non-negative width and height, ratio is the parent's
                /// SizeRatio used to convert between layout units and screen pixels, and elm is the
                /// layout element being drawn. It is passed by ref, so a helper that calls another
                /// hands on the same values.
                /// </summary>
                internal struct PaintParams
                {
                    public PaintEventArgs _e    ;
                    public int x                ;
                    public int y                ;
                    public int w                ;
                    public int h                ;
                    public T_ResizeElement owner ;
                    public DRAROVEL_PrintLayoutElement elm         ;
                    public double ratio         ;
                }

            #endregion internal struct PaintParams

            /// <summary>
            /// Draws the thin black dotted outline that marks an element as present but visually
            /// empty or transparent. Several helpers call it last so that it lies on top of their
            /// content.
            /// </summary>
            internal static void DrawDashedFrame ( ref PaintParams _params )
            {
                var pen       = new Pen( Color.Black, 1f ) ;
                float[] dashValues = null ;

                try {
                    pen.DashStyle = DashStyle.Custom ;
                    // Array.Resize on a null reference allocates a new two-element array. The
                    // pattern is 2 units drawn and then 3 units skipped, measured in multiples of
                    // the 1-pixel pen width.
                    Array.Resize( ref dashValues, 2 ) ;
                    dashValues[0] = 2 ;
                    dashValues[1] = 3 ;
                    pen.DashPattern = dashValues ;

                    _params._e.Graphics.DrawRectangle( pen, _params.x, _params.y, _params.w, _params.h ) ;
                } finally {
                    pen.Dispose() ;
                }
            }

            /// <summary>
            /// Draws a single line of text centred both horizontally and vertically in the element
            /// rectangle with a fixed 8-point Arial font. NoWrap keeps long text on one line,
            /// clipped to the layout rectangle instead of wrapping.
            /// </summary>
            internal static void DrawCenteredText ( ref PaintParams _params, String _value )
            {
                var font      = new Font( "Arial", 8.0f ) ;
                var brush     = new SolidBrush( SystemColors.WindowText ) ;
                var rect      = new Rectangle(
                                    _params.x,
                                    _params.y,
                                    _params.w,
                                    _params.h
                                ) ;
                var stringF   = new StringFormat() ;

                try {
                    stringF.Alignment = StringAlignment.Center ;
                    stringF.LineAlignment = StringAlignment.Center ;
                    stringF.FormatFlags = StringFormatFlags.NoWrap ;

                    _params._e.Graphics.DrawString(
                        _value, font, brush, rect, stringF
                    ) ;

                } finally {
                    stringF.Dispose() ;
                    brush.Dispose() ;
                    font.Dispose() ;
                }
            }

            /// <summary>
            /// Used in wireframe mode: draws a gray outline and then centres the element's Text in
            /// it, without any rendering of the layout element.
            /// </summary>
            internal static void DrawPlaceholder ( ref PaintParams _params )
            {
                var pen       = new Pen( new SolidBrush( Color.Gray ), 1f ) ;

                try {
                    _params._e.Graphics.DrawRectangle( pen, _params.x, _params.y, _params.w, _params.h ) ;
                } finally {
                    pen.Dispose() ;
                }

                DrawCenteredText ( ref _params, _params.owner.Text ) ;
            }

            /// <summary>
            /// Paints the element as plain white. Every helper falls back to it when there is
            /// nothing to render or the area is too small.
            /// </summary>
            internal static void DrawBlank ( ref PaintParams _params )
            {
                var brush     = new SolidBrush( Color.White ) ;
                var pen       = new Pen( Color.White, 1f ) ;

                try {
                    _params._e.Graphics.FillRectangle(
                        brush, _params.x, _params.y, _params.w, _params.h
                    ) ;

                    // The white outline is drawn after the fill because a 1-pixel GDI+ rectangle
                    // outline reaches one pixel further right and down than FillRectangle with the
                    // same numbers. Drawing both whites out any frame left there by an earlier
                    // paint.
                    _params._e.Graphics.DrawRectangle( pen, _params.x, _params.y, _params.w, _params.h ) ;
                } finally {
                    pen.Dispose() ;
                    brush.Dispose() ;
                }
            }

            /// <summary>
            /// Renders a map element by asking the drawMap subscriber for a bitmap at output
            /// resolution, scaling it to the on-screen rectangle and caching it. Later paints with
            /// the same element index and size reuse the cache without raising the event again.
            /// </summary>
            internal static void DrawMap ( ref PaintParams _params )
            {
                // A template without an entry at this index, or no drawMap subscriber, leaves
                // nothing to render.
                if (
                    ( _params.owner.Template[_params.elm.Index] == null  ) ||
                    ( _params.owner.drawMap == null )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                // Below 5 pixels in either direction the element is only blanked, which also keeps
                // tiny or zero sizes away from the bitmap request.
                if (
                    ( _params.w < 5 ) || ( _params.h < 5 )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                var rect = new Rectangle(
                               _params.x,
                               _params.y,
                               _params.w,
                               _params.h
                           ) ;

                // The cache is shared with the legend and north-arrow paths, so it is rebuilt
                // whenever the cached index or pixel size differs. Because img is created at
                // exactly w by h, a resize always misses the cache.
                if ( (
                       _params.owner.cachedBitmap == null ) ||
                     ( _params.owner.cachedIndex != _params.elm.Index ) ||
                     ( _params.w != _params.owner.cachedBitmap.Width ) ||
                     ( _params.h != _params.owner.cachedBitmap.Height ) )
                {
                    // Requested size = screen pixels × DpiX / 96 ÷ ratio. Both dimensions use
                    // DpiX. Example: w = 200, DpiX = 144, ratio = 0.5 gives 200 × 144 / 96 / 0.5 =
                    // 600 pixels.
                    var mapArgs = new T_DrawMapEventArgs(
                                      _params.elm,
                                      (int)LorlaRel.RTL.__Global.RoundS(
                                          _params.w  * _params._e.Graphics.DpiX / 96.0f / _params.ratio )  ,
                                      (int)LorlaRel.RTL.__Global.RoundS(
                                          _params.h  * _params._e.Graphics.DpiX / 96.0f / _params.ratio )
                                  ) ;

                    _params.owner.drawMap( _params.owner, mapArgs ) ;
                    // A subscriber that supplies no bitmap leaves the old cache in place and the
                    // area is blanked.
                    if ( mapArgs.Bitmap != null ) {
                        // The subscriber's bitmap is scaled down to the screen rectangle. The copy
                        // is what gets drawn and cached, so cachedBitmap.Width and Height match w
                        // and h for the next comparison.
                        var img = new Bitmap(( Image )mapArgs.Bitmap,
                                             new Size( _params.w, _params.h )) ;
                        _params._e.Graphics.DrawImage( img, rect ) ;

                        // The previous cached bitmap is passed to FreeObject through a local
                        // before the new image replaces it, so the field is overwritten with img
                        // whatever FreeObject does to the local.
                        Object oldCache = _params.owner.cachedBitmap ;
                        LorlaRel.RTL.__Global.FreeObject( ref oldCache );
                        _params.owner.cachedBitmap = img ;
                        _params.owner.cachedIndex = _params.elm.Index ;
                    }
                    else {
                        DrawBlank ( ref _params ) ;
                    }
                } else {
                    _params._e.Graphics.DrawImage( _params.owner.cachedBitmap, rect ) ;
                }

                // The dotted frame is added only when the template's viewer-colour flag for this
                // element is off.
                if ( !_params.owner.Template.get_GIS_UseViewerColor( _params.elm.Index ) ) {
                    T_ResizeElement.DrawDashedFrame( ref _params ) ;
                }
            }

            /// <summary>
            /// Renders a legend element through the drawControl subscriber, with the same caching
            /// scheme as DrawMap. It blanks the area if the template has no legend at this index,
            /// the legend is not a DRAROVEL_ControlLegend, it has no GIS_Viewer, there is no
            /// drawControl subscriber, or the rectangle is under 5 pixels. No dotted frame is drawn
            /// for legends.
            /// </summary>
            internal static void DrawLegend ( ref PaintParams _params )
            {
                if (
                    ( _params.owner.Template.get_GIS_Legend( _params.elm.Index ) == null )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                if (
                    !( _params.owner.Template.get_GIS_Legend( _params.elm.Index ) is DRAROVEL_ControlLegend )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                if (
                    ( _params.owner.Template.get_GIS_Legend( _params.elm.Index ) is DRAROVEL_ControlLegend ) &&
                    (
                        ( _params.owner.Template.get_GIS_Legend( _params.elm.Index ) as DRAROVEL_ControlLegend ).GIS_Viewer == null
                    )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                if (
                    ( _params.owner.drawControl == null )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                if (
                    ( _params.w < 5 ) || ( _params.h < 5 )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                var rect = new Rectangle(
                               _params.x,
                               _params.y,
                               _params.w,
                               _params.h
                           ) ;

                if ( (
                       _params.owner.cachedBitmap == null ) ||
                     ( _params.owner.cachedIndex != _params.elm.Index ) ||
                     ( _params.w != _params.owner.cachedBitmap.Width ) ||
                     ( _params.h != _params.owner.cachedBitmap.Height ) )
                {
                    // The off-screen bitmap is sized like the map request: w × DpiX / 96 ÷ ratio,
                    // with DpiX used for both axes. The subscriber draws into it through
                    // T_DrawControlEventArgs.
                    var bmp = new DRAROVEL_Bitmap((int)LorlaRel.RTL.__Global.RoundS( _params.w * _params._e.Graphics.DpiX / 96.0f / _params.ratio ),
                                              (int)LorlaRel.RTL.__Global.RoundS( _params.h * _params._e.Graphics.DpiX / 96.0f / _params.ratio ));

                    try {
                        var ctrlArgs = new T_DrawControlEventArgs(
                                           _params.elm,
                                           bmp
                                       ) ;

                        _params.owner.drawControl( _params.owner, ctrlArgs ) ;

                        // The subscriber's native bitmap is copied at screen size. This copy
                        // becomes the cache, while bmp itself is freed in the finally block
                        // whether or not drawing succeeded.
                        var img = new Bitmap(( Image )( ctrlArgs.Bitmap.NativeBitmap as Bitmap ),
                                             new Size( _params.w, _params.h )) ;
                        _params._e.Graphics.DrawImage( img, rect ) ;

                        Object oldCache = _params.owner.cachedBitmap ;
                        LorlaRel.RTL.__Global.FreeObject( ref oldCache );
                        _params.owner.cachedBitmap = img ;
                        _params.owner.cachedIndex = _params.elm.Index ;
                    } finally {
                        Object bmpObj = bmp ;
                        LorlaRel.RTL.__Global.FreeObject( ref bmpObj ) ;
                    }
                } else {
                    _params._e.Graphics.DrawImage( _params.owner.cachedBitmap, rect ) ;
                }
            }

            /// <summary>
            /// Renders a scale bar through drawControl. Unlike map, legend and north arrow, it
            /// never uses cachedBitmap: the control is rendered, scaled and drawn on every paint,
            /// and both the temporary bitmap and the scaled copy are freed right away. The first
            /// test blanks the area unless the template holds a DRAROVEL_ControlScale with a viewer
            /// at this index and a drawControl subscriber exists.
            /// </summary>
            internal static void DrawScale ( ref PaintParams _params )
            {
                if (
                    !(
                      ( _params.owner.Template.get_GIS_Scale( _params.elm.Index ) != null )
                       &&
                       ( _params.owner.Template.get_GIS_Scale( _params.elm.Index ) is DRAROVEL_ControlScale )
                       &&
                       ( (_params.owner.Template.get_GIS_Scale( _params.elm.Index ) as DRAROVEL_ControlScale )
                          .GIS_Viewer != null )
                    ) ||
                    ( _params.owner.drawControl == null )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                if (
                    ( _params.w < 5 ) || ( _params.h < 5 )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                var bmp = new DRAROVEL_Bitmap( (int)LorlaRel.RTL.__Global.RoundS( _params.w * _params._e.Graphics.DpiX / 96.0f / _params.ratio ),
                                           (int)LorlaRel.RTL.__Global.RoundS( _params.h * _params._e.Graphics.DpiX / 96.0f / _params.ratio ) );

                try {
                    var ctrlArgs = new T_DrawControlEventArgs(
                                       _params.elm,
                                       bmp
                                   ) ;

                    _params.owner.drawControl( _params.owner, ctrlArgs ) ;

                    var img = new Bitmap( ( Image )( ctrlArgs.Bitmap.NativeBitmap as Bitmap ), new Size( _params.w, _params.h ) ) ;
                    _params._e.Graphics.DrawImage( img,
                                                   new Rectangle( _params.x, _params.y, _params.w, _params.h )
                    ) ;
                    Object imgObj = img ;
                    LorlaRel.RTL.__Global.FreeObject( ref imgObj ) ;
                } finally {
                    Object bmpObj = bmp ;
                    LorlaRel.RTL.__Global.FreeObject( ref bmpObj ) ;
                }

                // A transparent scale bar gets the dotted frame so its bounds stay visible.
                if ( ( _params.owner.Template.get_GIS_Scale( _params.elm.Index ) as DRAROVEL_ControlScale ).Transparent ) {
                    T_ResizeElement.DrawDashedFrame( ref _params ) ;
                }
            }

            /// <summary>
            /// Renders a north arrow through drawControl and caches the result like DrawMap. The
            /// preconditions mirror DrawScale, and a transparent arrow gets the dotted frame.
            /// </summary>
            internal static void DrawNorthArrow ( ref PaintParams _params )
            {
                if (
                    !(
                      ( _params.owner.Template.get_GIS_NorthArrow( _params.elm.Index ) != null )&&
                       ( _params.owner.Template.get_GIS_NorthArrow( _params.elm.Index ) is DRAROVEL_ControlNorthArrow ) &&
                       ( (_params.owner.Template.get_GIS_NorthArrow( _params.elm.Index ) as DRAROVEL_ControlNorthArrow ).GIS_Viewer != null ) ) ||
                    ( _params.owner.drawControl == null )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                if (
                    ( _params.w < 5 ) || ( _params.h < 5 )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                var rect = new Rectangle(
                               _params.x,
                               _params.y,
                               _params.w,
                               _params.h
                           ) ;

                if ( (
                       _params.owner.cachedBitmap == null ) ||
                     ( _params.owner.cachedIndex != _params.elm.Index ) ||
                     ( _params.w != _params.owner.cachedBitmap.Width ) ||
                     ( _params.h != _params.owner.cachedBitmap.Height ) )
                {
                    // Here the requested bitmap size is only w ÷ ratio and h ÷ ratio, with no DPI
                    // factor. Example: w = 100, ratio = 0.5 gives 200.
                    var bmp = new DRAROVEL_Bitmap( (int)LorlaRel.RTL.__Global.RoundS( _params.w / _params.ratio ),
                                               (int)LorlaRel.RTL.__Global.RoundS( _params.h / _params.ratio )) ;

                    try {
                        var ctrlArgs = new T_DrawControlEventArgs(
                                           _params.elm,
                                           bmp
                                       ) ;

                        _params.owner.drawControl( _params.owner, ctrlArgs ) ;

                        var img = new Bitmap( ( Image )( ctrlArgs.Bitmap.NativeBitmap as Bitmap ), new Size( _params.w, _params.h ) ) ;
                        _params._e.Graphics.DrawImage( img, rect ) ;
                        Object oldCache = _params.owner.cachedBitmap ;
                        LorlaRel.RTL.__Global.FreeObject( ref oldCache );
                        _params.owner.cachedBitmap = img ;
                        _params.owner.cachedIndex = _params.elm.Index ;
                    } finally {
                        Object bmpObj = bmp ;
                        LorlaRel.RTL.__Global.FreeObject( ref bmpObj ) ;
                    }
                } else {
                    _params._e.Graphics.DrawImage( _params.owner.cachedBitmap, rect ) ;
                }

                if ( ( _params.owner.Template.get_GIS_NorthArrow( _params.elm.Index ) as DRAROVEL_ControlNorthArrow ).Transparent ) {
                    T_ResizeElement.DrawDashedFrame( ref _params ) ;
                }
            }

            /// <summary>
            /// Hands the live Graphics and the screen rectangle to the drawGraphic subscriber,
            /// which paints directly, with no bitmap or cache. The dotted frame is drawn afterwards
            /// on every call. If the handler leaves Drawn false, a bracketed "not defined" resource
            /// string is centred in the rectangle.
            /// </summary>
            internal static void DrawGraphic ( ref PaintParams _params )
            {
                if (
                    ( _params.owner.drawGraphic == null ) ||
                    ( _params.w < 5 ) || ( _params.h < 5 )
                )
                {
                    DrawBlank ( ref _params ) ;
                    return ;
                }

                var  gArgs = new T_DrawGraphicEventArgs(
                                 _params.elm,
                                 _params._e.Graphics,
                                 new Rectangle( _params.x, _params.y, _params.w, _params.h )
                             ) ;

                _params.owner.drawGraphic( _params.owner, gArgs ) ;

                T_ResizeElement.DrawDashedFrame( ref _params ) ;
                if ( !gArgs.Drawn ) {
                    DrawCenteredText (
                        ref _params,
                        "[" + __Global._rsrc( __Global.GIS_RS_TPL_DESIGNER_NOTDEFINED ) + "]"
                    ) ;
                }
            }

            /// <summary>
            /// Paints a box element: an optional fill and an optional frame whose width is
            /// converted from layout units to screen pixels. If neither was drawn, the dotted frame
            /// is drawn instead so that an empty box stays visible.
            /// </summary>
            internal static void DrawBox ( ref PaintParams _params )
            {
                bool doGround = false ;
                if (
                    ( ( _params.elm as DRAROVEL_PrintLayoutBox ).Color != DRAROVEL_Color.None )
                    )
                {
                    var brush = new SolidBrush(
                                    LorlaRel.RTL.__Global.WinFormsColor( ( _params.elm as DRAROVEL_PrintLayoutBox ).Color )
                                ) ;

                    try {
                        _params._e.Graphics.FillRectangle(
                            brush, _params.x, _params.y, _params.w, _params.h
                        ) ;
                    } finally {
                        brush.Dispose() ;
                    }
                    doGround = true ;
                }

                if ( ( _params.elm as DRAROVEL_PrintLayoutBox ).FrameColor != DRAROVEL_Color.None ) {
                    // The frame width is first converted to pixels at 96 DPI and then scaled by
                    // ratio, with a minimum of 1 pixel. A width that converts to 0 draws no frame
                    // at all.
                    int width = DRAROVEL_PrintUtils.ToPixels(
                                    ( _params.elm as DRAROVEL_PrintLayoutBox ).FrameWidth.Value,
                                    ( _params.elm as DRAROVEL_PrintLayoutBox ).FrameWidth.Units,
                                    96
                                ) ;

                    if ( width > 0 ) {
                        width = (int)LorlaRel.RTL.__Global.Max( 1L, LorlaRel.RTL.__Global.RoundS( width * _params.ratio ) ) ;

                        var pen   = new Pen( LorlaRel.RTL.__Global.WinFormsColor( ( _params.elm as DRAROVEL_PrintLayoutBox ).FrameColor ), width ) ;

                        try {
                            // The stroke is centred on the rectangle edge, so the rectangle is
                            // inset by half the pen width, pp on the top-left and p on the
                            // bottom-right, to keep the stroke inside the element. Example: width
                            // 4 gives pp = 2 and p = 1, and width 3 gives pp = p = 1.
                            var pp  = width / 2 ;
                            var p   = ( width - 1 ) / 2 ;

                            var rect =
                                LorlaRel.RTL.__Global.Rect(
                                    _params.x + pp,
                                    _params.y + pp,
                                    _params.x + _params.w - p,
                                    _params.y + _params.h - p
                                );

                            _params._e.Graphics.DrawRectangle(
                                pen,
                                rect
                            ) ;
                        } finally {
                            pen.Dispose() ;
                        }
                        doGround = true ;
                    }
                }

                if ( !doGround ) {
                    T_ResizeElement.DrawDashedFrame( ref _params ) ;
                }
            }

            /// <summary>
            /// Paints a text element: optional background, then the text in the element's font,
            /// colour and horizontal alignment, with no wrapping. The dotted frame is drawn only
            /// when there is no background colour.
            /// </summary>
            internal static void DrawText ( ref PaintParams _params )
            {
                var txtitem   = ( _params.elm as DRAROVEL_PrintLayoutText ) ;
                var rect      = new Rectangle(
                                    _params.x,
                                    _params.y,
                                    _params.w,
                                    _params.h
                                ) ;

                var stringF   = new StringFormat() ;

                // Only Center and RightJustify are mapped to something other than left alignment.
                // Any other value falls back to Near.
                switch ( txtitem.Align ) {
                    case DRAROVEL_LabelAlignment.Center :
                        stringF.Alignment = StringAlignment.Center ;
                        break ;
                    case DRAROVEL_LabelAlignment.RightJustify :
                        stringF.Alignment = StringAlignment.Far ;
                        break ;
                    default :
                        stringF.Alignment = StringAlignment.Near ;
                        break ;
                }

                stringF.FormatFlags = StringFormatFlags.NoWrap ;

                // The background is filled and outlined in the same colour, so that it covers the
                // extra right and bottom pixel row, as in DrawBlank.
                if ( txtitem.BackgroundColor != DRAROVEL_Color.None ) {
                    var brush = new SolidBrush(
                                    LorlaRel.RTL.__Global.WinFormsColor( txtitem.BackgroundColor )
                                ) ;

                    var pen       = new Pen(
                                        LorlaRel.RTL.__Global.WinFormsColor( txtitem.BackgroundColor ), 1f
                                    ) ;

                    try {
                        _params._e.Graphics.FillRectangle(
                            brush, _params.x, _params.y, _params.w, _params.h
                        ) ;

                        _params._e.Graphics.DrawRectangle( pen, _params.x, _params.y, _params.w, _params.h ) ;
                    } finally {
                        pen.Dispose() ;
                        brush.Dispose() ;
                    }
                }

                string tmp = "" ;
                // A positive Index selects a text held by the template. If the template returns an
                // empty string, Index is reset to 0 on the layout element itself, so this paint
                // and later ones use the element's own Text.
                if ( txtitem.Index > 0 ) {
                    if ( !LorlaRel.RTL.__Global.IsStringEmpty( _params.owner.template.get_Text( txtitem.Index ) ) ) {
                        tmp = _params.owner.template.get_Text( txtitem.Index ) ;
                    } else {
                        txtitem.Index = 0 ;
                    }
                }
                if ( txtitem.Index == 0 )
                {
                    tmp = txtitem.Text ;
                }

                if ( !LorlaRel.RTL.__Global.IsStringEmpty( tmp ) ) {
                    // Placeholders in the text are expanded through GisExpandLabel, with the
                    // template's GetField supplying the values.
                    tmp = __Global.GisExpandLabel( tmp, _params.owner.template.GetField) ;

                    var brush = new SolidBrush(
                        LorlaRel.RTL.__Global.WinFormsColor( ( _params.elm as DRAROVEL_PrintLayoutText ).Color )
                                    ) ;

                    // Font size in points = Size × ratio × 96 / DpiX, rounded, with a minimum of
                    // 1. Example: Size 12, ratio 0.5 and DpiX 96 give 6. At DpiX 192 the same
                    // values give 3.
                    var font      = new Font(
                                        ( _params.elm as DRAROVEL_PrintLayoutText ).Font,
                                        (float)LorlaRel.RTL.__Global.Max( 1L, LorlaRel.RTL.__Global.RoundS(
                                             ( _params.elm as DRAROVEL_PrintLayoutText ).Size * _params.ratio * 96.0 / _params._e.Graphics.DpiX
                                        ) ),
                                        LorlaRel.RTL.__Global.WinFormsFontStyle( ( _params.elm as DRAROVEL_PrintLayoutText ).Style )
                                    ) ;

                    try {
                        _params._e.Graphics.DrawString(
                            tmp, font, brush, rect, stringF
                        ) ;
                    } finally {
                        stringF.Dispose() ;
                        font.Dispose() ;
                        brush.Dispose() ;
                    }
                }

                if ( ( txtitem.BackgroundColor == DRAROVEL_Color.None ) ) {
                    T_ResizeElement.DrawDashedFrame( ref _params ) ;
                }
            }


        #endregion private

        #region internal

            /// <summary>
            /// Backing fields for Left, Top, Width and Height, in the parent control's pixel
            /// coordinates. Width and Height may be negative, and Paint normalizes them.
            /// </summary>
            internal int fLeft      ;
            internal int fTop      ;
            internal int fWidth      ;
            internal int fHeight      ;
            internal bool  fEnabled        ;
            internal String fText        ;

            /// <summary>
            /// Key of cachedBitmap: the layout-element index it was rendered for. Together with the
            /// bitmap's own Width and Height, it decides whether DrawMap, DrawLegend and
            /// DrawNorthArrow can reuse the image.
            /// </summary>
            internal int cachedIndex   ;
            internal System.Drawing.Bitmap cachedBitmap;

            /// <summary>
            /// Subscriber lists kept in internal fields, so other code in the assembly can invoke
            /// them directly. The public events below only combine or remove delegates on these
            /// fields.
            /// </summary>
            internal T_BoundsChangeEvent boundsChange;
            internal T_BoundsChangeExEvent boundsChangeEx;
            public event T_BoundsChangeEvent RealBoundsChangeEvent
            {
                add    { boundsChange = Delegate.Combine( boundsChange, value ) as T_BoundsChangeEvent;    }
                remove { boundsChange = Delegate.Remove ( boundsChange, value ) as T_BoundsChangeEvent; }
            }
            public event T_BoundsChangeExEvent RealBoundsChangeExEvent
            {
                add    { boundsChangeEx = Delegate.Combine( boundsChangeEx, value ) as T_BoundsChangeExEvent;    }
                remove { boundsChangeEx = Delegate.Remove ( boundsChangeEx, value ) as T_BoundsChangeExEvent; }
            }

            /// <summary>
            /// Invoked by the static Draw helpers through PaintParams.owner. A null field is
            /// treated as "no renderer", and the element is blanked.
            /// </summary>
            internal T_DrawMapEvent drawMap;
            internal T_DrawControlEvent drawControl;
            internal T_DrawGraphicEvent drawGraphic;
            public event T_DrawMapEvent DrawMapEvent
            {
                add    { drawMap = Delegate.Combine( drawMap, value ) as T_DrawMapEvent;  }
                remove { drawMap = Delegate.Remove ( drawMap, value ) as T_DrawMapEvent ; }
            }
            public event T_DrawControlEvent DrawControlEvent
            {
                add    { drawControl = Delegate.Combine( drawControl, value ) as T_DrawControlEvent;  }
                remove { drawControl = Delegate.Remove ( drawControl, value ) as T_DrawControlEvent ; }
            }
            public event T_DrawGraphicEvent DrawGraphicEvent
            {
                add    { drawGraphic = Delegate.Combine( drawGraphic, value ) as T_DrawGraphicEvent;  }
                remove { drawGraphic = Delegate.Remove ( drawGraphic, value ) as T_DrawGraphicEvent ; }
            }

            /// <summary>
            /// Position of the last routed click relative to this element's top-left corner. (-1,
            /// -1) means no click is recorded.
            /// </summary>
            internal Point mouseClickPos ;
            internal EventHandler clickHandler ;
            public event EventHandler ClickEvent
            {
                add    { clickHandler = Delegate.Combine( clickHandler, value ) as EventHandler ; }
                remove { clickHandler = Delegate.Remove ( clickHandler, value ) as EventHandler ; }
            }

            /// <summary>
            /// Layout template that supplies texts, legends, scales and north arrows by element
            /// index. It is also reachable through the Template property.
            /// </summary>
            internal DRAROVEL_TemplatePrint template;
            internal T_ControlPrintTemplate controlParent;
            public DRAROVEL_PrintLayoutElement UserData;

            /// <summary>
            /// Routes a click, given in parent coordinates, to the nearest element. That element's
            /// click event is raised, and the click is stored relative to its corner. Nothing
            /// happens while UserData is null.
            /// </summary>
            internal void HandleClick(
                int _x,
                int _y
            )
            {
                ClickParams _params = new ClickParams();

                #region variables

                    _params.owner = this ;
                    int found ;

                #endregion variables

                found = 0 ;
                if ( UserData != null ) {
                    _params.x = _x;
                    _params.y = _y;
                    T_ResizeElement subEl = T_ResizeElement.FindNearestElement(ref _params, this, ref found);
                    if (subEl != null) {
                        if (subEl.clickHandler != null)
                            subEl.clickHandler(subEl, new EventArgs());
                        // The stored position is relative to the chosen element. Example: a click
                        // at (130, 80) on an element at Left 100, Top 50 stores (30, 30).
                        subEl.SetMouseClickPos(_x - subEl.Left, _y - subEl.Top);
                    }
                }
            }

            /// <summary>
            /// Paints this element onto the parent's surface. It does nothing while painting is
            /// suspended, draws a placeholder in wireframe mode, and otherwise dispatches on
            /// UserData's element type. Types other than the seven listed draw nothing.
            /// </summary>
            protected internal void Paint(
                System.Windows.Forms.PaintEventArgs _e
            )
            {
                #region variables

                    T_ResizeElement _self = this ;

                    PaintParams _params = new PaintParams() ;

                #endregion variables

                _params._e = _e ;
                _params.owner = this ;

                if ( (__Global.Settings.PaintingSuspended)  )
                    return ;

                _params.ratio = _self.ControlParent.SizeRatio ;

                // Negative sizes are normalized to a positive rectangle. Example: Left 100 with
                // Width -40 gives x = 60 and w = 40.
                _params.x = Math.Min(_self.Left, _self.Left + _self.Width);
                _params.y = Math.Min(_self.Top, _self.Top + _self.Height);
                _params.w = Math.Abs(_self.Width);
                _params.h = Math.Abs(_self.Height);

                if ( ( __Global.Settings.Wireframe ) )
                {
                    T_ResizeElement.DrawPlaceholder( ref _params ) ;
                    return ;
                }


                // UserData is dereferenced here without a null test, so a non-wireframe paint
                // needs it assigned.
                _params.elm   = UserData;
                if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.Map ) {
                    T_ResizeElement.DrawMap( ref _params ) ;
                } else if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.Box ) {
                    T_ResizeElement.DrawBox( ref _params ) ;
                } else if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.Legend ) {
                    T_ResizeElement.DrawLegend( ref _params ) ;
                } else if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.Scale ) {
                    T_ResizeElement.DrawScale( ref _params ) ;
                } else if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.NorthArrow ) {
                    T_ResizeElement.DrawNorthArrow( ref _params ) ;
                } else if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.Graphic ) {
                    T_ResizeElement.DrawGraphic( ref _params ) ;
                } else if ( _params.elm.ElementType == DRAROVEL_PrintLayoutElementType.Text ) {
                    T_ResizeElement.DrawText( ref _params ) ;
                }
            }

            /// <summary>
            /// Accepts a point relative to this element. Only the left button is handled, and the
            /// point is converted back to parent coordinates by adding Left and Top before routing.
            /// </summary>
            protected internal void MouseDown(
               System.Windows.Forms.MouseEventArgs _e
            )
            {
                if ( _e.Button != MouseButtons.Left )
                    return;

                HandleClick(Left + _e.X, Top + _e.Y);

                Internal.LmG.l9zc();
            }

            public T_ResizeElement()
            {
                dz.M7xdy9o0nyDgeRAAAy();
                Internal.gSk.t6mT();
                fLeft     = 0 ;
                fTop      = 0 ;
                fWidth    = 0 ;
                fHeight   = 0 ;
                fEnabled  = true ;
                fText     = "" ;

                UserData = null ;

                cachedIndex  = 0 ;
                cachedBitmap = null ;

                mouseClickPos = new Point(-1, -1 );

                clickHandler = null ;

                boundsChange   = null ;
                boundsChangeEx = null ;
                template       = null ;
            }

            /// <summary>
            /// The cached preview bitmap is freed before the base class disposes. The field is then
            /// set back from the local that FreeObject received.
            /// </summary>
            public override void Dispose()
            {
                Object obj = cachedBitmap;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                cachedBitmap = (Bitmap)obj;
                base.Dispose() ;
            }

            public void ResetMouseClickPos(
            )
            {
                mouseClickPos = LorlaRel.RTL.__Global.Point ( -1, -1 ) ;
            }

            public void SetMouseClickPos(
                int _x,
                int _y
            )
            {
                mouseClickPos = LorlaRel.RTL.__Global.Point ( _x, _y ) ;
            }

            /// <summary>
            /// Discards the cached preview so the next paint raises the render event again, then
            /// asks the parent to repaint. Call it when the underlying map or control changes but
            /// the element's index and size do not.
            /// </summary>
            public void InvalidateCache
            (
            )
            {
                Object obj = cachedBitmap;
                LorlaRel.RTL.__Global.FreeObject( ref obj );
                cachedBitmap = (Bitmap)obj;
                Invalidate();
            }

            /// <summary>
            /// Repainting goes through controlParent, so ControlParent must be set before
            /// Invalidate or InvalidateCache is called.
            /// </summary>
            public void Invalidate()
            {
                controlParent.Repaint();
            }

            /// <summary>
            /// Hit-tests a parent-coordinate mouse event against this element's bounds and, on a
            /// hit, forwards it with element-relative coordinates. The range is half-open: with
            /// Left 10 and Width 20, X = 29 hits and X = 30 does not. _handled reports whether the
            /// point fell inside.
            /// </summary>
            public void ResolveMouseDown(
                System.Windows.Forms.MouseEventArgs _e,
                ref bool _handled
            )
            {
                T_ResizeElement _self = this ;

                _handled = false ;
                if(
                    ( _e.X >= _self.Left && _e.X < _self.Left + _self.Width ) &&
                    ( _e.Y >= _self.Top && _e.Y < _self.Top + _self.Height )
                )
                {
                _self.MouseDown(new MouseEventArgs(
                                                    _e.Button,
                                                    _e.Clicks,
                                                    _e.X - _self.Left,
                                                    _e.Y - _self.Top,
                                                    _e.Delta )) ;
                _handled = true ;
                }
            }

            /// <summary>
            /// Returns the smallest of the four distances from the point to the element's edge
            /// lines. Example: bounds Left 10, Top 20, Width 100, Height 50 and the point (15, 60)
            /// give 5, 40, 95 and 10, so the result is 5. The value is compared by
            /// FindNearestElement.
            /// </summary>
            public int CalculateDistance(
                   int _x,
                   int _y
                )
            {
                T_ResizeElement _self = this;
                int res = Math.Min(Math.Min(Math.Abs(_x - _self.Left), Math.Abs(_y - _self.Top)),
                    Math.Min(Math.Abs(_self.Left + _self.Width - _x), Math.Abs(_self.Top + _self.Height - _y)));

                return res;
            }

            public int Left
            {
                get
                {
                    return fLeft;
                }
                set
                {
                    fLeft = value ;
                }
            }

            public int Top
            {
                get
                {
                    return fTop;
                }
                set
                {
                    fTop = value ;
                }
            }

            public int Width
            {
                get
                {
                    return fWidth;
                }
                set
                {
                    fWidth = value ;
                }
            }

            public int Height
            {
                get
                {
                    return fHeight;
                }
                set
                {
                    fHeight = value ;
                }
            }

            /// <summary>
            /// Cleared by FindNearestElement while it queries the parent, and set back afterwards.
            /// </summary>
            public bool Enabled
            {
               get
                {
                    return fEnabled;
               }
               set
               {
                    fEnabled = value ;
               }
            }

            public String Text
            {
                get
                {
                    return fText;
                }
                set
                {
                    fText = value ;
                }
            }

            public T_ControlPrintTemplate ControlParent
            {
                get
                {
                    return controlParent;
                }
                set
                {
                    controlParent    = value ;
                }
            }

            public DRAROVEL_TemplatePrint Template
            {
                get
                {
                    return template;
                }
                set
                {
                    template    = value ;
                }
            }

            /// <summary>
            /// Read-only. It is changed only through SetMouseClickPos and ResetMouseClickPos, or by
            /// HandleClick.
            /// </summary>
            public Point MouseClickPos
            {
                get {
                    return mouseClickPos ;
                }
            }
        #endregion internal
    }
}
