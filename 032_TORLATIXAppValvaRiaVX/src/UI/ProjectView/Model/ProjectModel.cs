using System;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>The project view's model of the open project (WCProject.ProjectModel): what it has selected.</summary>
    public partial class ProjectModel : ICurrentData
    {
        private SectionModel _sectionModel;
        private SectionModel _lateralModel;

        /// <summary>Another section or lateral (and so inspection) was selected.</summary>
        public event EventHandler InspectionChanged;

        /// <summary>The selected section and its selected inspection; null while none is selected.</summary>
        public SectionModel SectionModel
        {
            get => _sectionModel;
            set { _sectionModel = value; InspectionChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The selected lateral and its selected inspection; null while none is selected.</summary>
        public SectionModel LateralModel
        {
            get => _lateralModel;
            set { _lateralModel = value; InspectionChanged?.Invoke(this, EventArgs.Empty); }
        }

        /// <summary>The selected node and its selected inspection; null while none is selected.</summary>
        public NodeModel NodeModel { get; set; }

        public SECINSP GetSectionInspection() => Inspection(SectionModel);

        public SECINSP GetLateralInspection() => Inspection(LateralModel);

        private static SECINSP Inspection(SectionModel model) =>
            model == null || model.InspectionId == Guid.Empty
                ? null
                : WCProject.CurrentProject?.UserDatabase.ExecuteFunc(context => context.SECINSP.FirstOrDefault(i => i.INS_PK == model.InspectionId));
    }

    /// <summary>A section selected in the project view, with the inspection selected in it (Guid.Empty: none).</summary>
    public class SectionModel
    {
        public Guid SectionId { get; set; }

        public Guid InspectionId { get; set; }
    }
}
