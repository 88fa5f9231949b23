// Stand-in for the enterprise module of the web integration: the ribbon's enterprise project groups (work orders of the enterprise server); it holds none.
using System.Windows.Forms;

namespace TORLATIX.ValvaRia.WebIntegration.UI.Enterprise
{
	public class EnterpriseProjectGroupsControl : UserControl
	{
		/// <summary>Reloads the work orders from the enterprise server: not connected, so none.</summary>
		public void RefreshWorkOrders()
		{
		}

		/// <summary>Media can be uploaded only for an enterprise work order; there is none.</summary>
		public bool ShouldDisplayUploadMedia => false;
	}
}
