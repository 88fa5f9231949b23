using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Enums;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>A form of the project's objects (sections, laterals, nodes) the program shows.</summary>
	public interface IProjectObjectForm
	{
		/// <summary>The ids of the objects the form lists.</summary>
		IEnumerable<Guid> CurrentMainObjectIds();
	}

	/// <summary>What the project view has selected: the inspections its section and lateral views show.</summary>
	public interface ICurrentData
	{
		SECINSP GetSectionInspection();

		SECINSP GetLateralInspection();
	}

	/// <summary>The catalog of a template section (its country and language).</summary>
	public class CatalogSection
	{
		public CatalogSection(CatalogInfo catalog)
		{
			Catalog = catalog;
		}

		public CatalogInfo Catalog { get; }
	}

	public class CatalogInfo
	{
		public CatalogCountry? Country { get; set; }

		public CatalogLanguage? Language { get; set; }
	}

	public partial class WCProject
	{
		/// <summary>The project's section, lateral and node forms; null while they are not open.</summary>
		public IProjectObjectForm SectionForm { get; set; }

		public IProjectObjectForm LSForm { get; set; }

		public IProjectObjectForm NodeForm { get; set; }

		/// <summary>The form of the project the user worked in last.</summary>
		public IProjectObjectForm ActiveForm { get; set; }

		public IProjectObjectForm GetActiveForm() => ActiveForm;

		/// <summary>The kind of objects the active form shows: "SEC", "LAT" or "NOD".</summary>
		public string ActiveSecLatNod { get; set; }

		/// <summary>The sewer type of the active form's objects: the section template's type for sections and laterals, the node template's for nodes.</summary>
		public string ActiveTabSewerType => (ActiveSecLatNod == "NOD" ? CurrentTemplateNode : CurrentTemplateSection)?.Name;

		/// <summary>
		/// The section catalog the project's default job names, with the country and language its
		/// catalog header gives; null when no job names a section catalog the templates hold.
		/// </summary>
		public CatalogSection DefaultCatalogSection
		{
			get
			{
				Guid? catalogId = GetSelectedOrDefaultJob()?.JOB_DefSectionCat_REF;
				CatalogHeader header = catalogId == null ? null : TemplateCatalogProvider.Instance.CatalogHeaders.FirstOrDefault(h => h.CAT_PK == catalogId);
				if (header == null)
					return null;
				return new CatalogSection(new CatalogInfo
				{
					Country = Enum.TryParse(header.CAT_Country, true, out CatalogCountry country) ? country : (CatalogCountry?)null,
					Language = Enum.TryParse(header.CAT_Language, true, out CatalogLanguage language) ? language : (CatalogLanguage?)null,
				});
			}
		}

		/// <summary>No project is current any more (the program closed it).</summary>
		public static void CloseCurrent()
		{
			CurrentProject = null;
		}
	}
}
