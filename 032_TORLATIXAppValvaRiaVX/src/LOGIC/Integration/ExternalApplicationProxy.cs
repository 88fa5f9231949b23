using System;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.DataExchange.UI.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Integration
{
	/// <summary>
	/// Hands work to the merger (040), which runs as a program of its own and reports back; an import
	/// hands it the projects to merge. The merger is a Windows program and cannot be started here.
	/// </summary>
	public static class ExternalApplicationProxy
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.LOGIC.Integration.ExternalApplicationProxy";

		/// <summary>Starts the merger for an import's merge; gives the merged database, null when none was merged.</summary>
		public static string Initalize(ImportMergerParameters parameters, Action<string, string> reportProgress)
		{
			VXMessageBox.Show(Translation.Txt(CLASS_NAME, "MergerUnavailable", "The merger runs on Windows only; the projects were not merged."), "ValvaRia VX");
			return null;
		}
	}
}
