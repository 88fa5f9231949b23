namespace LorlaRel.NDK
{
    public partial class DRAROVEL_LayerVector
    {
        /// <summary>
        ///   The params section shape _shp is drawn with: the last visible section whose query
        ///   the shape meets (classes after their "other" section), else the default section.
        /// </summary>
        internal DRAROVEL_ParamsSectionVector sectionOf( DRAROVEL_Shape _shp )
        {
            if ( ParamsList.Count <= 1 ) return Params;
            for ( int i = ParamsList.Count - 1; i >= 0; i-- )
            {
                var s = ParamsList[ i ] as DRAROVEL_ParamsSectionVector;
                if ( s != null && s.Visible && __Global.GisShapeMeetsQuery( s.Query, _shp ) ) return s;
            }
            return Params;
        }
    }
}
