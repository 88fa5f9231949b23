/*
 * Draws a polyline of screen points with a line symbol, using one of three methods that DrawLine
 * picks from the symbol's type. A DRAROVEL_SymbolLine is stroked as a dash pattern: do_shield
 * walks the points and cuts off one piece per pattern entry, and only the even entries are drawn.
 * A DRAROVEL_SymbolLineEx draws itself. Any other symbol is stamped repeatedly along the line:
 * do_prepare resamples the points at the symbol spacing into a growable buffer, then drawLineEx
 * steps along each resampled segment. The two parameter structs carry working state between these
 * helpers by ref.
 */
namespace LorlaRel.NDK
{
    using System;
    using System.Drawing;
    using LorlaRel.RTL;

    using static LorlaRel.NDK.__Global;
 
    /// <summary>
    ///   Helper class for drawing lines.
    /// </summary>
    public class DRAROVEL_SymbolLineHelper
    {
        /// <summary>
        /// Cursor state for dash cutting. pt1 is the current position on the line, and last_pos is
        /// the index of the last input vertex passed. buf and cnt hold the piece just cut, and size
        /// is the highest usable index in buf.
        /// </summary>
        internal struct DRAROVEL_SymbolLineShieldParams
        {
            public int cnt ;
            public int size ;
            public Point[] buf ;
            public DRAROVEL_Point pt1 ;
            public int last_pos ;
            public int _cnt ;
            public DRAROVEL_Point pt2 ;
            public Point[] _drawbuf ;
        }

        /// <summary>
        /// Working state for stamping. wdth is the spacing between symbols, and buf and cnt hold
        /// the resampled points, with size the highest usable index in buf. x and y are the
        /// candidate draw position, and rct is the canvas bounds.
        /// </summary>
        internal struct DRAROVEL_SymbolParams
        {
            public int x ;
            public Rectangle rct ;
            public DRAROVEL_SymbolAbstract _sym ;
            public int y ;
            public int size ;
            public Point[] buf ;
            public int cnt ;
            public Point[] _drawbuf ;
            public int j ;
            public Point pt_tmp ;
            public int _cnt ;
            public float wdth ;
        }

        /// <summary>
        ///   Draw a line using LineEx symbol (for performance reason).
        /// </summary>
        /// <param name="_viewer">
        ///   viewer object
        /// </param>
        /// <param name="_drawbuf">
        ///   poitns to draw 
        /// </param>
        /// <param name="_sym">
        ///   symbol definition
        /// </param>
        /// <param name="_cnt">
        ///   points count to draw
        /// </param>
        public static void DrawLine(
            IGIS_Viewer _viewer,
            Point[] _drawbuf,
            DRAROVEL_SymbolAbstract _sym,
            int _cnt
        )
        {
            // A non-positive count draws nothing. This check also keeps drawLine and do_prepare
            // from reading _drawbuf[0].
            if ( _cnt <= 0 )
                return;

            if ( _sym is DRAROVEL_SymbolLine )
                drawLine( _viewer, _drawbuf, _sym, _cnt ) ;
            else
                if ( _sym is DRAROVEL_SymbolLineEx )
                    (_sym as DRAROVEL_SymbolLineEx).DrawLine( _drawbuf, _cnt ) ;
                else
                    drawLineEx( _viewer, _drawbuf, _sym, _cnt ) ;
        }

