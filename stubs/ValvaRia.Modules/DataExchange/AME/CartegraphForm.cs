// Stand-in for the data-exchange module: the Cartegraph exchange format.
using TORLATIX.ValvaRia.DataExchange.AME.UI.Common;

namespace TORLATIX.ValvaRia.DataExchange.AME.UI.Cartegraph
{
	public class CartegraphForm : AMEForm
	{
		public CartegraphForm(string mode)
			: base("Cartegraph", mode)
		{
		}
	}
}
