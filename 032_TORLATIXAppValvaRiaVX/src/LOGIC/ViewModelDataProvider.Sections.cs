using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
	public partial class ViewModelDataProvider
	{
		public SECTION GetSection(Guid id) => _project.UserDatabase.ExecuteFunc(context => context.SECTION.FirstOrDefault(s => s.OBJ_PK == id));

		public SECINSP GetSectionInspection(Guid id) => _project.UserDatabase.ExecuteFunc(context => context.SECINSP.FirstOrDefault(i => i.INS_PK == id));

		/// <summary>The section's latest inspection (by start date and time) that is not deleted; null when it has none.</summary>
		public SECINSP GetLatestSecInsp(Guid sectionId) => _project.UserDatabase.ExecuteFunc(context =>
			context.SECINSP.Where(i => i.INS_Section_FK == sectionId && i.INS_Deleted == null)
				.OrderByDescending(i => i.INS_StartDate).ThenByDescending(i => i.INS_StartTime).FirstOrDefault());

		/// <summary>The latest of the section's inspections that record a rehabilitation.</summary>
		public SECINSP GetLatestSecInspWithRehab(Guid sectionId) => _project.UserDatabase.ExecuteFunc(context =>
			context.SECINSP.Where(i => i.INS_Section_FK == sectionId && i.INS_Deleted == null && ((i.INS_Rehab != null && i.INS_Rehab != 0) || i.INS_RehabMethod != null))
				.OrderByDescending(i => i.INS_StartDate).ThenByDescending(i => i.INS_StartTime).FirstOrDefault());

		public DateTime? GetSecLastInspectionDate(Guid sectionId) => _project.UserDatabase.ExecuteFunc(context =>
			context.SECINSP.Where(i => i.INS_Section_FK == sectionId && i.INS_Deleted == null).Max(i => i.INS_StartDate));

		public int GetSecInspCount(Guid sectionId, bool isLateral) => _project.UserDatabase.ExecuteFunc(context => SectionInspections(context, sectionId, isLateral).Count());

		/// <summary>The section's inspections that are not deleted, oldest first, as grid rows.</summary>
		public IList<SecInspRowModel> GetSectionInspections(Guid sectionId, bool isLateral) => _project.UserDatabase.ExecuteFunc(context =>
			SectionInspections(context, sectionId, isLateral).OrderBy(i => i.INS_StartDate).ThenBy(i => i.INS_StartTime).ToList())
			.Select(i => new SecInspRowModel(i, this)).ToList<SecInspRowModel>();

		/// <summary>
		/// A section's inspections; a lateral's also include the main line inspections that have
		/// an observation connected to it (a lateral inspected from its main line).
		/// </summary>
		private static IQueryable<SECINSP> SectionInspections(WCUSEREntities context, Guid sectionId, bool isLateral)
		{
			if (!isLateral)
			{
				return context.SECINSP.Where(i => i.INS_Section_FK == sectionId && i.INS_Deleted == null);
			}
			IQueryable<Guid> fromMainLine = context.SECOBS.Where(o => o.OBS_LateralSection_REF == sectionId && o.OBS_Deleted == null).Select(o => o.OBS_Inspection_FK);
			return context.SECINSP.Where(i => i.INS_Deleted == null && (i.INS_Section_FK == sectionId || fromMainLine.Contains(i.INS_PK)));
		}

		/// <summary>The documents attached to the section that are not deleted.</summary>
		public int GetSecDocCount(Guid sectionId) => _project.UserDatabase.ExecuteFunc(context => context.DOCU.Count(d => d.DOC_Record_REF == sectionId && d.DOC_Deleted == null));

		public NODINSP GetLatestNodInsp(Guid nodeId) => _project.UserDatabase.ExecuteFunc(context =>
			context.NODINSP.Where(i => i.INS_Node_FK == nodeId && i.INS_Deleted == null)
				.OrderByDescending(i => i.INS_StartDate).FirstOrDefault());

		/// <summary>Gives the node a first inspection ("TVI", as new node inspections are) and saves it at once.</summary>
		public NODINSP CreateDefaultNodInspAndSave(NODE node)
		{
			NODINSP inspection = _project.ObjectCreator.New<NODINSP>(true);
			inspection.INS_Node_FK = node.OBJ_PK;
			inspection.INS_Type = "TVI";
			_project.UserDatabase.ExecuteAction(context => context.NODINSP.AddObject(inspection));
			_project.UserDatabase.Commit();
			return inspection;
		}

		/// <summary>
		/// The invert levels of the section's ends: a node's invert level plus its depth gives its
		/// rim level, and the section end lies its own depth below the rim. Ends without a node,
		/// node level or depth keep theirs. Saved at once.
		/// </summary>
		public void ExecuteCalculateInvertLevels(SECTION section, NODE fromNode, NODE toNode)
		{
			_project.UserDatabase.ExecuteAction(context =>
			{
				SECTION stored = context.SECTION.FirstOrDefault(s => s.OBJ_PK == section.OBJ_PK);
				if (stored == null)
				{
					return;
				}
				stored.OBJ_FromNodeInvert = InvertLevel(fromNode, stored.OBJ_FromNodeDepth) ?? stored.OBJ_FromNodeInvert;
				stored.OBJ_ToNodeInvert = InvertLevel(toNode, stored.OBJ_ToNodeDepth) ?? stored.OBJ_ToNodeInvert;
			});
			_project.UserDatabase.Commit();
		}

		private static decimal? InvertLevel(NODE node, decimal? sectionDepth)
		{
			return node?.OBJ_NodeInvert != null && node.OBJ_DepthToInvert != null && sectionDepth != null
				? node.OBJ_NodeInvert + node.OBJ_DepthToInvert - sectionDepth
				: null;
		}
	}
}