        private static void drawLineEx(
            IGIS_Viewer _viewer,
            Point[] _drawbuf,
            DRAROVEL_SymbolAbstract _sym,
            int _cnt
        )
        {
            DRAROVEL_SymbolParams p ;
            float rad;
            int i ;
            float dd ;
            float cosr, sinr, deltax, deltay ;
            float grot ;

            p = new DRAROVEL_SymbolParams() ;
            p._sym = _sym ;
            p._drawbuf = _drawbuf ;
            p._cnt = _cnt ;

            deltax =  0 ;
            deltay =  0 ;
            p.rct = Rect( 0, 0, _viewer.ViewerParent.ControlCanvasWidth(), _viewer.ViewerParent.ControlCanvasHeight() );

            // The spacing is the symbol's extent along its own angle. The width and height are
            // each scaled by one trigonometric component, the larger absolute value is kept, and
            // markerGap is added. For example, a larger term of 10 with markerGap 2 gives wdth 12.
            SinCos( (float)p._sym.angle, ref deltax, ref deltay ) ;
            cosr = deltay * p._sym.getRealSymWidth() ;
            sinr = deltax * p._sym.getRealSymHeight() ;
            p.wdth = (float)( Max(Abs(cosr), Abs(sinr)) - 0 + p._sym.markerGap ) ;
            // The floor of 2 keeps the stepping loop below from advancing less than two pixels per
            // stamp.
            if ( p.wdth < 2 )
                p.wdth = 2 ;

            // shorten points
            do_prepare( ref p ) ;

            // The viewer rotation is subtracted from each angle passed to prepareRotate.
            grot = (float)(_viewer as IGIS_Viewer).RotationAngle ;
            // Walks the p.cnt - 1 segments of the resampled buffer, not the original points.
            for ( i = 0 ; i <= p.cnt - 2 ; i++ )
            {
                rad = (float)ArcTan2( p.buf[i + 1].Y - p.buf[i].Y, p.buf[i + 1].X - p.buf[i].X ) ;
                _sym.prepareRotate( rad - grot, false ) ;

                dd = (float)Sqrt( Sqr( p.buf[i + 1].Y - p.buf[i].Y ) + Sqr( p.buf[i + 1].X - p.buf[i].X ) ) ;
                SinCos( rad, ref deltax, ref deltay ) ;
                cosr = deltay * p.wdth ;
                sinr = deltax * p.wdth ;
                p.j = 0 ;
                // Stamps at offsets 0, wdth, 2·wdth and so on from the segment start, for as long
                // as the remaining length is at least wdth - 1. With a 25-pixel segment and wdth
                // 10, the symbol is drawn at offsets 0 and 10, and the remaining 5 pixels end the
                // loop.
                while ( dd >= p.wdth - 1 )
                {
                    p.x = (int)(TruncS( p.j * cosr ) + p.buf[i].X) ;
                    p.y = (int)(TruncS( p.j * sinr ) + p.buf[i].Y) ;

                    // Positions outside the enlarged canvas are skipped, but j still advances, so
                    // the spacing of later stamps is unchanged.
                    if ( can_draw( ref p ) )
                    {
                        // The final rotation is the segment direction plus the symbol's own angle,
                        // minus the viewer rotation.
                        _sym.prepareRotate( (float)(rad + _sym.angle - grot), false ) ;
                        _sym.Draw( p.x, p.y ) ;
                    }
                    dd = dd - p.wdth ;
                    ++p.j;
                }
            } // for i
        }

        private static void drawLine(
            IGIS_Viewer _viewer,
            Point[] _drawbuf,
            DRAROVEL_SymbolAbstract _sym,
            int _cnt
        )
        {
            DRAROVEL_SymbolLineShieldParams p ;
            int i, j, marker ;
            bool last ;
            DRAROVEL_Color col, back, old ;
            DRAROVEL_RendererAbstract renderer ;

            p = new DRAROVEL_SymbolLineShieldParams() ;
            p._cnt = _cnt ;
            p._drawbuf = _drawbuf ;
            renderer = _viewer.ViewerParent.ControlRenderer() as DRAROVEL_RendererAbstract ;

            // buf is still null here, so size starts at -1 and the first do_append allocates the
            // array.
            p.size = ( p.buf != null ? p.buf.Length : 0 ) - 1;
            p.last_pos = 0 ;

            i = 0 ;

            p.pt1 = GisPoint( p._drawbuf[0].X, p._drawbuf[0].Y ) ;

            col = _sym.color ;
            back = _viewer.Color ;

            // A markerGap array with at least two entries is read as alternating dash and gap
            // lengths. Otherwise the whole polyline is drawn at once with the symbol colour and
            // Size as the pen width.
            if ( ( (_sym as DRAROVEL_SymbolLine).markerGap != null ? (_sym as DRAROVEL_SymbolLine).markerGap.Length : 0 ) >= 2 )
            {
                do {
                    // Cycles through the pattern. With three entries, i = 0, 1, 2, 3 picks entries
                    // 0, 1, 2, 0.
                    marker = i % (1 + (_sym as DRAROVEL_SymbolLine).markerGap.Length-1) ;
                    j = (_sym as DRAROVEL_SymbolLine).markerGap[marker] ;
                    // Positive entries are twips, converted to pixels. Negative entries are
                    // multiples of the pen width, so -3 with Size 2 gives 6 pixels.
                    if ( j > 0 )
                        j = renderer.TwipsToPixels( j ) ;
                    else
                        j = Abs(j) * _sym.Size ;

                    // A zero length would never move the cursor along the line, so the pattern
                    // stops at such an entry.
                    if ( j == 0 )
                        break ;

                    last = do_shield( ref p, j ) ;
                    // Even entries are dashes and get stroked. Odd entries are gaps and only move
                    // the cursor.
                    if ( marker % 2 == 0 )
                    {
                        old = col ;
                        renderer.CanvasPen.Color = old ;
                        renderer.CanvasPen.Width = _sym.Size ;

                        renderer.CanvasDrawPolyLine( p.buf, p.cnt ) ;
                    }

                    // do_shield returns false once it has used up the vertices; the final piece
                    // has already been handled by then.
                    if ( !last )
                        break ;

                    ++i ;
                } while ( true ) ;
            }
            else
            {
                renderer.CanvasPen.Color = col ;
                renderer.CanvasPen.Width = _sym.Size ;
                renderer.CanvasDrawPolyLine( p._drawbuf, p._cnt ) ;
            }
        }

