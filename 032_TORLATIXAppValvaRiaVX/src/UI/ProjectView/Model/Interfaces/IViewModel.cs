/*
 * Model contracts behind the project view's grids. IBaseObjectModel carries the current main
 * object, its inspection, the template, grid fonts and change events. The node entry, job and
 * history models extend it with their own rows and column info. The equipment and job position
 * cost models stand alone, and the latter declares its own font events and template.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using Infragistics.Win;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.UI;
using TORLATIX.ValvaRia.Template;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Rehabilitation;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Equipment;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.History;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Job;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.NodeEntry;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Base contract with change events for both grid fonts, saved settings, the base object and
    /// the inspection; the object and inspection events pass ids as Guid.
    /// </summary>
    public interface IBaseObjectModel
    {
        #region Interface Events

        event EventHandler<FontData> GridEditFontChanged;
        event EventHandler<FontData> GridListFontChanged;

        event EventHandler SettingsSaved;

        event EventHandler<Guid> BaseObjectChanged;
        event EventHandler<Guid> InspectionChanged;

        #endregion

        #region Interface Properties

        SewerItemType BaseObjectType { get; }
        IEnumerable<GridColumnInfo> BaseObjectColumns { get; }
        Guid BaseObjectId { get; }
        IMainSewerObject BaseObject { get; }
        IObjectInspection CurrentInspection { get; }
        /// <summary>
        /// IsBaseObjectChanging and LayoutInProgress expose in-progress states; only
        /// LayoutInProgress is settable here.
        /// </summary>
        bool IsBaseObjectChanging { get; }
        WCTemplate Template { get; }
        FontData GridEditFont { get; set; }
        FontData GridListFont { get; set; }
        bool LayoutInProgress { get; set; }

        #endregion
    }

    /// <summary>
    /// Adds node entry rows, the selected entry id and record, a new-entry factory, and whether
    /// entries can be added.
    /// </summary>
    internal interface INodeEntryObjectModel : IBaseObjectModel
    {
        event EventHandler<Guid> NodeEntryChanged;

        void GetNodeEntries(bool reorder = false);
        /// <summary>
        /// Column info takes an edit flag, as do the job, equipment and job position cost variants;
        /// the history variant takes none.
        /// </summary>
        IEnumerable<GridColumnInfo> GetNodeEntryColumnsInfo(bool edit);
        NodeEntryRowModel CreateNewNodeEntry();
        GridModelBindingList<NodeEntryRowModel> NodeEntries { get; }
        Guid NodeEntryId { get; set; }
        NODENTRY CurrentNodeEntry { get; }
        bool CanAddEntries { get; }
    }

    /// <summary>
    /// Adds job rows, job creation, refresh, and setting a default TVI job by id.
    /// </summary>
    internal interface IJobObjectModel : IBaseObjectModel
    {
        GridModelBindingList<JobRowModel> Jobs { get; }

        IEnumerable<GridColumnInfo> GetJobColumnsInfo(bool edit);
        JobRowModel CreateNewJob();
        void RefreshJobs();
        void SetDefaultTVIJob(Guid jobId);
    }

    /// <summary>
    /// Does not extend IBaseObjectModel and uses a WCv2 binding list instead of
    /// GridModelBindingList.
    /// </summary>
    internal interface IEquipmentObjectModel
    {
        WCv2GridModelBindingList<EquipmentRowModel> Equipments { get; }

        IEnumerable<GridColumnInfo> GetEquipmentColumnsInfo(bool edit);
        EquipmentRowModel CreateNewEquipment();
        void RefreshEquipments();
    }

    /// <summary>
    /// Declares the font events, fonts and Template itself instead of inheriting them from
    /// IBaseObjectModel.
    /// </summary>
    internal interface IJobPosCostObjectModel
    {
        #region Interface Events

        event EventHandler<Guid> JobPositionCostChanged;
        event EventHandler<FontData> GridEditFontChanged;
        event EventHandler<FontData> GridListFontChanged;

        #endregion

        #region Interface Properties
        FontData GridEditFont { get; set; }
        FontData GridListFont { get; set; }
        WCTemplate Template { get; }
        Guid JobPosCostId { get; set; }
        GridModelBindingList<JobPosCostRowModel> JobPosCosts { get; }

        #endregion

        #region Interface Methods

        IEnumerable<GridColumnInfo> GetJobPosCostColumnsInfo(bool edit);
        JobPosCostRowModel CreateNewJobPosCost();
        void GetJobPosCosts();

        #endregion
    }

    /// <summary>
    /// Adds history rows, returned as a list, and their column info.
    /// </summary>
    internal interface IHistoryObjectModel : IBaseObjectModel
    {
        IList<HistoryRowModel> GetHistoryData();
        IEnumerable<GridColumnInfo> GetHistoryColumnsInfo();
    }
}
