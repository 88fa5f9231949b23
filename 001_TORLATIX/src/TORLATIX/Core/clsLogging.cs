using TORLATIX.Core.Logs;

namespace TORLATIX.Core;

/// <summary>
/// Message log of the older program parts: each entry names its message type, class kind, class
/// and function, and goes to the general log file through <see cref="Logger"/>.
/// </summary>
public static class clsLogging
{
	/// <summary>
	/// The type of a message. MsgError and MsgWarning are written as errors and warnings, all
	/// other types as information.
	/// </summary>
	public enum enmMsgTypes
	{
		clmFlowInfo,
		Com,
		Comm,
		CommData,
		CommDetail,
		MsgError,
		MsgWarning,
		ProtExternal
	}

	/// <summary>
	/// Writes the message whatever the debug switch says (Info, not Debug), as
	/// "[OSD/Comm] function: text".
	/// </summary>
	public static void WriteForcedMsg(enmMsgTypes msgType, clsCore.enmClassTypes classType, string className, string functionName, string message)
	{
		var logger = Logger.Get(className, VXComponent.VXGeneral);
		var text = "[" + classType + "/" + msgType + "] " + functionName + ": " + message;
		switch (msgType)
		{
			case enmMsgTypes.MsgError:
				logger.Error(text);
				break;
			case enmMsgTypes.MsgWarning:
				logger.Warning(text);
				break;
			default:
				logger.Info(text);
				break;
		}
	}
}
