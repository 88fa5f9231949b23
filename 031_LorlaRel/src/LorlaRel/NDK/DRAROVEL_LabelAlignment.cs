namespace LorlaRel.NDK
{
	/// <summary>
	///   Text alignment inside a label; Follow bends the text along the line.
	/// </summary>
	public enum DRAROVEL_LabelAlignment
	{
		Single,
		LeftJustify,
		Center,
		RightJustify,
		Follow
	}
}
