namespace LorlaRel.NDK
{
	public partial class DRAROVEL_ParamsSectionVector
	{
		internal DRAROVEL_ParamsRender FRender = new DRAROVEL_ParamsRender() ;

		/// <summary>Thematic rendering of the section (colours and sizes by a field's value).</summary>
		public DRAROVEL_ParamsRender Render { get { return FRender ; } }

		/// <summary>Index of the section in its layer's params list, found by the legend (DRAROVEL_LegendItemData).</summary>
		public int InternalIndex { get ; internal set ; }
	}
}
