using System.IO;
using System.Xml.Linq;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.Reporting.Base
{
	/// <summary>
	/// The report options of a project, kept in ReportOptions.xml in its Misc folder.
	/// </summary>
	public class VxPrintSettings
	{
		public VxPrintSettings(WCProject project)
		{
			FilePath = Path.Combine(project.Directory.MiscPath, "ReportOptions.xml");
			XElement nodeDrawings = File.Exists(FilePath) ? XDocument.Load(FilePath).Root?.Element("NodeDrawings") : null;
			OptNodeDrawings.NorthUp = (bool?)nodeDrawings?.Attribute("NorthUp") ?? false;
		}

		public string FilePath { get; }

		public NodeDrawingOptions OptNodeDrawings { get; } = new NodeDrawingOptions();
	}

	/// <summary>How reports draw nodes.</summary>
	public class NodeDrawingOptions
	{
		/// <summary>The manhole drawings point north up (else along the pipe).</summary>
		public bool NorthUp { get; set; }
	}
}
