namespace TORLATIX.ValvaRia.Database
{
	/// <summary>The settings all of the program's windows share, kept in the section CommonSection.</summary>
	public static class BaseConfigCommonExtensions
	{
		public const string CommonSection = "[Common]";

		/// <summary>The values of a common setting; none when it is not set.</summary>
		public static object[] GetCommon(this BaseConfig config, string key) => config.Get(CommonSection, key, null, false, false);

		public static void SetCommon(this BaseConfig config, string key, ConfigControl control, params object[] values) => config.Set(CommonSection, key, control, values);
	}
}
