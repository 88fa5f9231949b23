namespace LorlaRel.NDK
{
	/// <summary>
	///   Fill style of a brush: solid, none, or a hatch pattern.
	/// </summary>
	public enum DRAROVEL_BrushStyle
	{
		Solid,
		Clear,
		Horizontal,
		Vertical,
		FDiagonal,
		BDiagonal,
		Cross,
		DiagCross
	}
}
