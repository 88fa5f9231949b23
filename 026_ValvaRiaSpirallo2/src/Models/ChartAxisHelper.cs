namespace ValvaRia.Spirallo2.Models;

using System;

/// <summary>
/// Picks readable round tick-interval values for a chart axis, derived from the
/// size of the displayed range.
/// </summary>
public static class ChartAxisHelper {
	/// <summary>
	/// Returns a tick interval (same length unit as <paramref name="rangeMetres"/>)
	/// giving roughly 8 ticks across the range, rounded to 1 / 2 / 5 / 10 × 10^n
	/// so the labels land on round values.
	/// </summary>
	/// <remarks>
	/// Returns 1.0 when <paramref name="rangeMetres"/> is zero or negative.
	/// </remarks>
	public static double PickNiceTickInterval(double rangeMetres) {
		// For example, a range of 100 gives 12.5, a magnitude of 10 and a normalized value of
		// 1.25, so the interval is 10.
		double raw = rangeMetres / 8d;
		// A NaN range gets past this check and produces NaN.
		if (raw <= 0d) return 1d;
		double magnitude = Math.Pow(10d, Math.Floor(Math.Log10(raw)));
		double normalized = raw / magnitude;
		double multiplier;
		// The cut-offs fall between the steps, so the nearest of 1, 2, 5 or 10 is picked; 8 gives
		// 10 of the next magnitude.
		if (normalized < 1.5) multiplier = 1d;
		else if (normalized < 3.5) multiplier = 2d;
		else if (normalized < 7.5) multiplier = 5d;
		else multiplier = 10d;
		return multiplier * magnitude;
	}
}
