// Stand-in for the data-exchange module: the import wizard for the exchange formats (its import may hand a merge to the merger program).
using System;
using TORLATIX.Data;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
	public class Wizard : ModuleStandInForm
	{
		public Wizard(string mode, bool userInterface, StartedFrom startedFrom, Func<ImportMergerParameters, Action<string, string>, string> startMerger, string sourceFile)
			: base("ValvaRia data exchange " + mode)
		{
		}

		/// <summary>Brings a database the import creates up to the program's schema; nothing is imported here.</summary>
		public Action<ConnectionInfo> UpdateDatabaseCallback { get; set; }

		public bool OpenProjectDespiteOfErrors => false;

		public bool MergeProjects => false;

		public Guid TargetProjectToMergeGuid => Guid.Empty;

		/// <summary>Whether a project the import registered is to be taken off the list again: none is.</summary>
		public bool DeleteProjectFromWCSYS => false;
	}
}
