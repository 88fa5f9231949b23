using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win.UltraWinDock;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// The windows' places and sizes and the list font of a profile, in its XML beside the panes:
	/// &lt;Form Name= Bounds="x,y,w,h" ContDefectSize=/&gt; and &lt;Font Name= Size=/&gt;.
	/// </summary>
	public partial class LayoutProfile
	{
		public string Fontname => (string)Root()?.Element("Font")?.Attribute("Name") ?? "Microsoft Sans Serif";

		public float Fontsize => float.TryParse((string)Root()?.Element("Font")?.Attribute("Size"), NumberStyles.Float, CultureInfo.InvariantCulture, out float size) && size > 0 ? size : 8.25f;

		/// <summary>The height of a window's list of open continuous defects; null when none is stored.</summary>
		public string GetFormContDefectSize(string formName) => (string)FormElement(Root(), formName)?.Attribute("ContDefectSize");

		/// <summary>Stores a window's place and size ("x,y,width,height").</summary>
		public void SetFormLocationSize(string formName, string bounds) => SetFormValue(formName, "Bounds", bounds);

		/// <summary>Gives a window the place and size the current profile stores for it, and its panes their layout.</summary>
		public static void ApplySettingsToForm(Form form, UltraDockManager dockManager)
		{
			LayoutProfile profile = Current;
			string[] parts = ((string)FormElement(profile.Root(), form.Name)?.Attribute("Bounds"))?.Split(',');
			if (parts?.Length == 4 && parts.All(p => int.TryParse(p, out _)))
			{
				int[] v = parts.Select(int.Parse).ToArray();
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new System.Drawing.Rectangle(v[0], v[1], Math.Max(v[2], form.MinimumSize.Width), Math.Max(v[3], form.MinimumSize.Height));
			}
			if (dockManager != null)
				profile.Apply(dockManager);
		}

		private XElement Root() => File.Exists(FilePath) ? XDocument.Load(FilePath).Root : null;

		private static XElement FormElement(XElement root, string formName) =>
			root?.Elements("Form").FirstOrDefault(f => (string)f.Attribute("Name") == formName);

		private void SetFormValue(string formName, string attribute, string value)
		{
			Directory.CreateDirectory(Folder);
			XDocument document = File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("Layout"));
			XElement form = FormElement(document.Root, formName);
			if (form == null)
				document.Root.Add(form = new XElement("Form", new XAttribute("Name", formName)));
			form.SetAttributeValue(attribute, value);
			document.Save(FilePath);
		}
	}
}
