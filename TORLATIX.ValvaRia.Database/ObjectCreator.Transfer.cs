using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using System.Reflection;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	public partial class ObjectCreator
	{
		private static readonly string[] NotTransferredEndings = { "_PK", "_FK", "_REF", "_Deleted", "_TimeStamp", "_SortOrder", "_Key", "_Type", "_Shape_WKT" };

		/// <summary>
		/// A new inspection of the section in the project's default inspection (TVI) job, with its section catalog and
		/// template; with performValueTransfer it takes over the values of
		/// the section's latest inspection, with addToSection it is added to the section's inspections.
		/// </summary>
		public SECINSP NewInspection(SECTION section, bool performValueTransfer, bool addToSection)
		{
			SECINSP inspection = New<SECINSP>(true);
			inspection.INS_Section_FK = section.OBJ_PK;
			JOB job = _project.GetDefaultJob("TVI");
			inspection.INS_Job_FK = job?.JOB_PK;
			inspection.INS_Catalog_REF = job?.JOB_DefSectionCat_REF;
			inspection.INS_Template_REF = job?.JOB_DefSectionTpl_REF ?? _project.CurrentTemplateSection?.Id;
			if (performValueTransfer)
			{
				SECINSP latest = section.SECINSP.Where(i => i.INS_Deleted == null).OrderByDescending(i => i.INS_StartDate).FirstOrDefault();
				if (latest != null)
				{
					PerformTransferTo(inspection, latest);
				}
			}
			if (addToSection)
			{
				section.SECINSP.Add(inspection);
			}

			return inspection;
		}

		/// <summary>
		/// Fills the target's empty fields with the source's values of the same name and type (for
		/// example a node from its section, a node inspection from the section inspection). Keys,
		/// references, types, shapes and bookkeeping fields are not taken over.
		/// </summary>
		public void PerformTransferTo(EntityObject target, EntityObject source)
		{
			if (target == null || source == null)
			{
				return;
			}

			foreach (PropertyInfo property in target.GetType().GetProperties())
			{
				EdmScalarPropertyAttribute scalar = property.GetCustomAttribute<EdmScalarPropertyAttribute>();
				if (scalar == null || scalar.EntityKeyProperty || !property.CanWrite || NotTransferredEndings.Any(e => property.Name.EndsWith(e, StringComparison.Ordinal)))
				{
					continue;
				}

				PropertyInfo sourceProperty = source.GetType().GetProperty(property.Name);
				if (sourceProperty == null || sourceProperty.PropertyType != property.PropertyType)
				{
					continue;
				}

				object current = property.GetValue(target);
				object value = sourceProperty.GetValue(source);
				if (value != null && (current == null || current is string text && text.Length == 0))
				{
					property.SetValue(target, value);
				}
			}
		}
	}
}
