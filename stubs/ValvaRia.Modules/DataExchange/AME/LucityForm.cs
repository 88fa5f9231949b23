// Stand-in for the data-exchange module: the Lucity exchange format.
using TORLATIX.ValvaRia.DataExchange.AME.UI.Common;

namespace TORLATIX.ValvaRia.DataExchange.Lucity.UI
{
	public class LucityForm : AMEForm
	{
		public LucityForm(string mode)
			: base("Lucity", mode)
		{
		}
	}
}
