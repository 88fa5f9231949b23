namespace LorlaRel.NDK
{
	/// <summary>
	///   Kind of a coordinate system unit.
	/// </summary>
	public enum DRAROVEL_CSUnitsType
	{
		/// <summary>Lengths; the factor converts to metres.</summary>
		Linear,

		/// <summary>Angles; the factor converts to radians.</summary>
		Angular,
	}
}
