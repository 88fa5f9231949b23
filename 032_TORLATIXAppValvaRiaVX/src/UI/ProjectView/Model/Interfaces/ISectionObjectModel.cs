/*
 * Declares the data contract for paged section grids and their inspections. It covers bindable
 * section and inspection row lists, the selected section and inspection by id with read-only
 * entities, page count and page size, and a lateral flag. Pages load asynchronously, and
 * PageCountChanged carries the new count as an int.
 */
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section;
using System.Threading.Tasks;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface ISectionObjectModel
    /// </summary>
    /// <seealso cref="IBaseObjectModel" />
    internal interface ISectionObjectModel : IBaseObjectModel
    {
        event EventHandler<int> PageCountChanged;

        event EventHandler SectionDataChanged;

        GridModelBindingList<SectionRowModel> Sections { get; }

        GridModelBindingList<SecInspRowModel> Inspections { get; }

        Guid SectionId { get; set; }

        Guid InspectionId { get; set; }

        SECTION CurrentSection { get; }

        SECINSP CurrentSecInsp { get; }

        int PageCount { get; }

        int PageSize { get; }

        bool IsLateral { get; }

        IEnumerable<GridColumnInfo> GetSectionColumnsInfo(bool edit);

        /// <summary>
        /// Callers that omit cleaning pass false.
        /// </summary>
        IEnumerable<GridColumnInfo> GetSecInspColumnsInfo(bool edit, bool cleaning = false);

        Task GetSectionsAsync(int page = 1);

        /// <summary>
        /// Load the inspections for the passed section
        /// </summary>
        void GetInspections();

        /// <summary>
        /// Unlike the node contract's GetNodePageNumber, this lookup takes a lateral flag along
        /// with the id.
        /// </summary>
        int GetSectionPageNumber(Guid sectionId, bool lateral);

        SectionRowModel CreateSectionRowModel(bool isLateral, bool performValueTransfer, bool isNew);

        SectionRowModel GetSectionRowModel(Guid sectionId);

        void UpdatePageCount();
    }
}
