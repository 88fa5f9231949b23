namespace TORLATIX.ValvaRia.Database
{
	/// <summary>How a setting is written: only its first value (Scalar) or all its values (Write).</summary>
	public enum ConfigControl
	{
		Scalar,
		Write,
		/// <summary>The state of a check box: one value, like Scalar.</summary>
		CheckBox,
		/// <summary>A choice the user made (for example "do not ask again"): one value, like Scalar.</summary>
		User,
		/// <summary>A choice made for the local project's work (the validator's rule file): one value, like Scalar.</summary>
		LOCALPROJECT
	}
}
