using System;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The work order positions panel of a project form, which runs the rehabilitation logic queries
	/// of its catalog. The project forms of this program hold no such panel yet.
	/// </summary>
	public class PanelForWorkOrderPositions : UserControl
	{
		/// <summary>Runs the panel's logic queries; what they run is given by Query.</summary>
		public Action Query { get; set; }

		public void ExecuteQuery() => Query?.Invoke();
	}
}
