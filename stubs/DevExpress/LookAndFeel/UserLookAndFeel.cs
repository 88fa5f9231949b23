// Stand-in for DevExpress.LookAndFeel (DevExpress WinForms suite): the active skin and palette, and the colours they give.
using System;
using System.Drawing;
using DevExpress.Skins;

namespace DevExpress.LookAndFeel
{
	public enum SkinStyle { WXI, Basic, Office2019Colorful, Office2019Black }

	/// <summary>
	/// Keeps the active skin and palette names and tells listeners when they change. Controls take their
	/// back and text colours from it (a palette whose name says dark gives dark colours).
	/// </summary>
	public class UserLookAndFeel
	{
		public static UserLookAndFeel Default { get; } = new UserLookAndFeel();

		public event EventHandler StyleChanged;

		public string ActiveSkinName { get; private set; } = "WXI";
		public string ActiveSvgPaletteName { get; private set; } = string.Empty;
		public bool UseDefaultLookAndFeel { get; set; } = true;

		public void SetSkinStyle(SkinStyle style) => SetSkinStyle(style.ToString());

		public void SetSkinStyle(string skinName) => SetSkinStyle(skinName, string.Empty);

		public void SetSkinStyle(string skinName, string paletteName)
		{
			if (string.IsNullOrEmpty(skinName)) throw new ArgumentNullException(nameof(skinName));
			bool changed = skinName != ActiveSkinName || (paletteName ?? string.Empty) != ActiveSvgPaletteName;
			ActiveSkinName = skinName;
			ActiveSvgPaletteName = paletteName ?? string.Empty;
			if (changed) StyleChanged?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>The palette registered for the active names, if any.</summary>
		internal Utils.Svg.SvgPalette ActivePalette => SkinManager.Default.FindPalette(ActiveSkinName, ActiveSvgPaletteName);

		internal bool IsDark
		{
			get
			{
				var name = ActiveSkinName + " " + ActiveSvgPaletteName;
				return name.IndexOf("Dark", StringComparison.OrdinalIgnoreCase) >= 0
					|| name.IndexOf("Night", StringComparison.OrdinalIgnoreCase) >= 0
					|| name.IndexOf("Black", StringComparison.OrdinalIgnoreCase) >= 0;
			}
		}

		public Color BackColor
		{
			get
			{
				var c = ActivePalette?["Background 0"] ?? Color.Empty;
				if (!c.IsEmpty) return c;
				return IsDark ? Color.FromArgb(45, 45, 48) : SystemColors.Control;
			}
		}

		public Color TextColor
		{
			get
			{
				var c = ActivePalette?["Foreground 100"] ?? Color.Empty;
				if (!c.IsEmpty) return c;
				return IsDark ? Color.FromArgb(241, 241, 241) : SystemColors.ControlText;
			}
		}
	}
}
