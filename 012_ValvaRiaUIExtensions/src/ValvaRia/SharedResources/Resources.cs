using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace ValvaRia.SharedResources
{
	/// <summary>
	/// Images shared by the programs, read from the Resources folder beside the program
	/// (Resources/Ribbon/16x16/NAME.png, Resources/Ribbon/32x32/NAME.png, Resources/Buttons/16x16|32x32/NAME.png).
	/// </summary>
	public static class Resources
	{
		private static readonly Dictionary<string, Image> Cache = new Dictionary<string, Image>();

		/// <summary>
		/// A ribbon image; one that is not there gives null, and the tool shows its caption only.
		/// </summary>
		public static Image VXRibbonIcon16x16(string name) => Load(Path.Combine("Ribbon", "16x16", name + ".png"));

		public static Image VXRibbonIcon32x32(string name) => Load(Path.Combine("Ribbon", "32x32", name + ".png"));

		/// <summary>
		/// A button image; one that is not there is a blank 32x32 placeholder.
		/// </summary>
		public static Image ButtonIcon32x32(string name) => Load(Path.Combine("Buttons", "32x32", name + ".png")) ?? new Bitmap(32, 32);

		public static Image ButtonIcon16x16(string name) => Load(Path.Combine("Buttons", "16x16", name + ".png")) ?? new Bitmap(16, 16);

		/// <summary>
		/// A window icon image (Resources/Icons/16x16/NAME.png); one that is not there gives null.
		/// </summary>
		public static Image Icon16x16(string name) => Load(Path.Combine("Icons", "16x16", name + ".png"));

		/// <summary>
		/// The image as a window icon; no image gives no icon (the window keeps its default one).
		/// </summary>
		public static Icon ConvertImageToIcon(Image image)
		{
			if (image == null)
				return null;
			using (var bitmap = new Bitmap(image))
				return Icon.FromHandle(bitmap.GetHicon());
		}

		private static Image Load(string relativePath)
		{
			lock (Cache)
			{
				if (!Cache.TryGetValue(relativePath, out var image))
				{
					var file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Resources", relativePath);
					image = File.Exists(file) ? Image.FromFile(file) : null;
					Cache[relativePath] = image;
				}
				return image;
			}
		}
	}
}
