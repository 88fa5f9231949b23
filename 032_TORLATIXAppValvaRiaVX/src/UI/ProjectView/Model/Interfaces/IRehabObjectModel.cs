using TORLATIX.ValvaRia.Data.EF;
using System;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface IRehabObjectModel
    /// </summary>
    /// <seealso cref="IJobPosCostObjectModel" />
    internal interface IRehabObjectModel : IJobPosCostObjectModel
    {
        /// <summary>
        /// Carries the Guid of the job position that changed.
        /// </summary>
        event EventHandler<Guid> JobPositionChanged;

        Guid JobPosId { get; set; }

        JOBPOS CurrentJobPos { get; set; }
    }

    /// <summary>
    /// Interface IRehabProvider
    /// A simple interface with a getter only for the Rehab ObjectModel member
    /// to reuse WebService methods for editing and deleting a RehabMeasurment.
    /// Currently only necessary for project view.
    /// </summary>
    internal interface IRehabProvider
    {
        /// <summary>
        /// Read-only so the holder can hand out its rehab model to shared edit and delete code
        /// without letting it be replaced.
        /// </summary>
        IRehabObjectModel Rehab { get; }
    }
}
