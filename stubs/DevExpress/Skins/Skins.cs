// Stand-in for DevExpress.Skins (DevExpress WinForms suite): skin containers with custom palettes and the form element colour.
using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils.Svg;

namespace DevExpress.Skins
{
	public class SkinManager
	{
		public static SkinManager Default { get; } = new SkinManager();

		private readonly List<SkinContainer> _skins = new List<SkinContainer>
		{
			new SkinContainer("WXI"), new SkinContainer("Basic"),
			new SkinContainer("Office2019Colorful"), new SkinContainer("Office2019Black")
		};

		public IEnumerable<SkinContainer> Skins => _skins;

		internal SvgPalette FindPalette(string skinName, string paletteName)
		{
			if (string.IsNullOrEmpty(paletteName)) return null;
			foreach (var s in _skins)
			{
				if (!string.Equals(s.SkinName, skinName, StringComparison.OrdinalIgnoreCase)) continue;
				foreach (var kv in s.CommonSkin.CustomSvgPalettes)
					if (string.Equals(kv.Key.Name, paletteName, StringComparison.OrdinalIgnoreCase)) return kv.Value;
			}
			return null;
		}
	}

	public class SkinContainer
	{
		public SkinContainer(string name) { SkinName = name; CommonSkin = new Skin(name); }
		public string SkinName { get; }
		public Skin CommonSkin { get; }
	}

	public class Skin
	{
		public Skin(string name) { Name = name; }
		public string Name { get; }
		public Dictionary<SvgPaletteKey, SvgPalette> CustomSvgPalettes { get; } = new Dictionary<SvgPaletteKey, SvgPalette>();

		/// <summary>A skin element by name; its colours follow the active look and feel.</summary>
		public SkinElement this[string elementName] => new SkinElement(elementName, UserLookAndFeel.Default);
	}

	public class SkinElement
	{
		internal SkinElement(string name, UserLookAndFeel lookAndFeel)
		{
			ElementName = name;
			// Colours come from the look and feel's BackColor and TextColor, whatever the element
			// name. In DevExpress, skin element colours come from the skin's own data.
			Color = new SkinColor { BackColor = lookAndFeel.BackColor, ForeColor = lookAndFeel.TextColor };
		}
		public string ElementName { get; }
		public SkinColor Color { get; }
	}

	public class SkinColor
	{
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
	}

	public static class CommonSkins
	{
		public const string SkinForm = "Form";

		public static Skin GetSkin(UserLookAndFeel lookAndFeel)
		{
			foreach (var s in SkinManager.Default.Skins)
				if (string.Equals(s.SkinName, lookAndFeel.ActiveSkinName, StringComparison.OrdinalIgnoreCase)) return s.CommonSkin;
			return new Skin(lookAndFeel.ActiveSkinName);
		}
	}
}
