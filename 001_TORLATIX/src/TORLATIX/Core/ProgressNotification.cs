using System;
using TORLATIX.Core.Logs;

namespace TORLATIX.Core;

public static partial class ProgressNotification
{
	/// <summary>
	/// Reports an exception raised while work goes on: it is written to the general log under
	/// the sender's type together with its origin.
	/// </summary>
	public static void ProgressException(object sender, TORLATIXGeneralException ex)
	{
		var origin = string.IsNullOrEmpty(ex?.FunctionName) ? "" : $"{ex.AssemblyName}.{ex.FunctionName} ({ex.Number})";
		Logger.Get(VXComponent.VXGeneral, sender).Exception(ex, origin);
	}
}
