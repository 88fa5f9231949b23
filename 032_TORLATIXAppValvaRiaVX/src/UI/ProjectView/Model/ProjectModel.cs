using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>The project view's model of the open project (WCProject.ProjectModel): what it has selected.</summary>
    public class ProjectModel
    {
        /// <summary>The selected section and its selected inspection; null while none is selected.</summary>
        public SectionModel SectionModel { get; set; }
    }

    /// <summary>A section selected in the project view, with the inspection selected in it.</summary>
    public class SectionModel
    {
        public Guid SectionId { get; set; }

        public Guid? InspectionId { get; set; }
    }
}
