using System;

namespace TORLATIX.Core;

/// <summary>
/// Small conversions and bit tests on raw database values. Partial, so other parts may add
/// the members they call in files of their own.
/// </summary>
public static partial class CoreLib
{
	/// <summary>
	/// Reads a Guid from a database value: a Guid, a 16-byte array (raw columns such as
	/// Oracle's RAW(16), in Guid.ToByteArray order) or a Guid string. null, DBNull and values
	/// that are none of these give defaultValue.
	/// </summary>
	public static Guid? ToGuid(object value, Guid? defaultValue = null)
	{
		switch (value)
		{
			case Guid g:
				return g;
			case byte[] bytes when bytes.Length == 16:
				return new Guid(bytes);
			case string s when Guid.TryParse(s, out var parsed):
				return parsed;
			default:
				return defaultValue;
		}
	}

	/// <summary>
	/// True when bit number bitNumber (0 = value 1, 7 = value 128) is set in value.
	/// </summary>
	public static bool BitTest(long value, int bitNumber)
	{
		if (bitNumber < 0 || bitNumber > 63)
			return false;
		return (value & (1L << bitNumber)) != 0;
	}
}
