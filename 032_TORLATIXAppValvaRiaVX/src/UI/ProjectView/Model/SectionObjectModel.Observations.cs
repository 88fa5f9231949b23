/*
 * Adds observation listing to the section-object model. Observations of the selected inspection
 * (InspectionId from SectionModel) are read from the user database into a list created on first
 * use. InsertObservation appends a row and raises ObservationChanged with the observation's key,
 * so listeners can select it.
 */
using System;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model
{
    /// <summary>
    /// The observations of the selected section's inspection, as the observation entry reads and
    /// refreshes them (a pipe's observations unless the section is a lateral).
    /// </summary>
    internal partial class SectionObjectModel : IObservationObjectModel
    {
        private GridModelBindingList<ObservationRowModel> _observations;

        public event EventHandler<Guid> ObservationChanged;

        public Guid ObservationId { get; set; }

        public EntityObject CurrentObservation =>
            ObservationId == Guid.Empty ? null : _project.UserDatabase.ExecuteFunc(c => c.SECOBS.FirstOrDefault(o => o.OBS_PK == ObservationId));

        public bool IsPipe => !IsLateral;

        public bool IsIST => false;

        /// <summary>
        /// Created on first access with no columns, so GetObservations and InsertObservation can
        /// run before anything else has touched the list.
        /// </summary>
        public GridModelBindingList<ObservationRowModel> Observations =>
            _observations ?? (_observations = new GridModelBindingList<ObservationRowModel>(Enumerable.Empty<GridColumnInfo>()));

        /// <summary>(Re)reads the inspection's observations that are not deleted, in their order.</summary>
        public void GetObservations()
        {
            // Copied to a local so the query filters by the inspection selected at this call.
            Guid inspectionId = InspectionId;
            Observations.ReplaceWith(_project.UserDatabase.ExecuteFunc(c => c.SECOBS
                    .Where(o => o.OBS_Inspection_FK == inspectionId && o.OBS_Deleted == null)
                    .OrderBy(o => o.OBS_SortOrder).ToList())
                .Select(o => new ObservationRowModel(o, _dataProvider)));
        }

        public void InsertObservation(EntityObject obs)
        {
            // Marked as new and appended at the end, whatever its sort order; GetObservations
            // later reorders by OBS_SortOrder.
            Observations.Add(new ObservationRowModel(obs, _dataProvider, true));
            // The entity must implement IObservation, or the cast throws InvalidCastException.
            ObservationChanged?.Invoke(this, ((IObservation)obs).OBS_PK);
        }
    }
}
