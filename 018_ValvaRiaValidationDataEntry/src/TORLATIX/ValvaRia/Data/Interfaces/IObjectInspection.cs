using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// An inspection of a pipe or manhole, recorded against one catalog.
    /// </summary>
    public interface IObjectInspection
    {
        Guid INS_PK { get; }

        Guid? INS_Catalog_REF { get; }

        string INS_State { get; }

        string INS_ProcessingState { get; }

        string INS_Purpose { get; }

        DateTime? INS_StartDate { get; set; }

        DateTime? INS_StartTime { get; set; }

        decimal? INS_InspectedLength { get; set; }

        /// <summary>Section or Node.</summary>
        ObjectType Type { get; }

        /// <summary>An inspection kept for the record only; no observations are entered in it.</summary>
        bool V_INS_Old { get; }

        IEnumerable<IObservation> Observations { get; }

        /// <summary>The section or node the inspection is of.</summary>
        object ParentMainObject { get; }
    }
}
