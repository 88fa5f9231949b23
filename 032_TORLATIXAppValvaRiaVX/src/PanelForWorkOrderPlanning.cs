using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The work order planning panel of a project form: the rehabilitation catalog it plans with, the
	/// job and variant it plans for, the inspection it plans on and that inspection's positions.
	/// </summary>
	public class PanelForWorkOrderPlanning : UserControl
	{
		/// <summary>A method group of the catalog (its METHODGROUP row), its sub-groups and its single methods.</summary>
		public class RehabMETHODGROUP
		{
			public DataRow Row { get; set; }
			public List<RehabMETHODGROUP> Children { get; } = new List<RehabMETHODGROUP>();
			public List<DataRow> Methods { get; } = new List<DataRow>();
		}

		private readonly UltraGrid _grid = new UltraGrid { Dock = DockStyle.Fill, ReadOnly = true };

		public PanelForWorkOrderPlanning()
		{
			Controls.Add(_grid);
		}

		/// <summary>The chosen rehabilitation catalog; null while none is.</summary>
		public RehabCatalogKey CatalogHeader { get; set; }

		/// <summary>The chosen catalog's tables (SINGLEMETHOD, METHODGROUP, MGSMX, SMDGX).</summary>
		public DataSet CatalogDS { get; set; }

		/// <summary>The catalog's method groups (top level first) that methods are chosen from.</summary>
		public List<RehabMETHODGROUP> MethodGroups { get; } = new List<RehabMETHODGROUP>();

		public JOB CurrentJob { get; set; }

		public JOBVAR CurrentJobVariant { get; set; }

		/// <summary>The section inspection new positions are planned on.</summary>
		public SECINSP CurrentInspection { get; private set; }

		/// <summary>The positions of the current inspection the panel lists.</summary>
		public UltraGrid Grid => _grid;

		public void SetCurrentInspection(SECINSP inspection)
		{
			CurrentInspection = inspection;
		}

		/// <summary>
		/// A new position of the current job variant on the current inspection's section from the
		/// catalog's single method; added to the context, not saved.
		/// </summary>
		public JOBPOS New(Guid singleMethodPk, decimal distance, decimal length, WOMMethods.WOMMethodType type)
		{
			DataRow method = PanelForWorkOrderPlanningService.FindMethodByPK(CatalogDS, singleMethodPk);
			PanelForWorkOrderPlanningService.ResolveSection(CurrentInspection, out string objectType, out decimal? objectLength);
			return PanelForWorkOrderPlanningService.CreateJobPosFromSingleMethod(method, CurrentJob, CurrentJobVariant.JV_PK, objectLength, CurrentInspection.INS_PK, objectType, CurrentInspection.INS_Section_FK, WCProject.CurrentProject, distance, length, type);
		}

		/// <summary>Lists the current inspection's positions again and selects the given one, if any.</summary>
		public void RefreshGrid(JOBPOS select)
		{
			Guid? inspectionId = CurrentInspection?.INS_PK;
			List<JOBPOS> positions = WCProject.CurrentProject.UserDatabase.ExecuteFunc(context => context.JOBPOS
				.Where(p => p.POS_Deleted == null && p.POS_Inspection_REF == inspectionId)
				.OrderBy(p => p.POS_SortOrder).ToList());
			_grid.DataSource = positions;
			if (select == null)
				return;
			foreach (DataGridViewRow row in ((DataGridView)_grid).Rows)
				row.Selected = row.DataBoundItem is JOBPOS p && p.POS_PK == select.POS_PK;
		}
	}

	/// <summary>The key of a rehabilitation catalog.</summary>
	public class RehabCatalogKey
	{
		public Guid Pk { get; set; }
	}
}
