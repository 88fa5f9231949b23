using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// An observation recorded during a pipe or manhole inspection. OBS_CD_Code1 holds the
    /// continuous defect letter and number (e.g. "S3"), OBS_CD_Code2 its kind ("1" start, "9" end).
    /// </summary>
    public interface IObservation
    {
        Guid OBS_PK { get; }

        string OBS_OpCode { get; }

        string OBS_CD_Code1 { get; }

        string OBS_CD_Code2 { get; }

        DateTime? OBS_Deleted { get; set; }

        DateTime? OBS_TimeStamp { get; }

        /// <summary>
        /// Bits of the catalog code's type (start, completed, abandoned…), see Standards.CodeTypeFlag.
        /// </summary>
        long? OBS_CodeTypeFlags { get; }

        /// <summary>
        /// A placeholder observation without a catalog code that only carries media until a real
        /// observation takes its place.
        /// </summary>
        bool V_IsDummyObservation { get; set; }

        /// <summary>
        /// Distance along the pipe, or depth in a manhole, in project units.
        /// </summary>
        decimal? V_OBS_Distance { get; set; }

        decimal? V_OBS_DistanceToGo { get; set; }

        Guid OBS_Inspection_FK { get; }

        Guid? OBS_Code_REF { get; }

        decimal? OBS_Distance { get; }

        int? OBS_ClockPos1 { get; set; }

        int? OBS_ClockPos2 { get; set; }

        string OBS_TimeCtr { get; set; }

        int? OBS_SortOrder { get; }

        /// <summary>The observation has a video clip / a CleverScan scan among its media.</summary>
        bool V_OBS_Clip { get; set; }

        bool V_OBS_CleverScan { get; set; }

        /// <summary>Visit for a pipe observation, Node for a manhole observation.</summary>
        ObjectType Type { get; }

        IObjectInspection ParentInspection { get; }

        IEnumerable<IObservationMedia> AssociatedMedia { get; }
    }
}
