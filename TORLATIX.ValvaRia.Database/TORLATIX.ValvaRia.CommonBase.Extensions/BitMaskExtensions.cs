using TORLATIX.Core;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.ValvaRia.CommonBase.Extensions
{
	public static class BitMaskExtensions
	{
		/// <summary>True when the stored flags carry every bit of the mask; empty flags carry none.</summary>
		public static bool BitMaskTest(this long? value, long mask) => CoreLib.BitMaskTest(value, mask);

		/// <summary>The flag's bits as stored in OBS_CodeTypeFlags.</summary>
		public static long Value(this CodeTypeFlag flag) => (long)flag;
	}
}
