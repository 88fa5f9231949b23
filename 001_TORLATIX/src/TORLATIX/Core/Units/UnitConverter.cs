using System;

namespace TORLATIX.Core.Units
{
	/// <summary>Converts lengths between the units a project keeps them in.</summary>
	public static class UnitConverter
	{
		private const decimal MetresPerFoot = 0.3048m;

		public static decimal Convert(decimal value, LengthUnit from, LengthUnit to)
		{
			if (from == to)
				return value;
			decimal metres = from == LengthUnit.Foot ? value * MetresPerFoot : value;
			return to == LengthUnit.Foot ? metres / MetresPerFoot : metres;
		}
	}
}
