using System;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>A media file of an observation (photo "PI1", clip "CLI", CleverScan scan "CSC", …).</summary>
    public interface IObservationMedia
    {
        Guid OMM_PK { get; }

        string OMM_Type { get; set; }

        DateTime? OMM_Deleted { get; }

        /// <summary>Setting it moves the media to another observation of the same kind.</summary>
        IObservation ParentObservation { get; set; }
    }
}
