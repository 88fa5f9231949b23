using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>The icon of the program's windows: the program file's icon, else the system's application icon.</summary>
	public static class VxIconProvider
	{
		private static Icon s_icon;

		public static Icon GetIcon()
		{
			if (s_icon == null)
			{
				try
				{
					s_icon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
				}
				catch (System.ArgumentException)
				{
				}
				s_icon = s_icon ?? SystemIcons.Application;
			}
			return s_icon;
		}
	}
}
