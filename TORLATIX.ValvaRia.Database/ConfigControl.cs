namespace TORLATIX.ValvaRia.Database
{
	/// <summary>How a setting is written: only its first value (Scalar) or all its values (Write).</summary>
	public enum ConfigControl
	{
		Scalar,
		Write
	}
}
