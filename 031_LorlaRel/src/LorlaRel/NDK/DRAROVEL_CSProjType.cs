namespace LorlaRel.NDK
{
	/// <summary>
	///   Kind of surface a projection maps onto.
	/// </summary>
	public enum DRAROVEL_CSProjType
	{
		Unknown,
		Azimuthal,
		Conical
	}
}
