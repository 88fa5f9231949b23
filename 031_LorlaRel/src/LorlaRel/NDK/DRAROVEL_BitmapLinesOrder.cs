namespace LorlaRel.NDK
{
	/// <summary>
	///   Order of the scan lines in a bitmap buffer.
	/// </summary>
	public enum DRAROVEL_BitmapLinesOrder
	{
		Native,
		Down,
		Up
	}
}
