namespace TORLATIX.Core;

public static partial class CoreLib
{
	/// <summary>
	/// A nullable database integer (e.g. OBS_CodeTypeFlags) as a plain one: null gives 0.
	/// </summary>
	public static long DataField(long? value)
	{
		return value ?? 0L;
	}
}
