using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
	/// <summary>The node wizard's new inspections, entries (inlets "INL", outlets "OUL") and parts.</summary>
	public partial class ObjectCreator
	{
		/// <summary>
		/// A new inspection of the node of inspectionType ("TVI"), holding the node's key and the project's default job of that type with its node catalog and template, but not yet in its
		/// inspections (the node wizard adds it on save); with performValueTransfer it takes over the values of the node's latest inspection.
		/// </summary>
		public NODINSP NewInspection(NODE node, bool performValueTransfer, string inspectionType)
		{
			NODINSP inspection = New<NODINSP>(true);
			inspection.INS_Node_FK = node.OBJ_PK;
			inspection.INS_Type = inspectionType;
			JOB job = _project.GetDefaultJob(inspectionType);
			inspection.INS_Job_FK = job?.JOB_PK;
			inspection.INS_Catalog_REF = job?.JOB_DefNodeCat_REF;
			inspection.INS_Template_REF = job?.JOB_DefNodeTpl_REF ?? _project.CurrentTemplateNode?.Id;
			if (performValueTransfer)
			{
				NODINSP latest = node.NODINSP.Where(i => i.INS_Deleted == null).OrderByDescending(i => i.INS_StartDate).FirstOrDefault();
				if (latest != null)
				{
					PerformTransferTo(inspection, latest);
				}
			}
			return inspection;
		}

		/// <summary>A new entry of the node of the type (null: none yet) at the sort order.</summary>
		public NODENTRY NewNodeEntry(Guid nodeId, string type, int sortOrder)
		{
			NODENTRY entry = New<NODENTRY>(true);
			entry.NOE_Node_FK = nodeId;
			entry.NOE_Type = type;
			entry.NOE_SortOrder = sortOrder;
			return entry;
		}

		/// <summary>A new inlet ("INL") of the node.</summary>
		public NODENTRY NewNodeInlet(Guid nodeId, int sortOrder) => NewNodeEntry(nodeId, "INL", sortOrder);

		/// <summary>A new outlet ("OUL") of the node.</summary>
		public NODENTRY NewNodeOutlet(Guid nodeId, int sortOrder) => NewNodeEntry(nodeId, "OUL", sortOrder);

		/// <summary>A new part of the node of the type (null: none yet) at the sort order.</summary>
		public NODPART NewNodePart(Guid nodeId, string type, int sortOrder)
		{
			NODPART part = NewNodePart(nodeId);
			part.NOP_Type = type;
			part.NOP_SortOrder = sortOrder;
			return part;
		}
	}
}
