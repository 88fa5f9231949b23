// Stand-in for the data-exchange module: where its wizard was started from.
namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
	public enum StartedFrom
	{
		MenuMainForm
	}
}
