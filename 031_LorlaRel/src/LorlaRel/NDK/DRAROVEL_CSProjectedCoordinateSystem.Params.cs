namespace LorlaRel.NDK
{
	public partial class DRAROVEL_CSProjectedCoordinateSystem
	{
		/// <summary>The projection whose parameters the system uses (All: a copy of them).</summary>
		public DRAROVEL_CSProjAbstract ProjectionParams
		{
			get { return Projection ; }
		}
	}

	public abstract partial class DRAROVEL_CSProjAbstract
	{
		/// <summary>A copy of all parameters of the projection.</summary>
		public DRAROVEL_CSProjParameters All
		{
			get { return FParameters.Copy() ; }
		}
	}
}
