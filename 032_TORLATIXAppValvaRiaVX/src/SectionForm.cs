using System;
using System.Collections.Generic;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// The sections of the open project (laterals stay out), one SectionRowModel a row.
	/// </summary>
	public class SectionForm : FormBase
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.SectionForm";

		private static readonly string[] Columns = { nameof(SECTION.OBJ_Key), nameof(SECTION.OBJ_Type), nameof(SECTION.OBJ_Number), nameof(SECTION.OBJ_Group), nameof(SECTION.OBJ_Length), nameof(SECTION.OBJ_Shape) };

		private readonly VisualPipe _visualPipe = new VisualPipe();

		public SectionForm(WCProject project) : base(project)
		{
			Name = "SectionForm";
			Text = Translation.Txt(CLASS_NAME, "Title", "Sections");
			Sections = new GridModelBindingList<SectionRowModel>(Columns.Select(name => new GridColumnInfo
			{
				BoundColumn = name,
				Caption = Translation.Txt(CLASS_NAME, name, name),
				DataType = typeof(SECTION).GetProperty(name).PropertyType,
			}));
			MainGrid.Grid.DataSource = Sections;
		}

		public GridModelBindingList<SectionRowModel> Sections { get; }

		/// <summary>The section of the selected row; null while none is selected.</summary>
		public SectionRowModel SelectedSection => SelectedRow as SectionRowModel;

		public override IEnumerable<IBaseGridRowModel> Rows => Sections.Cast<IBaseGridRowModel>();

		public override IReadOnlyList<GridColumnInfo> GridColumns => Sections.Columns;

		public override WCTemplate CurrentTemplate => Project.CurrentTemplateSection;

		/// <summary>The pipe drawing of the selected section.</summary>
		public VisualPipe GetVisualPipe() => _visualPipe;

		/// <summary>The sections the sections' filter in force passes (all without one); with InspectedOnly the inspected ones of them.</summary>
		public override void LoadRows()
		{
			VXFilterQueryDefinition filter = ViewModelDataProvider.GetActiveFilterOrNull(SewerItemType.Main);
			List<SECTION> sections = Project.UserDatabase.ExecuteFunc(context => VxFilterProvider.VxFilter.PrepareQuery<SECTION>("SECTION", filter, context)
				.AppendQuery(query => query.Where(s => s.OBJ_Deleted == null && s.OBJ_Section_REF == null)
				.OrderBy(s => s.OBJ_SortOrder).ThenBy(s => s.OBJ_Key)).ExecuteQuery(false));
			if (InspectedOnly)
			{
				var info = Project.UserDatabase.ExecuteFunc(context => SectionsControlService.GetSectionsInfo(context, sections.Select(s => s.OBJ_PK).ToList(), false));
				sections = sections.Where(s => info.TryGetValue(s.OBJ_PK, out var i) && i.Inspected).ToList();
			}
			Sections.ReplaceWith(sections.Select(s => new SectionRowModel(s, DataProvider)));
		}

		protected override void AddRow()
		{
			SECTION section = Project.ObjectCreator.New<SECTION>(true);
			section.OBJ_SortOrder = Sections.Count + 1;
			var row = new SectionRowModel(section, DataProvider, true);
			row.Merge();
			row.SaveChanges();
			Sections.Add(row);
		}

		protected override object CreateModel(IBaseGridRowModel row)
		{
			if (row == null)
				return null;
			SECINSP inspection = DataProvider.GetLatestSecInsp(row.Id);
			var model = new SectionObjectModel(Project, DataProvider, Sections) { SectionId = row.Id, InspectionId = inspection?.INS_PK ?? Guid.Empty };
			if (Project.ProjectModel is ProjectModel projectModel)
				projectModel.SectionModel = model;
			return model;
		}
	}

	/// <summary>
	/// The drawing of a section's pipe: where along it the current position (the video's distance) is.
	/// </summary>
	public class VisualPipe
	{
		/// <summary>The distance from the pipe's start, in the template's unit; 0 while no video runs.</summary>
		public double CurrentDistance { get; set; }

		public double GetCurrentDistance() => CurrentDistance;
	}
}
