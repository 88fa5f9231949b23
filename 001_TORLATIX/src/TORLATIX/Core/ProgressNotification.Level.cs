using TORLATIX.ProgressNotification;

namespace TORLATIX.Core;

public static partial class ProgressNotification
{
	/// <summary>
	/// A one-line notification with its level given as a number (0 info, 1 warning, 2 error).
	/// </summary>
	public static void ProgressSimple(object sender, int level, string text) =>
		ProgressSimple(sender, (TorlatixNotifyLevels)level, text);
}
