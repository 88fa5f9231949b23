/*
 * Serves the section-object model over a section list the form hands in, so paging collapses to
 * one page: PageCount is 1, PageSize is the list's count and GetSectionsAsync does nothing. The
 * selection is the SectionId and InspectionId inherited from SectionModel. The current section and
 * inspection are fetched through the data provider on every read, not cached, so they follow any
 * change of the ids. The inspection grid gets fixed columns at construction and is filled only by
 * GetInspections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Infragistics.Win;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// The section selected in the section form, with its selected inspection: what the tools that
    /// work on "the current section" (spiral laser, laser scan, observation entry) read from
    /// FormBase.ActiveForm.Model; as a SectionModel it is also the project's selection. The section
    /// list is the form's own, on one page.
    /// </summary>
    internal partial class SectionObjectModel : SectionModel, ISectionObjectModel
    {
        private readonly WCProject _project;
        private readonly ViewModelDataProvider _dataProvider;

        public SectionObjectModel(WCProject project, ViewModelDataProvider dataProvider, GridModelBindingList<SectionRowModel> sections)
        {
            _project = project;
            _dataProvider = dataProvider;
            Sections = sections;
            // Columns come from three SECINSP properties and are fixed here; the list stays empty
            // until GetInspections runs.
            Inspections = new GridModelBindingList<SecInspRowModel>(GetSecInspColumnsInfo(false));
        }

        public event EventHandler<int> PageCountChanged;
        public event EventHandler SectionDataChanged;
        public event EventHandler<FontData> GridEditFontChanged;
        public event EventHandler<FontData> GridListFontChanged;
        public event EventHandler SettingsSaved;
        public event EventHandler<Guid> BaseObjectChanged;
        public event EventHandler<Guid> InspectionChanged;

        public GridModelBindingList<SectionRowModel> Sections { get; }

        public GridModelBindingList<SecInspRowModel> Inspections { get; }

        public SECTION CurrentSection => _dataProvider.GetSection(SectionId);

        /// <summary>
        /// Guid.Empty means no inspection is selected and returns null without a lookup.
        /// </summary>
        public SECINSP CurrentSecInsp => InspectionId == Guid.Empty ? null : _dataProvider.GetSectionInspection(InspectionId);

        public int PageCount => 1;

        /// <summary>
        /// Every listed section fits on the single page, so page numbers are always 1.
        /// </summary>
        public int PageSize => Sections.Count;

        /// <summary>A lateral is a section that hangs on another one.</summary>
        public bool IsLateral => CurrentSection?.OBJ_Section_REF != null;

        public SewerItemType BaseObjectType => SewerItemType.SECTION;

        public IEnumerable<GridColumnInfo> BaseObjectColumns => GetSectionColumnsInfo(false);

        public Guid BaseObjectId => SectionId;

        public IMainSewerObject BaseObject => CurrentSection;

        public IObjectInspection CurrentInspection => CurrentSecInsp;

        public bool IsBaseObjectChanging => false;

        public WCTemplate Template => _project.CurrentTemplateSection;

        public FontData GridEditFont { get; set; }

        public FontData GridListFont { get; set; }

        public bool LayoutInProgress { get; set; }

        public IEnumerable<GridColumnInfo> GetSectionColumnsInfo(bool edit) => Sections.Columns;

        /// <summary>The inspection columns: key, date and direction (the same for cleaning inspections).</summary>
        public IEnumerable<GridColumnInfo> GetSecInspColumnsInfo(bool edit, bool cleaning = false) =>
            new[] { nameof(SECINSP.INS_Key), nameof(SECINSP.INS_StartDate), nameof(SECINSP.INS_InspectionDir) }
                .Select(name => new GridColumnInfo { BoundColumn = name, Caption = name, DataType = typeof(SECINSP).GetProperty(name).PropertyType });

        /// <summary>The form lists all sections on one page: nothing to fetch.</summary>
        public Task GetSectionsAsync(int page = 1) => Task.CompletedTask;

        /// <summary>
        /// IsLateral reads the stored section, so the lateral flag follows OBJ_Section_REF of the
        /// selected section at this call.
        /// </summary>
        public void GetInspections() => Inspections.ReplaceWith(_dataProvider.GetSectionInspections(SectionId, IsLateral));

        /// <summary>
        /// Every section is on page 1 here, whatever the arguments.
        /// </summary>
        public int GetSectionPageNumber(Guid sectionId, bool lateral) => 1;

        public SectionRowModel CreateSectionRowModel(bool isLateral, bool performValueTransfer, bool isNew)
        {
            // The section gets a fresh key, belongs to the open project and is typed "LAT" or
            // "SEC" from isLateral.
            var section = new SECTION { OBJ_PK = Guid.NewGuid(), OBJ_Project_FK = _project.ThisProject.PRJ_PK, OBJ_Type = isLateral ? "LAT" : "SEC" };
            // The row is returned without being added to Sections.
            return new SectionRowModel(section, _dataProvider);
        }

        /// <summary>
        /// Null when the section is not in the form's list.
        /// </summary>
        public SectionRowModel GetSectionRowModel(Guid sectionId) => Sections.FirstOrDefault(row => row.Id == sectionId);

        /// <summary>
        /// Always reports 1, since there is a single page.
        /// </summary>
        public void UpdatePageCount() => PageCountChanged?.Invoke(this, PageCount);
    }
}
