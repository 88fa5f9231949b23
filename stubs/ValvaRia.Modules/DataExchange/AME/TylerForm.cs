// Stand-in for the data-exchange module: the Tyler exchange format.
using TORLATIX.ValvaRia.DataExchange.AME.UI.Common;

namespace TORLATIX.ValvaRia.DataExchange.AME.UI.Tyler
{
	public class TylerForm : AMEForm
	{
		public TylerForm(string mode)
			: base("Tyler", mode)
		{
		}
	}
}
