using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI
{
	/// <summary>Shows one photo file scaled to fit, without keeping the file open; it can be turned left.</summary>
	public class PhotoControl : PictureBoxWithDoubleClick
	{
		private string _photoPath;

		public PhotoControl()
		{
			SizeMode = PictureBoxSizeMode.Zoom;
		}

		/// <summary>The photo shown; null or a missing file shows none.</summary>
		public string PhotoPath
		{
			get => _photoPath;
			set
			{
				_photoPath = value;
				var old = Image;
				Image = null;
				old?.Dispose();
				if (!string.IsNullOrEmpty(value) && File.Exists(value))
				{
					using (var stream = new MemoryStream(File.ReadAllBytes(value)))
					using (var image = Image.FromStream(stream))
						Image = new Bitmap(image);
				}
			}
		}

		/// <summary>Turns the shown photo by 90 degrees to the left (the file stays as it is).</summary>
		public void RotateLeft()
		{
			if (Image == null)
				return;
			Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
			Invalidate();
		}
	}
}
