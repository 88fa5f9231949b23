/*
 * Declares the observation data contract. It covers the current inspection and observation, pipe,
 * lateral and IST flags, and a bindable observation list. Observations are loaded and inserted as
 * Entity Framework EntityObject instances, and ObservationChanged carries a Guid.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Observations;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.Interfaces;
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model.Interfaces
{
    /// <summary>
    /// Interface for working with data for observations.
    /// </summary>
    internal interface IObservationObjectModel : IBaseObjectModel
    {
        event EventHandler<Guid> ObservationChanged;

        Guid InspectionId { get; }

        Guid ObservationId { get; set; }

        IObjectInspection CurrentInspection { get; }

        EntityObject CurrentObservation { get; }

        bool IsPipe { get; }

        bool IsLateral { get; }

        bool IsIST { get; }

        GridModelBindingList<ObservationRowModel> Observations { get; }

        void GetObservations();

        void InsertObservation(EntityObject obs);
    }
}
