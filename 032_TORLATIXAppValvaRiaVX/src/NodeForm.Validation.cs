using System.Linq;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node;

namespace TORLATIX.App.ValvaRia.VX
{
	public partial class NodeForm
	{
		/// <summary>The grid row of the selected node; null while none is selected.</summary>
		public UltraGridRow CurrentGridRow => MainGrid.Grid.ActiveRow;

		/// <summary>The selected node's row model; null while none is selected.</summary>
		public NodeRowModel CurrentNodeRow => SelectedRow as NodeRowModel;
	}
}
