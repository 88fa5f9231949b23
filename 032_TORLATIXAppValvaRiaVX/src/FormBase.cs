using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.LOGIC.GroupBy;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The project's object form: one kind of the open project's objects (sections, nodes) listed in
	/// the grid of its grid container, one row model a row. The main window docks it in its pane; the
	/// form that last got the focus is the active one the ribbon's commands work on. It is a control
	/// in its pane, not a window of its own: Mono shows a form inside another window only through its
	/// internal window manager, which maps such a form again each time it is shown.
	/// </summary>
	public abstract partial class FormBase : UserControl, IProjectObjectForm
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.FormBase";

		private static FormBase s_activeForm;

		protected FormBase(WCProject project)
		{
			Project = project ?? throw new ArgumentNullException(nameof(project));
			DataProvider = new ViewModelDataProvider(project);
			Dock = DockStyle.Fill;
			MainGrid = new GridContainer { Dock = DockStyle.Fill, Name = "MainGrid" };
			// The ribbon runs the grid's actions (CUSTOM_CREATE_SECNODE); shown in a form inside a pane,
			// Mono lays the action strip's overflow out again and again until the stack runs out.
			MainGrid.ActionPanel.Visible = false;
			MainGrid.ActionPanel.Add(new ActionItem("ACTION_ADD", Translation.Txt(CLASS_NAME, "ActionAdd", "New"), () => AddRow()));
			MainGrid.Grid.SelectionChanged += (sender, e) => Model = CreateModel(SelectedRow);
			Controls.Add(MainGrid);
			Enter += (sender, e) => MakeActive();
			MainGrid.Grid.Enter += (sender, e) => MakeActive();
		}

		/// <summary>The project form the user worked in last; null while no project form is open.</summary>
		public static FormBase ActiveForm => s_activeForm != null && !s_activeForm.IsDisposed ? s_activeForm : null;

		public WCProject Project { get; }

		protected ViewModelDataProvider DataProvider { get; }

		protected GridContainer MainGrid { get; }

		/// <summary>The selected object (SectionModel, NodeModel); null while no row is selected.</summary>
		public object Model { get; private set; }

		/// <summary>The template of the form's objects.</summary>
		public abstract WCTemplate CurrentTemplate { get; }

		/// <summary>The work order planning panel of the form; this program's forms hold none.</summary>
		public PanelForWorkOrderPlanning CurrentWorkOrderPlanningPanel => null;

		/// <summary>The work order positions panel of the form; this program's forms hold none.</summary>
		public PanelForWorkOrderPositions CurrentWorkOrderPositionsPanel => null;

		/// <summary>The rows the grid lists.</summary>
		public abstract IEnumerable<IBaseGridRowModel> Rows { get; }

		protected IBaseGridRowModel SelectedRow => MainGrid.Grid.CurrentRow?.DataBoundItem as IBaseGridRowModel;

		public GridContainer GetMainObjectGridContainer() => MainGrid;

		/// <summary>The ids of the objects the grid lists.</summary>
		public IEnumerable<Guid> CurrentMainObjectIds() => Rows.Select(r => r.Id).ToList();

		/// <summary>(Re)reads the project's objects into the grid.</summary>
		public abstract void LoadRows();

		/// <summary>Adds a new object as the grid's last row and saves it.</summary>
		protected abstract void AddRow();

		protected abstract object CreateModel(IBaseGridRowModel row);

		public void MakeActive()
		{
			s_activeForm = this;
			Project.ActiveForm = this;
			Project.ActiveSecLatNod = this is NodeForm ? "NOD" : "SEC";
		}

		/// <summary>Enters a new observation of the current inspection in the observation entry dialog.</summary>
		public void AddObservation() => LOGIC.ObservationWindow.ObservationWindowService.Instance.NewObservation(this.CurrentInspection);

		/// <summary>Whether the forms list only the inspected objects (the ribbon's "show inspected only").</summary>
		public static bool InspectedOnly { get; set; }

		/// <summary>The user's custom grouping (DATAVIEWS_CUSTOMGROUPINGFORM); null while none is chosen.</summary>
		public static CustomGroupByData CustomGrouping { get; set; }

		/// <summary>The columns the grid shows.</summary>
		public abstract IReadOnlyList<GridColumnInfo> GridColumns { get; }

		/// <summary>Groups the rows by the objects' group (OBJ_Group), or lists them again ungrouped.</summary>
		public void ToggleSimpleGrouping(bool on) => ToggleGrouping(on, null);

		/// <summary>Groups the rows by the custom grouping's column, or lists them again ungrouped.</summary>
		public void ToggleCustomGrouping(bool on) => ToggleGrouping(on, CustomGrouping);

		/// <summary>
		/// On: the rows stand together by group, the groups in the order of their values, each row
		/// headed by its group's value. Off: the rows are read again in their own order.
		/// </summary>
		private void ToggleGrouping(bool on, CustomGroupByData groupByData)
		{
			LoadRows();
			if (!on)
				return;
			IGroupByDataStrategy strategy = new ColumnGroupByDataStrategy();
			Project.UserDatabase.ExecuteAction(context => strategy.LoadData(CurrentMainObjectIds(), context, groupByData, Project.ActiveSecLatNod == "LAT"));
			var groups = strategy.GroupingItems.SelectMany((group, index) => group.ObjectIds.Select(id => (id, index, group.Name))).ToDictionary(g => g.id);
			var list = (System.Collections.IList)MainGrid.Grid.DataSource;
			List<IBaseGridRowModel> rows = list.Cast<IBaseGridRowModel>().OrderBy(r => groups.TryGetValue(r.Id, out var g) ? g.index : int.MaxValue).ToList();
			list.Clear();
			rows.ForEach(row => list.Add(row));
			MainGrid.Grid.RowHeadersWidth = 120;
			foreach (DataGridViewRow row in ((DataGridView)MainGrid.Grid).Rows)
				row.HeaderCell.Value = row.DataBoundItem is IBaseGridRowModel model && groups.TryGetValue(model.Id, out var group) ? group.Name : null;
		}

		/// <summary>Laterals are created by the auto-lateral module, which is not part of this program.</summary>
		public void AutoLaterals(bool showSettings) => VXMessageBox.Show(Translation.Txt(CLASS_NAME, "AutoLateralsMissing", "Creating laterals automatically is not part of this program."), Text);

		protected override void Dispose(bool disposing)
		{
			if (disposing && s_activeForm == this)
				s_activeForm = null;
			base.Dispose(disposing);
		}
	}
}
