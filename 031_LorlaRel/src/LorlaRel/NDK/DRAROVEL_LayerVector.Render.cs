namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerVector
    {
        /// <summary>Section handed to the renderer for the shape being drawn (refilled on each call).</summary>
        private DRAROVEL_ParamsSectionVector FRendered ;

        /// <summary>
        ///   The section shape _shp draws with (sectionOf), with its thematic render applied:
        ///   colours set to RenderColor and sizes set to GIS_RENDER_SIZE take the render's
        ///   colour and size for the shape's value. Without an active render, or without a
        ///   value, the section itself.
        /// </summary>
        internal DRAROVEL_ParamsSectionVector renderedSectionOf( DRAROVEL_Shape _shp )
        {
            DRAROVEL_ParamsSectionVector sec = sectionOf( _shp ) ;
            if ( sec == null || !sec.Render.IsActive ) return sec ;
            double v ;
            if ( !sec.Render.Evaluate( _shp, out v ) ) return sec ;
            double t = sec.Render.RampPosition( v ) ;
            if ( FRendered == null ) FRendered = new DRAROVEL_ParamsSectionVector() ;
            FRendered.Assign( sec ) ;
            applyRender( FRendered, sec.Render.ColorAt( t ), sec.Render.SizeAt( t ) ) ;
            return FRendered ;
        }

        /// <summary>In _r, colours set to RenderColor become _c and sizes set to GIS_RENDER_SIZE become _sz.</summary>
        internal static void applyRender( DRAROVEL_ParamsSectionVector _r, DRAROVEL_Color _c, int _sz )
        {
            uint rc = DRAROVEL_Color.RenderColor.ARGB ;
            int rs = DRAROVEL_ParamsRender.GIS_RENDER_SIZE ;
            if ( _r.FMarker.FColor.ARGB == rc ) _r.FMarker.FColor = _c ;
            if ( _r.FMarker.FOutlineColor.ARGB == rc ) _r.FMarker.FOutlineColor = _c ;
            if ( _r.FMarker.FSize == rs ) _r.FMarker.FSize = _sz ;
            if ( _r.FMarker.FOutlineWidth == rs ) _r.FMarker.FOutlineWidth = _sz ;
            if ( _r.FLine.FColor.ARGB == rc ) _r.FLine.FColor = _c ;
            if ( _r.FLine.FOutlineColor.ARGB == rc ) _r.FLine.FOutlineColor = _c ;
            if ( _r.FLine.FWidth == rs ) _r.FLine.FWidth = _sz ;
            if ( _r.FLine.FOutlineWidth == rs ) _r.FLine.FOutlineWidth = _sz ;
            if ( _r.FArea.FColor.ARGB == rc ) _r.FArea.FColor = _c ;
            if ( _r.FArea.FOutlineColor.ARGB == rc ) _r.FArea.FOutlineColor = _c ;
            if ( _r.FArea.FOutlineWidth == rs ) _r.FArea.FOutlineWidth = _sz ;
            if ( _r.FLabels.FColor.ARGB == rc ) _r.FLabels.FColor = _c ;
            if ( _r.FLabels.FFontColor.ARGB == rc ) _r.FLabels.FFontColor = _c ;
        }
    }
}
