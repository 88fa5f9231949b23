namespace LorlaRel.NDK
{
	/// <summary>
	///   Shape drawn where two line segments meet.
	/// </summary>
	public enum DRAROVEL_LineJoin
	{
		Bevel,
		Miter,
		Round
	}
}
