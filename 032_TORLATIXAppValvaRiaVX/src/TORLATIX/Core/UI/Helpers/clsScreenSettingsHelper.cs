using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TORLATIX.Core.UI.Helpers
{
	/// <summary>The place and state of a window, kept in an XML file.</summary>
	public static class clsScreenSettingsHelper
	{
		/// <summary>Writes the window's state and its normal bounds to path.</summary>
		public static void SaveScreenSettings(Form form, string path)
		{
			var bounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			new XDocument(new XElement("ScreenSettings",
				new XElement("Window", new XAttribute("Name", form.Name), new XAttribute("State", form.WindowState),
					new XAttribute("X", bounds.X), new XAttribute("Y", bounds.Y), new XAttribute("Width", bounds.Width), new XAttribute("Height", bounds.Height)))).Save(path);
		}
	}
}
