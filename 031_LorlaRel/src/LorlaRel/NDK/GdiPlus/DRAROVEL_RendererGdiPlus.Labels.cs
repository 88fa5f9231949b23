namespace LorlaRel.NDK.GdiPlus
{
    public partial class DRAROVEL_RendererGdiPlus
    {
        /// <summary>Tries the label of the context at _position (see CalculateLabelPosition).</summary>
        internal bool tryLabelPosition( ref LabelContext _ctx, DRAROVEL_LabelPosition _position )
        {
            return CalculateLabelPosition( _position, _ctx._shp, _ctx.params_label, _ctx.txt, _ctx.params_label.Color,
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
