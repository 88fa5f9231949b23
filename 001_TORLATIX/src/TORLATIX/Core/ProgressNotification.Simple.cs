using System;
using TORLATIX.Core.Logs;
using TORLATIX.ProgressNotification;

namespace TORLATIX.Core;

public static partial class ProgressNotification
{
	/// <summary>
	/// Raised for every simple notification, so a user interface can show it.
	/// </summary>
	public static event Action<object, TorlatixNotifyLevels, string> SimpleNotified;

	/// <summary>
	/// A one-line notification: written to the general log at its level under the sender's type,
	/// then handed to the subscribers of <see cref="SimpleNotified"/>.
	/// </summary>
	public static void ProgressSimple(object sender, TorlatixNotifyLevels level, string text)
	{
		var logger = sender == null ? Logger.Get("ProgressNotification") : Logger.Get(VXComponent.VXGeneral, sender);
		switch (level)
		{
			case TorlatixNotifyLevels.Error:
				logger.Error(text);
				break;
			case TorlatixNotifyLevels.Warning:
				logger.Warning(text);
				break;
			default:
				logger.Info(text);
				break;
		}
		SimpleNotified?.Invoke(sender, level, text);
	}
}
