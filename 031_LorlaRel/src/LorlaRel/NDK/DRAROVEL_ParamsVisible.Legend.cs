namespace LorlaRel.NDK
{
	public abstract partial class DRAROVEL_ParamsVisible
	{
		internal bool FShowLegend = true ;

		/// <summary>Is the item shown in the legend.</summary>
		public bool ShowLegend
		{
			get { return FShowLegend ; }
			set { FShowLegend = value ; Touch() ; }
		}
	}
}
