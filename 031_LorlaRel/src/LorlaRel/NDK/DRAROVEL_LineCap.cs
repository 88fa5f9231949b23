namespace LorlaRel.NDK
{
	/// <summary>
	///   Shape drawn at the ends of a line.
	/// </summary>
	public enum DRAROVEL_LineCap
	{
		Flat,
		Square,
		Round
	}
}
