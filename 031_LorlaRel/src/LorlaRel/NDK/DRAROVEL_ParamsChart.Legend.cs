namespace LorlaRel.NDK
{
	/// <summary>Kind of chart drawn at a shape.</summary>
	public enum DRAROVEL_ChartStyle
	{
		Pie,
		Bar
	}

	public partial class DRAROVEL_ParamsChart
	{
		internal bool FShowLegend ;
		internal DRAROVEL_ChartStyle FStyle = DRAROVEL_ChartStyle.Pie ;
		internal DRAROVEL_Color[] FColorsInternal = new DRAROVEL_Color[ 0 ] ;

		/// <summary>Is the chart listed in the legend.</summary>
		public bool ShowLegend { get { return FShowLegend ; } set { FShowLegend = value ; Touch() ; } }

		public DRAROVEL_ChartStyle Style { get { return FStyle ; } set { FStyle = value ; Touch() ; } }

		/// <summary>Colours of the chart's values, in their order.</summary>
		public DRAROVEL_Color[] ColorsInternal
		{
			get { return FColorsInternal ; }
			set { FColorsInternal = value ?? new DRAROVEL_Color[ 0 ] ; Touch() ; }
		}
	}
}
