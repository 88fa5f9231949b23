namespace LorlaRel.NDK
{
	/// <summary>
	///   Font style flags; combined by bit (Bold + Italic = 3).
	/// </summary>
	[System.Flags]
	public enum DRAROVEL_FontStyle
	{
		None = 0,
		Bold = 1,
		Italic = 2,
		Underline = 4,
		StrikeOut = 8
	}
}
