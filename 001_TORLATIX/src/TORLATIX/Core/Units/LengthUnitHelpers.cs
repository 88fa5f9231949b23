using System;

namespace TORLATIX.Core.Units
{
	public static class LengthUnitHelpers
	{
		/// <summary>
		/// The unit a text names: its enum name or the usual spellings and symbols ("m", "meter",
		/// "ft", "feet"), any case; null for an empty or unknown text.
		/// </summary>
		public static LengthUnit? ParseOrNull(string text)
		{
			switch (text?.Trim().ToLowerInvariant())
			{
				case "m":
				case "metre":
				case "meter":
				case "metres":
				case "meters":
					return LengthUnit.Metre;
				case "ft":
				case "foot":
				case "feet":
					return LengthUnit.Foot;
				default:
					return Enum.TryParse(text, true, out LengthUnit unit) && Enum.IsDefined(typeof(LengthUnit), unit) ? unit : (LengthUnit?)null;
			}
		}
	}
}
