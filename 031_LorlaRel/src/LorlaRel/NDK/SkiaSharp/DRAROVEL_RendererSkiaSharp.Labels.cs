namespace LorlaRel.NDK.SkiaSharp
{
    public static partial class __Global
    {
        /// <summary>Registers a renderer under _name (see LorlaRel.NDK.__Global.RegisterRenderer).</summary>
        public static void RegisterRenderer( string _name, DRAROVEL_RendererAbstract.MetaClass _renderer )
        {
            LorlaRel.NDK.__Global.RegisterRenderer( _name, _renderer );
        }
    }

    public partial class DRAROVEL_RendererSkiaSharp
    {
        /// <summary>Tries the label of the context at _position (see CalculateLabelPosition).</summary>
        internal bool tryLabelPosition( ref LabelParams _ctx, DRAROVEL_LabelPosition _position )
        {
            return CalculateLabelPosition( _position, _ctx._shp, _ctx.params_label, _ctx.txt, _ctx.label_color,
                                           _ctx.label_alignment, _ctx.rct, _ctx.angle, _ctx.pt_origin_x, _ctx.pt_origin_y,
                                           _ctx.gap, _ctx.ssin, _ctx.scos, _ctx._savePoints, ref _ctx._points );
        }

        /// <summary>Draws the chart of _shp on the current canvas.</summary>
        internal void renderChart( DRAROVEL_Shape _shp )
        {
            renderChartInternal( _shp );
        }
    }
}
