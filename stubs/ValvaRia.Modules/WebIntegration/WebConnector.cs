// Stand-in for the web integration module (ValvaRia Web): the connection to the web portal, never logged in here.
namespace TORLATIX.ValvaRia.WebIntegration
{
	public class WebConnector
	{
		public static WebConnector Instance { get; } = new WebConnector();

		/// <summary>No web login exists in this program.</summary>
		public bool IsLogged => false;
	}
}