        /// <summary>
        /// Accepts a point inside the canvas rectangle grown by the symbol Size on every side. With
        /// an 800-pixel-wide canvas and Size 10, any x from -10 to 810 passes.
        /// </summary>
        private static bool can_draw(
            ref DRAROVEL_SymbolParams p
        )
        {
            bool b_val;

            b_val = false ;

            if ( p.x < p.rct.Left - p._sym.Size )
                return b_val;

            if ( p.x > p.rct.Right - 0 + p._sym.Size )
                return b_val;

            if ( p.y < p.rct.Top - p._sym.Size )
                return b_val;

            if ( p.y > p.rct.Bottom - 0 + p._sym.Size )
                return b_val;

            b_val = true ;

            return b_val;
        }

        /// <summary>
        /// Writes _pt at _idx, growing buf by one element when _idx is past the last usable index.
        /// Every caller passes p.cnt, which rises by one after each write, so one extra element is
        /// always enough.
        /// </summary>
        private static void append_buf(
            ref DRAROVEL_SymbolParams p,
            int _idx,
            Point _pt
        )
        {
            if ( _idx > p.size )
            {
                p.size++ ;
                int N = p.size + 1;
                Array.Resize( ref p.buf, N ) ;
            }
            p.buf[_idx] = _pt ;
        }


