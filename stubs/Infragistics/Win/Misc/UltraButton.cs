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
			Appearance.Changed += (s, e) => ApplyAppearance();
		}

		public new Infragistics.Win.Appearance Appearance { get; }

		private void ApplyAppearance()
		{
			Image = Appearance.Image;
			if (Appearance.Image != null && !string.IsNullOrEmpty(Text))
				TextImageRelation = TextImageRelation.ImageBeforeText;
			if (!Appearance.BackColor.IsEmpty)
				BackColor = Appearance.BackColor;
			if (!Appearance.ForeColor.IsEmpty)
				ForeColor = Appearance.ForeColor;
		}
	}
}
