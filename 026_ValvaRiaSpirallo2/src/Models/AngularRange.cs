namespace ValvaRia.Spirallo2.Models;

using System.Text.Json.Serialization;

/// <summary>
/// Represents an angular range in degrees, supporting wrapping around 360°
/// </summary>
public class AngularRange {
	[JsonPropertyName("from")]
	public int From { get; set; }

	[JsonPropertyName("to")]
	public int To { get; set; }

	public AngularRange() { }

	public AngularRange(int from, int to) {
		From = from;
		To = to;
	}

	/// <summary>
	/// Returns true if this range crosses the 0°/360° boundary (e.g. 350° → 20°).
	/// </summary>
	[JsonIgnore]
	public bool CrossesZeroBoundary => From > To;

	/// <summary>
	/// Returns the width of the range in degrees, accounting for boundary crossing
	/// </summary>
	public int GetWidth() {
		// Adding 360 keeps the modulo non-negative; for example 350 to 20 gives (20 - 350 + 360) %
		// 360 = 30. A range with From == To has width 0.
		return (To - From + 360) % 360;
	}

	/// <summary>
	/// Checks if the angular range is valid (both values between 0-359)
	/// </summary>
	public bool IsValid() {
		return From >= 0 && From < 360 && To >= 0 && To < 360;
	}

	/// <summary>
	/// Returns true if <paramref name="angle"/> (0–359°) falls within this range,
	/// correctly handling the 0°/360° boundary wrap.
	/// </summary>
	public bool ContainsAngle(int angle) {
		if (angle < 0 || angle >= 360) return false;
		if (CrossesZeroBoundary) {
			// For a wrapped range such as 350 to 20, both 355 and 10 match, with both ends
			// included.
			return angle >= From || angle <= To;
		}

		return angle >= From && angle <= To;
	}

	/// <summary>
	/// String representation for debugging
	/// </summary>
	public override string ToString() {
		if (CrossesZeroBoundary) {
			return $"{From}° → 360° → {To}°";
		}

		return $"{From}° → {To}°";
	}
}
