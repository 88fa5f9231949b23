namespace LorlaRel.NDK
{
	/// <summary>
	///   Angle constants of the projection formulas.
	/// </summary>
	internal static class Consts
	{
		public const double HALF_PI = System.Math.PI / 2;
		public const double QUARTER_PI = System.Math.PI / 4;
	}
}
