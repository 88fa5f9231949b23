// Stand-in for the photo resize tool: resizing of the project's photos.
using ValvaRia.Modules;

namespace TORLATIX.ValvaRia.UI.UsersTools
{
	public class PhotoResizeForm : ModuleStandInForm
	{
		public PhotoResizeForm()
			: base("ValvaRia photo resize")
		{
		}
	}
}
