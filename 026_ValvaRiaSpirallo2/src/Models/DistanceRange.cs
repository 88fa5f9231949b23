namespace ValvaRia.Spirallo2.Models;

using System.Text.Json.Serialization;

/// <summary>
/// Represents a distance range in millimeters
/// </summary>
public class DistanceRange {
	[JsonPropertyName("from")]
	public double From { get; set; }

	[JsonPropertyName("to")]
	public double To { get; set; }

	public DistanceRange() { }

	/// <summary>
	/// No ordering check is made here; call IsValid to test it.
	/// </summary>
	public DistanceRange(double from, double to) {
		From = from;
		To = to;
	}

	/// <summary>
	/// Checks if the distance range is valid
	/// </summary>
	public bool IsValid() {
		// An empty range (From == To) and a reversed one are both invalid.
		return From < To;
	}

	/// <summary>
	/// String representation for debugging
	/// </summary>
	public override string ToString() {
		return $"{From:F1}-{To:F1}mm";
	}
}
