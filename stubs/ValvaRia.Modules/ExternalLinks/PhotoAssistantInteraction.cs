// Stand-in for the photo assistant module: the link to the external photo assistant program; it never runs here.
namespace TORLATIX.App.ValvaRia.VX
{
	public static class PhotoAssistantInteraction
	{
		/// <summary>Stops the photo assistant link: it is not running.</summary>
		public static void StopInterface()
		{
		}
	}
}
