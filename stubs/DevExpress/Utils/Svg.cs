// Stand-in for DevExpress.Utils.Svg (DevExpress WinForms suite): an SVG image kept as its text, palettes of named colours.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

namespace DevExpress.Utils.Svg
{
	/// <summary>
	/// An SVG picture. Drawing draws nothing beyond the picture's area (the stand-in does not render SVG
	/// paths); it keeps the document so it can be saved or handed on.
	/// </summary>
	[TypeConverter(typeof(SvgImageTypeConverter))]
	public class SvgImage
	{
		public SvgImage(string svgText) { SvgText = svgText ?? string.Empty; }

		public string SvgText { get; }

		public static SvgImage FromStream(Stream stream)
		{
			using var reader = new StreamReader(stream, Encoding.UTF8);
			return new SvgImage(reader.ReadToEnd());
		}

		public void Save(Stream stream)
		{
			var bytes = Encoding.UTF8.GetBytes(SvgText);
			stream.Write(bytes, 0, bytes.Length);
		}
	}

	/// <summary>Reads an SvgImage from the bytes a resource file stores for it.</summary>
	public class SvgImageTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) =>
			sourceType == typeof(byte[]) || sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is byte[] bytes) return new SvgImage(Encoding.UTF8.GetString(bytes));
			if (value is string text) return new SvgImage(text);
			return base.ConvertFrom(context, culture, value);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) =>
			destinationType == typeof(byte[]) || base.CanConvertTo(context, destinationType);

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(byte[]) && value is SvgImage svg) return Encoding.UTF8.GetBytes(svg.SvgText);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	public class SvgColor
	{
		public SvgColor(string name, Color value) { Name = name; Value = value; }
		public string Name { get; }
		public Color Value { get; set; }
	}

	public class SvgPalette
	{
		public List<SvgColor> Colors { get; } = new List<SvgColor>();

		/// <summary>The colour of the given name, or Color.Empty.</summary>
		public Color this[string name]
		{
			get
			{
				foreach (var c in Colors)
					if (string.Equals(c.Name, name, StringComparison.OrdinalIgnoreCase)) return c.Value;
				return Color.Empty;
			}
		}
	}

	public struct SvgPaletteKey : IEquatable<SvgPaletteKey>
	{
		public SvgPaletteKey(int index, string name) { Index = index; Name = name; }
		public int Index { get; }
		public string Name { get; }
		public bool Equals(SvgPaletteKey other) => Index == other.Index && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase);
		public override bool Equals(object obj) => obj is SvgPaletteKey k && Equals(k);
		public override int GetHashCode() => Index ^ (Name ?? string.Empty).ToUpperInvariant().GetHashCode();
	}
}
