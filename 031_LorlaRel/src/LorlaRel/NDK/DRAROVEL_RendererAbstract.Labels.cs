using System;
using System.Drawing;

namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_RendererAbstract
    {
        /// <summary>Colours of the chart sectors, in turn.</summary>
        private static readonly DRAROVEL_Color[] chartColors =
        {
            DRAROVEL_Color.Red, DRAROVEL_Color.Blue, DRAROVEL_Color.Lime, DRAROVEL_Color.Yellow,
            DRAROVEL_Color.Fuchsia, DRAROVEL_Color.Aqua, DRAROVEL_Color.Olive, DRAROVEL_Color.Purple
        };

        /// <summary>
        ///   Places the label _txt at _position about the anchor (_origin_x, _origin_y), _gap
        ///   pixels away from it, in the text's size cut to the box _rct; with a rotation the
        ///   canvas is already turned about the anchor (_ssin, _scos of _angle). A place wholly off
        ///   the canvas is refused (false); otherwise the text is drawn with the canvas font and,
        ///   with _savePoints, the corners of its box are handed back in _points.
        /// </summary>
        protected internal bool CalculateLabelPosition( DRAROVEL_LabelPosition _position, DRAROVEL_Shape _shp,
                                                        DRAROVEL_ParamsLabel _params, string _txt, DRAROVEL_Color _color,
                                                        DRAROVEL_LabelAlignment _alignment, Rectangle _rct, double _angle,
                                                        int _origin_x, int _origin_y, int _gap, double _ssin, double _scos,
                                                        bool _savePoints, ref Point[] _points )
        {
            Point ext = CanvasTextExtent( _txt );
            int w = Math.Min( ext.X, Math.Max( 1, _rct.Width ) );
            int h = Math.Min( ext.Y, Math.Max( 1, _rct.Height ) );
            int lx, ly;
            switch ( _position )
            {
                case DRAROVEL_LabelPosition.UpLeft: lx = -_gap - w; ly = -_gap - h; break;
                case DRAROVEL_LabelPosition.UpCenter: lx = -w / 2; ly = -_gap - h; break;
                case DRAROVEL_LabelPosition.UpRight: lx = _gap; ly = -_gap - h; break;
                case DRAROVEL_LabelPosition.MiddleLeft: lx = -_gap - w; ly = -h / 2; break;
                case DRAROVEL_LabelPosition.MiddleRight: lx = _gap; ly = -h / 2; break;
                case DRAROVEL_LabelPosition.DownLeft: lx = -_gap - w; ly = _gap; break;
                case DRAROVEL_LabelPosition.DownCenter: lx = -w / 2; ly = _gap; break;
                case DRAROVEL_LabelPosition.DownRight: lx = _gap; ly = _gap; break;
                default: lx = -w / 2; ly = -h / 2; break;
            }

            bool rotated = _angle != 0;
            double s = rotated ? _ssin : 0, c = rotated ? _scos : 1;
            var corners = new Point[ 4 ];
            int[,] local = { { lx, ly }, { lx + w, ly }, { lx + w, ly + h }, { lx, ly + h } };
            int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
            for ( int i = 0; i < 4; i++ )
            {
                int x = _origin_x + (int)Math.Round( local[ i, 0 ] * c - local[ i, 1 ] * s );
                int y = _origin_y + (int)Math.Round( local[ i, 0 ] * s + local[ i, 1 ] * c );
                corners[ i ] = new Point( x, y );
                minX = Math.Min( minX, x ); minY = Math.Min( minY, y );
                maxX = Math.Max( maxX, x ); maxY = Math.Max( maxY, y );
            }
            if ( maxX < 0 || maxY < 0 || minX > FWidth || minY > FHeight )
                return false;

            Rectangle box = rotated ? new Rectangle( lx, ly, w, h )
                                    : new Rectangle( _origin_x + lx, _origin_y + ly, w, h );
            CanvasDrawText( box, _txt );
            if ( _savePoints )
                _points = corners;
            return true;
        }

        /// <summary>
        ///   Draws the chart of _shp: a pie of the values in its Params.Chart.Values (separated by
        ///   colons) at the shape's label point, Params.Chart.Size across.
        /// </summary>
        protected internal void renderChartInternal( DRAROVEL_Shape _shp )
        {
            DRAROVEL_ParamsSectionVector prm = _shp?.Params;
            if ( prm == null || prm.Chart.Size == 0 || string.IsNullOrEmpty( prm.Chart.Values ) ) return;
            var values = new System.Collections.Generic.List<double>();
            foreach ( string part in prm.Chart.Values.Split( ':' ) )
            {
                double v;
                if ( double.TryParse( part, System.Globalization.NumberStyles.Float,
                                      System.Globalization.CultureInfo.InvariantCulture, out v ) && v > 0 )
                    values.Add( v );
            }
            double sum = 0;
            foreach ( double v in values ) sum += v;
            if ( sum <= 0 ) return;

            DRAROVEL_Point ptg = _shp.PointOnShape();
            int ox = (int)Math.Round( ( ptg.X + FExtentX ) * FZoom );
            int oy = (int)Math.Round( ( -ptg.Y + FExtentY ) * FZoom );
            int radius = Math.Max( 1, TwipsToPixels( prm.Chart.Size ) / 2 );
            double a0 = 0;
            for ( int i = 0; i < values.Count; i++ )
            {
                double a1 = a0 + 2 * Math.PI * values[ i ] / sum;
                CanvasBrush.Color = chartColors[ i % chartColors.Length ];
                CanvasBrush.Style = DRAROVEL_BrushStyle.Solid;
                CanvasPen.Color = DRAROVEL_Color.Black;
                CanvasPen.Width = 1;
                CanvasDrawPie( a0, a1, radius, ox, oy );
                a0 = a1;
            }
        }
    }
}
