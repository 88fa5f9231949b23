namespace LorlaRel.NDK
{
	/// <summary>
	///   How a colour map spreads colours over values: in steps or blended.
	/// </summary>
	public enum DRAROVEL_ColorMapMode
	{
		Discrete,
		Continuous
	}
}
