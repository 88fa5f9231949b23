namespace LorlaRel.NDK
{
	/// <summary>
	///   Pixel layout of a bitmap buffer.
	/// </summary>
	public enum DRAROVEL_BitmapFormat
	{
		Native,
		ARGB
	}
}
