using System;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// A pipe section or manhole that inspections are recorded for.
    /// </summary>
    public interface IMainSewerObject
    {
        /// <summary>
        /// Usage code of the object, e.g. "SS" sanitary or "FM" force main.
        /// </summary>
        string OBJ_Usage { get; }

        Guid OBJ_PK { get; }

        /// <summary>
        /// What was last done to the object, as int of DataExchange.Standards.Common.Types.ActivityType.
        /// </summary>
        int? OBJ_ActivityType { get; set; }
    }
}
