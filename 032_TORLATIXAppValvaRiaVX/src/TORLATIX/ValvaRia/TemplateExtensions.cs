using System.Linq;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia
{
	public static class TemplateExtensions
	{
		/// <summary>
		/// The length unit of the template: "ft" for an imperial template, else "m"; null without a
		/// template.
		/// </summary>
		public static string Unit(this WCTemplate template) =>
			template == null ? null : template.SupportedIdentifiers.Any(i => i.SystemOfUnits == TemplateSystemOfUnits.Imperial) ? "ft" : "m";

		/// <summary>The length unit of the project: that of its section template.</summary>
		public static string ProjectUnit(this WCProject project) => project.CurrentTemplateSection.Unit();
	}
}
