// Stand-in for the data-exchange module: the common window of the asset management exchange formats (import or export).
using System;
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.DataExchange.AME.UI.Common
{
	public class AMEForm : ModuleStandInForm
	{
		protected AMEForm(string format, string mode)
			: base("ValvaRia " + format + " " + (mode ?? string.Empty).ToLowerInvariant())
		{
			Mode = mode;
		}

		/// <summary>IMPORT or EXPORT.</summary>
		public string Mode { get; }

		public bool MergeProjects => false;

		public Guid TargetProjectToMergeGuid => Guid.Empty;
	}
}
