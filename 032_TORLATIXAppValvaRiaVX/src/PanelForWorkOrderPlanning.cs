using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The work order planning panel of a project form: the rehabilitation catalog it plans with. The
	/// project forms of this program hold no such panel yet.
	/// </summary>
	public class PanelForWorkOrderPlanning : UserControl
	{
		/// <summary>The chosen rehabilitation catalog; null while none is.</summary>
		public RehabCatalogKey CatalogHeader { get; set; }
	}

	/// <summary>The key of a rehabilitation catalog.</summary>
	public class RehabCatalogKey
	{
		public Guid Pk { get; set; }
	}
}
