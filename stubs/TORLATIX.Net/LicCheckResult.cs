// Stand-in for TORLATIX.Net: answer of a module, feature or export check.
using TORLATIX.Net.Enums;

namespace TORLATIX.Net
{
	public class LicCheckResult
	{
		public LicCheckResult(LicResult value)
		{
			Value = value;
		}

		public LicResult Value { get; }
	}
}
