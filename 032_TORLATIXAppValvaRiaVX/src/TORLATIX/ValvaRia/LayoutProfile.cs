using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Infragistics.Win.UltraWinDock;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// A saved layout of the main window's docked panes: which panes are open and how large each
	/// area is. Each profile is one XML file in the configuration's LayoutProfiles folder; the current
	/// profile is the one last saved or chosen (Default while none is).
	/// </summary>
	public partial class LayoutProfile
	{
		public const string DefaultName = "Default";

		private LayoutProfile(string name)
		{
			Name = name;
		}

		/// <summary>Makes a profile with the layout of basedOn (an empty layout without one) and saves it.</summary>
		public LayoutProfile(string name, LayoutProfile basedOn) : this(name)
		{
			Directory.CreateDirectory(Folder);
			if (basedOn != null && File.Exists(basedOn.FilePath))
				File.Copy(basedOn.FilePath, FilePath, true);
			else
				new XDocument(new XElement("Layout")).Save(FilePath);
		}

		public string Name { get; }

		public string FilePath => Path.Combine(Folder, Name + ".xml");

		public static string Folder => Path.Combine(TORLATIXCommon.Application.Environment.ConfigPath, "LayoutProfiles");

		/// <summary>The saved profiles, by name.</summary>
		public static IEnumerable<LayoutProfile> All => Directory.Exists(Folder)
			? Directory.GetFiles(Folder, "*.xml").Select(f => new LayoutProfile(Path.GetFileNameWithoutExtension(f))).OrderBy(p => p.Name, StringComparer.OrdinalIgnoreCase).ToList()
			: new List<LayoutProfile>();

		/// <summary>The current profile: the one last saved or chosen, else Default.</summary>
		public static LayoutProfile Current => GetByName(CurrentName) ?? new LayoutProfile(CurrentName);

		/// <summary>The name of the current profile.</summary>
		public static string CurrentName { get; set; } = DefaultName;

		public static LayoutProfile GetByName(string name) =>
			string.IsNullOrEmpty(name) ? null : All.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));

		/// <summary>Removes the profile's file; the current profile falls back to Default.</summary>
		public void Delete()
		{
			if (File.Exists(FilePath))
				File.Delete(FilePath);
			if (string.Equals(CurrentName, Name, StringComparison.OrdinalIgnoreCase))
				CurrentName = DefaultName;
		}

		/// <summary>Stores the dock manager's layout in this profile.</summary>
		public void Save(UltraDockManager dockManager)
		{
			Directory.CreateDirectory(Folder);
			new XDocument(new XElement("Layout",
				dockManager.DockAreas.Select(a => new XElement("Area", new XAttribute("Key", a.Key ?? string.Empty), new XAttribute("Width", a.Size.Width), new XAttribute("Height", a.Size.Height))),
				dockManager.ControlPanes.Select(p => new XElement("Pane", new XAttribute("Key", p.Key), new XAttribute("Closed", p.Closed))))).Save(FilePath);
		}

		/// <summary>Gives the dock manager the layout this profile holds (panes and areas it names).</summary>
		public void Apply(UltraDockManager dockManager)
		{
			if (!File.Exists(FilePath))
				return;
			XElement layout = XDocument.Load(FilePath).Root;
			foreach (XElement area in layout.Elements("Area"))
			{
				DockAreaPane pane = dockManager.DockAreas.FirstOrDefault(a => a.Key == (string)area.Attribute("Key"));
				if (pane != null)
					pane.Size = new System.Drawing.Size((int)area.Attribute("Width"), (int)area.Attribute("Height"));
			}
			foreach (XElement element in layout.Elements("Pane"))
			{
				DockableControlPane pane = dockManager[(string)element.Attribute("Key")];
				if (pane != null)
					pane.Closed = (bool)element.Attribute("Closed");
			}
		}
	}
}
