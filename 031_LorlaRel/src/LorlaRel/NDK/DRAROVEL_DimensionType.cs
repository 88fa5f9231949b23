namespace LorlaRel.NDK
{
	/// <summary>
	///   Coordinate dimensions of a shape: plain XY, with Z, with a measure M, or both.
	/// </summary>
	public enum DRAROVEL_DimensionType
	{
		Unknown,
		XY,
		XYZ,
		XYM,
		XYZM
	}
}
