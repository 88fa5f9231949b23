namespace TORLATIX.Core;

public static partial class CoreLib
{
	/// <summary>
	/// True when value carries every bit of mask; a null value carries none.
	/// </summary>
	public static bool BitMaskTest(long? value, long mask)
	{
		return value.HasValue && (value.Value & mask) == mask;
	}

	/// <summary>
	/// A nullable database number as a plain one: null gives 0.
	/// </summary>
	public static decimal DataField(decimal? value)
	{
		return value ?? 0m;
	}
}
