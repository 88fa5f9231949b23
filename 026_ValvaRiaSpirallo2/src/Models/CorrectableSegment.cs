namespace ValvaRia.Spirallo2.Models;

using System.Text.Json.Serialization;

/// <summary>
/// Represents a segment that can be corrected in a project
/// </summary>
public class CorrectableSegment {
	[JsonPropertyName("angle")]
	public AngularRange Angle { get; set; } = new();

	[JsonPropertyName("distance")]
	public DistanceRange? Distance { get; set; }

	/// <summary>
	/// Checks if the segment is valid
	/// </summary>
	public bool IsValid() {
		// A null distance means the whole length and counts as valid; a null angle is invalid even
		// though one is created by default.
		return Angle != null && Angle.IsValid() && (Distance == null || Distance.IsValid());
	}

	/// <summary>
	/// String representation for debugging
	/// </summary>
	public override string ToString() {
		string result = $"Angle: {Angle}";
		if (Distance != null) {
			// Printed raw, without the F1 format used by DistanceRange.ToString.
			result += $", Distance: {Distance.From}-{Distance.To}mm";
		}
		return result;
	}
}
