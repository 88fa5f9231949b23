using System.Globalization;

namespace TORLATIX.Core;

/// <summary>
/// Number conversions for texts typed or stored with either "." or "," as decimal separator.
/// </summary>
public static class clsNum
{
	/// <summary>
	/// "1.5" and "1,5" both give 1.5; empty or unreadable text gives 0.
	/// </summary>
	public static float ToSng(string value)
	{
		if (string.IsNullOrWhiteSpace(value))
			return 0f;
		return float.TryParse(value.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0f;
	}
}
