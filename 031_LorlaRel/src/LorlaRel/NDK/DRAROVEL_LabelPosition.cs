namespace LorlaRel.NDK
{
	/// <summary>
	///   Label place relative to its anchor point; Flow follows the line. A set of flags: the
	///   renderers try each place the set holds.
	/// </summary>
	[System.Flags]
	public enum DRAROVEL_LabelPosition
	{
		UpLeft = 1,
		UpCenter = 2,
		UpRight = 4,
		MiddleLeft = 8,
		MiddleCenter = 16,
		MiddleRight = 32,
		DownLeft = 64,
		DownCenter = 128,
		DownRight = 256,
		Flow = 512
	}
}
