namespace LorlaRel.NDK
{
    public abstract partial class DRAROVEL_Layer
    {
        private DRAROVEL_StatisticsAbstract FStatistics ;

        /// <summary>Statistics of the layer's fields (vector) or bands (grid); see DRAROVEL_StatisticsLayer.</summary>
        public DRAROVEL_StatisticsAbstract Statistics
        {
            get
            {
                if ( FStatistics == null ) FStatistics = new DRAROVEL_StatisticsLayer( this ) ;
                return FStatistics ;
            }
        }

        /// <summary>True when statistics were asked and are not calculated yet.</summary>
        public bool MustCalculateStatistics()
        {
            return FStatistics != null && FStatistics.Modified ;
        }

        /// <summary>The layer is left out of the legend and its printout.</summary>
        public bool HideFromLegend { get ; set ; }
    }
}
