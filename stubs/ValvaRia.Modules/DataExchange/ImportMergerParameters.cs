// Stand-in for the data-exchange module: what its import hands to the merger program; the stand-in never imports, so it holds nothing.
namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
	public class ImportMergerParameters
	{
	}
}
