namespace LorlaRel.NDK
{
	/// <summary>
	///   Line style of a pen.
	/// </summary>
	public enum DRAROVEL_PenStyle
	{
		Solid,
		Dash,
		Dot,
		DashDot,
		DashDotDot,
		Clear
	}
}
