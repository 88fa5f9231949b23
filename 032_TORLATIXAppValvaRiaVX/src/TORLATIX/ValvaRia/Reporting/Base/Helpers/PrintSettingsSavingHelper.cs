/*
 * Writes the report options back to the XML file VxPrintSettings reads, replacing the whole file.
 */
using System.IO;
using System.Xml.Linq;

namespace TORLATIX.ValvaRia.Reporting.Base.Helpers
{
	public static class PrintSettingsSavingHelper
	{
		/// <summary>Writes the project's report options to their file.</summary>
		public static void SaveReportOptions(VxPrintSettings settings)
		{
			// Creates the folder first, since saving fails while it is missing.
			Directory.CreateDirectory(Path.GetDirectoryName(settings.FilePath));
			new XDocument(new XElement("ReportOptions",
				new XElement("NodeDrawings", new XAttribute("NorthUp", settings.OptNodeDrawings.NorthUp)))).Save(settings.FilePath);
		}
	}
}
