// Stand-in for the data-exchange module: the Cityworks exchange format.
using TORLATIX.ValvaRia.DataExchange.AME.UI.Common;

namespace TORLATIX.ValvaRia.DataExchange.AME.UI.Cityworks
{
	public class CityworksForm : AMEForm
	{
		public CityworksForm(string mode)
			: base("Cityworks", mode)
		{
		}
	}
}
