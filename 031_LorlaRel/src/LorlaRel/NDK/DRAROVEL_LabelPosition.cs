namespace LorlaRel.NDK
{
	/// <summary>
	///   Label place relative to its anchor point; Flow follows the line.
	/// </summary>
	public enum DRAROVEL_LabelPosition
	{
		UpLeft,
		UpCenter,
		UpRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		DownLeft,
		DownCenter,
		DownRight,
		Flow
	}
}
