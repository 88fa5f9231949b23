namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsSection
	{
		internal string FQuery = "" ;
		internal string FLegend = "" ;

		/// <summary>
		///   SQL condition choosing the shapes drawn with this section (empty: all).
		/// </summary>
		public string Query
		{
			get { return FQuery ; }
			set { FQuery = value ?? "" ; Touch() ; }
		}

		/// <summary>Text of the section in the legend.</summary>
		public string Legend
		{
			get { return FLegend ; }
			set { FLegend = value ?? "" ; Touch() ; }
		}
	}
}