        /// <summary>
        /// Resamples _drawbuf into buf so that consecutive output points lie wdth apart, or a whole
        /// multiple of wdth apart. The first input point comes first and the last input point comes
        /// last.
        /// </summary>
        private static void do_prepare(
            ref DRAROVEL_SymbolParams p
        )
        {
            Point pt, pt1, pt2, pt3 ;
            float d ;
            int i ;

            pt2 = new Point() ;
            pt3 = new Point() ;

            // buf starts null, so size starts at -1 and the first append allocates the array.
            p.size = ( p.buf != null ? p.buf.Length : 0 ) - 1;
            p.cnt = 0 ;

            pt = p._drawbuf[0] ;
            append_buf( ref p, p.cnt, pt ) ;
            p.cnt++ ;

            p.j = 1 ;
            p.pt_tmp = pt ;

            // pt is the previous input vertex and pt_tmp the last point emitted. Each pass tests
            // the segment from pt to the next vertex, pt1, against a circle of radius wdth around
            // pt_tmp.
            while( p.j < p._cnt )
            {
                pt1 = p._drawbuf[p.j] ;
                i = LineCircleIntersection( pt, pt1, p.pt_tmp, p.wdth, ref pt2, ref pt3 ) ;
                // When the segment does not cross the circle (a result of 0 or less) and pt1 is
                // still within wdth of pt_tmp, the vertex is passed over without emitting a point.
                if ( ( i <= 0 ) && ( Sqrt( Sqr( 1.0 * Int( (pt1.X - p.pt_tmp.X) ) ) + Sqr( 1.0 * Int( (pt1.Y - p.pt_tmp.Y) ) ) ) <= p.wdth ) )
                {
                    pt = pt1 ;
                    p.j++ ;
                }
                else
                {
                    // Otherwise the crossing point pt2 becomes the next output point.
                    p.pt_tmp = pt2 ;
                    append_buf( ref p, p.cnt, p.pt_tmp ) ;
                    p.cnt++ ;
              
                    d = (float)Sqrt( Sqr( 1.0 * Int( (pt1.X - p.pt_tmp.X) ) ) +  Sqr( 1.0 * Int( (pt1.Y - p.pt_tmp.Y) ) ) ) ;
                    // If pt1 is still more than wdth away, the code jumps ahead by the largest
                    // whole multiple of wdth. For example, d = 35 with wdth 10 emits a point 30
                    // further along, leaving 5.
                    if ( p.wdth < d )
                    {
                        i = LineCircleIntersection( p.pt_tmp, pt1, p.pt_tmp, TruncS( d/p.wdth )*p.wdth, ref pt2, ref pt3 ) ;
                        // With no crossing the walk stops early. The last input point is still
                        // appended below.
                        if ( i == 0 )
                            break ;
                        p.pt_tmp = pt2 ;
                        append_buf( ref p, p.cnt, p.pt_tmp ) ;
                        p.cnt++ ;
                    }
                    pt = pt1 ;
                    p.j++ ;
                }
            }

            // Always ends on the last input point, so the stamped line reaches the end of the
            // polyline.
            append_buf( ref p, p.cnt, p._drawbuf[p._cnt - 1] ) ;
            p.cnt++ ;
        }

        /// <summary>
        /// Appends pt1, rounded to whole pixels, at index cnt, growing buf by one element when
        /// needed.
        /// </summary>
        private static void do_append(
            ref DRAROVEL_SymbolLineShieldParams p
        )
        {
            if ( p.cnt > p.size )
            {
                p.size++ ;
                int size = p.size + 1;
                Array.Resize( ref p.buf, size ) ;
            }
            p.buf[p.cnt] = LorlaRel.RTL.__Global.Point( (int)RoundS( p.pt1.X ), (int)RoundS( p.pt1.Y ) ) ;
            p.cnt++ ;
        }

        /// <summary>
        /// Cuts the next _length pixels of the line into buf, starting from the cursor pt1 and
        /// moving it forward. It returns true if the piece ends inside a segment and false when the
        /// last vertex is reached first. For example, with vertices (0,0), (10,0), (10,10) and
        /// length 15, it appends (0,0), (10,0) and (10,5), then returns true.
        /// </summary>
        private static bool do_shield(
            ref DRAROVEL_SymbolLineShieldParams p,
            int _length
        )
        {
            float l ;
            float length ;
            bool b_val;

            length = _length ;
            // Each piece starts at the current cursor, so consecutive pieces share their joining
            // point.
            p.cnt = 0 ;
            do_append( ref p ) ;

            while ( p.last_pos < p._cnt - 1 )
            {
                p.pt2 = GisPoint( p._drawbuf[p.last_pos + 1].X, p._drawbuf[p.last_pos + 1].Y ) ;

                l = (float)Sqrt( Sqr( p.pt1.X - p.pt2.X ) + Sqr( p.pt1.Y - p.pt2.Y ) ) ;
                // The piece ends inside this segment. pt1 moves the remaining length toward pt2,
                // while last_pos stays put, so the next call continues from this point.
                if ( length < l )
                {
                    p.pt1.X = length / l * ( p.pt2.X - p.pt1.X ) + p.pt1.X ;
                    p.pt1.Y = length / l * ( p.pt2.Y - p.pt1.Y ) + p.pt1.Y ;
                    do_append( ref p ) ;

                    b_val = true;
                    return b_val;
                }

                // The whole segment is used up: move to the vertex, record it and take its length
                // off what remains.
                p.pt1 = p.pt2 ;
                do_append( ref p ) ;

                p.last_pos++ ;
                length -= l ;
            }

            b_val = false;
            return b_val;
        }
    }
}
