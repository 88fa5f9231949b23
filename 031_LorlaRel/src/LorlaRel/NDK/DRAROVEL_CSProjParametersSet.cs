namespace LorlaRel.NDK
{
	/// <summary>
	///   Bits of the parameters a projection takes (its ParametersSet); CentralMeridian,
	///   LatitudeOfOrigin, FalseEasting and FalseNorthing together give 15, with ScaleFactor 271.
	/// </summary>
	[System.Flags]
	public enum DRAROVEL_CSProjParametersSet
	{
		CentralMeridian          = 1 << 0,
		LatitudeOfOrigin         = 1 << 1,
		FalseEasting             = 1 << 2,
		FalseNorthing            = 1 << 3,
		StandardParallel_1       = 1 << 4,
		StandardParallel_2       = 1 << 5,
		PseudoStandardParallel_1 = 1 << 6,
		Zone                     = 1 << 7,
		ScaleFactor              = 1 << 8,
		LongitudeOfCenter        = 1 << 9,
		LatitudeOfCenter         = 1 << 10,
		Azimuth                  = 1 << 11,
		LongitudeOfPoint_1       = 1 << 12,
		LatitudeOfPoint_1        = 1 << 13,
		LongitudeOfPoint_2       = 1 << 14,
		LatitudeOfPoint_2        = 1 << 15,
		XScale                   = 1 << 16,
		YScale                   = 1 << 17,
		XYPlaneRotation          = 1 << 18
	}
}
