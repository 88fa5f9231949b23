// Stand-in for Infragistics WinForms misc controls: UltraButton as a WinForms button showing its appearance's image.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
		public UltraButton()
		{
			Appearance = new Infragistics.Win.Appearance();
		}

		private Infragistics.Win.Appearance _appearance;

		public new Infragistics.Win.Appearance Appearance
		{
			get => _appearance;
			set
			{
				if (_appearance != null)
					_appearance.Changed -= OnAppearanceChanged;
				_appearance = value ?? new Infragistics.Win.Appearance();
				_appearance.Changed += OnAppearanceChanged;
				ApplyAppearance();
			}
		}

		private void OnAppearanceChanged(object sender, EventArgs e) => ApplyAppearance();

		/// <summary>
		/// Whether a click gives the button the focus. The stand-in keeps the value only: its
		/// buttons take the focus like any WinForms button (so PerformClick and AcceptButton work).
		/// </summary>
		public bool AcceptsFocus { get; set; } = true;

		private Size _imageSize;

		/// <summary>The size the image is shown in; empty shows it in its own size.</summary>
		public Size ImageSize
		{
			get => _imageSize;
			set { _imageSize = value; ApplyAppearance(); }
		}

		private void ApplyAppearance()
		{
			Image image = Appearance.Image as Image;
			Image = image != null && !_imageSize.IsEmpty && image.Size != _imageSize ? new Bitmap(image, _imageSize) : image;
			if (Appearance.Image != null && !string.IsNullOrEmpty(Text))
				TextImageRelation = TextImageRelation.ImageBeforeText;
			if (!Appearance.BackColor.IsEmpty)
				BackColor = Appearance.BackColor;
			if (!Appearance.ForeColor.IsEmpty)
				ForeColor = Appearance.ForeColor;
		}
	}
}
