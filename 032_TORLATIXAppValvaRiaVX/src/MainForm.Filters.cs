using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity.Core.Objects.DataClasses;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Infragistics.Win.UltraWinToolbars;
using TORLATIX.App.ValvaRia.VX.DIALOGS;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.Filter;
using TORLATIX.Core;
using TORLATIX.Core.LOGIC;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The ribbon's data views of the open project's lists: filters (the filter in force per kind of
	/// objects and the user's named filters), inspected only, search and replace, sorting and
	/// grouping; and the work-order massplanning and the deletion of observation media, which work
	/// on the active list's objects.
	/// </summary>
	public partial class MainForm
	{
		private static VxFilter ProgramFilter => (VxFilter)VxFilterProvider.VxFilter;

		/// <summary>The file of the user's named filters (where VXFilterDialogService.SaveQueriesToFile writes).</summary>
		private static string UserFilterFile => Path.Combine(V9DataStructure.RootFolder, @"Common\Config\FilterUserConfig.conf");

		/// <summary>The kind of objects the active list shows.</summary>
		private static SewerItemType ActiveFilterType =>
			WCProject.CurrentProject.ActiveSecLatNod == "NOD" ? SewerItemType.NODE : WCProject.CurrentProject.ActiveSecLatNod == "LAT" ? SewerItemType.LATERALS : SewerItemType.SECTION;

		/// <summary>The filter dialog on the active kind; null when cancelled.</summary>
		private VXFilterQueryDefinition ShowFilterDialog()
		{
			using (var dialog = new VXFilterDialog(ProgramFilter, ActiveFilterType, WCProject.CurrentProject.ActiveSecLatNod))
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.QueryDefinition : null;
		}

		/// <summary>The filter the dialog builds is put in force for the active list.</summary>
		private void ApplyFilter()
		{
			if (WCProject.CurrentProject == null)
				return;
			VXFilterQueryDefinition query = ShowFilterDialog();
			if (query != null)
				PutFilterInForce(query);
		}

		/// <summary>The filter the dialog builds is stored among the user's filters under its name and put in force.</summary>
		private void EditUserFilter()
		{
			if (WCProject.CurrentProject == null)
				return;
			VXFilterQueryDefinition query = ShowFilterDialog();
			if (query == null)
				return;
			List<VXFilterQueryDefinition> userFilters = LoadUserFilters();
			userFilters.RemoveAll(q => q.Name == query.Name && q.FilterType == query.FilterType);
			userFilters.Add(query);
			Directory.CreateDirectory(Path.Combine(V9DataStructure.RootFolder, "Common", "Config"));
			VXFilterDialogService.SaveQueriesToFile(userFilters, null);
			PutFilterInForce(query);
		}

		/// <summary>The user's filter chosen in FILTER_NAME (of the active kind) is put in force.</summary>
		private void ApplyUserFilter()
		{
			if (WCProject.CurrentProject == null)
				return;
			string name = ((ComboBoxTool)tlbrManager.Tools["FILTER_NAME"]).Value as string;
			VXFilterQueryDefinition query = LoadUserFilters().FirstOrDefault(q => q.Name == name && q.FilterType == ActiveFilterType);
			if (query == null)
			{
				VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "UserFilter_None", "Choose one of your filters of this list first."), Text);
				return;
			}
			PutFilterInForce(query);
		}

		/// <summary>The user's named filters; none while the file is missing.</summary>
		private static List<VXFilterQueryDefinition> LoadUserFilters()
		{
			if (!File.Exists(UserFilterFile))
				return new List<VXFilterQueryDefinition>();
			using (var reader = new StreamReader(UserFilterFile))
				return ((VXFilterConfiguration)new XmlSerializer(typeof(VXFilterConfiguration)).Deserialize(reader)).VXQueryDefinitions;
		}

		/// <summary>
		/// The query becomes the filter in force of its kind (one without conditions: none is), the
		/// lists read their objects again and FILTER_NAME lists the user's filters of the kind.
		/// </summary>
		private void PutFilterInForce(VXFilterQueryDefinition query)
		{
			VxFilter filter = ProgramFilter;
			for (VXFilterQueryDefinition active; (active = filter.GetActiveFilter(query.FilterType)) != null;)
				filter.Queries.Remove(active);
			filter.Queries.RemoveAll(q => q.FilterType == query.FilterType && q.Name == query.Name);
			filter.Queries.Insert(0, query);
			var names = (ComboBoxTool)tlbrManager.Tools["FILTER_NAME"];
			names.ValueList.ValueListItems.Clear();
			foreach (VXFilterQueryDefinition userFilter in LoadUserFilters().Where(q => q.FilterType == query.FilterType))
				names.ValueList.ValueListItems.Add(new Infragistics.Win.ValueListItem(userFilter.Name, userFilter.Name));
			names.Value = query.Name;
			RunFunction_ProjectRefresh();
		}

		private void ShowInspectedOnly(bool showInspectedOnly)
		{
			FormBase.InspectedOnly = showInspectedOnly;
			RunFunction_ProjectRefresh();
		}

		private void ShowSearchAndReplaceDialog()
		{
			using (var dialog = new SearchAndReplaceDialog())
				if (dialog.ShowDialog(this) == DialogResult.OK)
					RunFunction_ProjectRefresh();
		}

		/// <summary>
		/// The active list's objects are sorted by the chosen column: they take their sort orders
		/// (OBJ_SortOrder) again in that order, so the list shows them so; objects the list does not
		/// show keep theirs.
		/// </summary>
		private void ShowSortDialog()
		{
			FormBase form = FormBase.ActiveForm;
			if (form == null)
				return;
			using (var dialog = new SortDialog(form.GridColumns))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK || dialog.Column == null)
					return;
				List<Guid> ids = form.CurrentMainObjectIds().ToList();
				string column = dialog.Column.BoundColumn;
				form.Project.UserDatabase.ExecuteAction(context =>
				{
					List<EntityObject> objects = form is NodeForm
						? context.NODE.Where(n => ids.Contains(n.OBJ_PK)).ToList<EntityObject>()
						: context.SECTION.Where(s => ids.Contains(s.OBJ_PK)).ToList<EntityObject>();
					List<object> sortOrders = objects.Select(o => o.GetValue("OBJ_SortOrder")).OrderBy(v => v).ToList();
					var sorted = dialog.Descending ? objects.OrderByDescending(o => o.GetValue(column)) : objects.OrderBy(o => o.GetValue(column));
					int i = 0;
					foreach (EntityObject entity in sorted.ToList())
						entity.SetValue("OBJ_SortOrder", sortOrders[i++]);
					context.SaveChanges();
				});
				form.LoadRows();
			}
		}

		/// <summary>The custom grouping's column is chosen; a custom grouping in force follows it.</summary>
		private void OpenCustomGroupingForm()
		{
			FormBase form = FormBase.ActiveForm;
			if (form == null)
				return;
			using (var dialog = new CustomGroupingForm(form.GridColumns, FormBase.CustomGrouping))
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;
				FormBase.CustomGrouping = dialog.GroupByData;
			}
			if (((StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"]).Checked)
				form.ToggleCustomGrouping(true);
		}

		/// <summary>
		/// DATAVIEWS_CUSTOMGROUPING on groups the active list by the custom grouping (chosen first when
		/// there is none), simple grouping going off; off lists it ungrouped.
		/// </summary>
		private void ApplyCustomGrouping()
		{
			var tool = (StateButtonTool)tlbrManager.Tools["DATAVIEWS_CUSTOMGROUPING"];
			FormBase form = FormBase.ActiveForm;
			if (form == null)
				return;
			if (tool.Checked && FormBase.CustomGrouping == null)
				OpenCustomGroupingForm();
			if (tool.Checked && FormBase.CustomGrouping == null)
			{
				tool.InitializeChecked(false);
				return;
			}
			if (tool.Checked)
				((StateButtonTool)tlbrManager.Tools["DATAVIEWS_SIMPLEGROUPING"]).InitializeChecked(false);
			form.ToggleCustomGrouping(tool.Checked);
		}

		/// <summary>
		/// Massplanning of the rehabilitation catalog's methods for the active list's objects and the
		/// current job: the catalog of the active form's work order planning panel, else a catalog
		/// file (a data set with its schema) the user chooses.
		/// </summary>
		private void RunFunction_WorkOrderMassplanning()
		{
			FormBase form = FormBase.ActiveForm;
			if (WCProject.CurrentProject == null || form == null)
				return;
			if (!WorkOrderCurrentJob.Enabled)
			{
				VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "Massplanning_NoJob", "The project has no job to plan for."), Text);
				return;
			}
			PanelForWorkOrderPlanning panel = form.CurrentWorkOrderPlanningPanel;
			DataSet catalog = panel?.CatalogDS;
			if (catalog == null)
			{
				using (var dialog = new OpenFileDialog { Filter = Translation.Txt(CLASS_NAME, "Massplanning_CatalogFilter", "Rehabilitation catalogs (*.xml)|*.xml") })
				{
					if (dialog.ShowDialog(this) != DialogResult.OK)
						return;
					catalog = new DataSet();
					catalog.ReadXml(dialog.FileName);
				}
			}
			using (var dialog = new WorkOrderMassplanningDialog(WCProject.CurrentProject, catalog, form.CurrentMainObjectIds(), WCProject.CurrentProject.ActiveSecLatNod,
				panel?.MethodGroups ?? new List<PanelForWorkOrderPlanning.RehabMETHODGROUP>()))
				dialog.ShowDialog(this);
		}

		/// <summary>
		/// The job positions planned on the selected section's current inspection (the work order
		/// planning panel) and the costs of the chosen one.
		/// </summary>
		private void ShowJobPositionCosts()
		{
			FormBase form = FormBase.ActiveForm;
			if (!(form?.CurrentInspection is SECINSP inspection))
			{
				VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "JobPosCosts_NoInspection", "Select a section with an inspection first."), Text);
				return;
			}
			// The costs' list and editor show the columns of these views of the node template.
			if (new[] { "grid_jobposcost", "detail_jobposcost" }.Any(name => form.Project.CurrentTemplateNode?.Views.Any(view => view.Name == name) != true))
			{
				VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "JobPosCosts_NoView", "The project's template has no views of job position costs."), Text);
				return;
			}
			var model = new UI.ProjectView.Model.RehabModel(new LOGIC.ViewModelDataProvider(form.Project));
			using (var window = new Form { Text = Translation.Txt(CLASS_NAME, "JobPosCosts_Title", "Job positions and costs"), StartPosition = FormStartPosition.CenterParent, ClientSize = new System.Drawing.Size(640, 480) })
			using (var panel = new PanelForWorkOrderPlanning { Dock = DockStyle.Fill, CurrentJob = WorkOrderCurrentJob.Tag as JOB })
			using (var costs = new UI.ProjectView.Rehabilitation.JobPosCostControl { Name = "JobPosCosts", Dock = DockStyle.Bottom, Height = 220 })
			{
				costs.Model = model;
				panel.SetCurrentInspection(inspection);
				panel.Grid.SelectionChanged += (sender, e) =>
				{
					model.CurrentJobPos = panel.Grid.CurrentRow?.DataBoundItem as JOBPOS;
					model.JobPosId = model.CurrentJobPos?.POS_PK ?? Guid.Empty;
				};
				window.Controls.Add(panel);
				window.Controls.Add(costs);
				window.Shown += (sender, e) => panel.RefreshGrid(null);
				window.ShowDialog(this);
			}
		}

		/// <summary>
		/// Deletes media (or whole observations) of the observations selected in the active form, else
		/// of all observations of the selected object's current inspection.
		/// </summary>
		private void DeleteObservationMedia()
		{
			FormBase form = FormBase.ActiveForm;
			IObjectInspection inspection = form?.CurrentInspection;
			if (inspection == null)
			{
				VXMessageBox.Show(this, Translation.Txt(CLASS_NAME, "DeleteMedia_NoInspection", "Select an object with an inspection first."), Text);
				return;
			}
			List<Guid> ids = form.GetChildObservationControlSelectedIds().ToList();
			Guid inspectionId = inspection.INS_PK;
			if (ids.Count == 0)
				ids = form.Project.UserDatabase.ExecuteFunc(context => inspection is SECINSP
					? context.SECOBS.Where(o => o.OBS_Inspection_FK == inspectionId && o.OBS_Deleted == null).Select(o => o.OBS_PK).ToList()
					: context.NODOBS.Where(o => o.OBS_Inspection_FK == inspectionId && o.OBS_Deleted == null).Select(o => o.OBS_PK).ToList());
			using (var dialog = new DeleteMediaDialog(form.Project.UserDatabase.Entity, null))
			{
				dialog.InitializeObservations(ids, inspection is SECINSP);
				dialog.ShowDialog(this);
			}
			RunFunction_ProjectRefresh();
		}
	}
}
