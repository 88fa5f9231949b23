/*
 * Carries a slope and intercept pair, serialized as JSON "slope" and "intercept".
 */
namespace ValvaRia.Spirallo2.Models;

using System.Text.Json.Serialization;

public class LaserCalibrationPayload {
	[JsonPropertyName("slope")]
	public double Slope { get; set; }

	[JsonPropertyName("intercept")]
	public double Intercept { get; set; }
}
