namespace LorlaRel.NDK
{
	/// <summary>
	///   Symbol drawn for a point marker.
	/// </summary>
	public enum DRAROVEL_MarkerStyle
	{
		Box,
		Circle,
		Cross,
		DiagCross,
		Triangle,
		TriangleUp,
		TriangleDown,
		TriangleLeft,
		TriangleRight,
		InvTriangle,
		LeftTriangle,
		RightTriangle,
		Square
	}
}
