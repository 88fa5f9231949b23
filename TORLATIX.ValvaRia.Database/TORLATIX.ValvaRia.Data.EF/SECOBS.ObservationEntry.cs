/*
 * Lets the observation entry work with a pipe observation and its media through the shared
 * interfaces. Each member maps onto the inspection and media relations of the entity.
 */
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>What the observation entry reads of a pipe observation through IObservation.</summary>
    public partial class SECOBS
    {
        public bool V_OBS_Clip { get; set; }

        public bool V_OBS_CleverScan { get; set; }

        public ObjectType Type => ObjectType.Visit;

        public IObjectInspection ParentInspection => SECINSP;

        public IEnumerable<IObservationMedia> AssociatedMedia => SECOBSMM;
    }

    public partial class SECOBSMM : IObservationMedia
    {
        public IObservation ParentObservation
        {
            get => SECOBS;
            // Any IObservation that is not a SECOBS makes this cast throw InvalidCastException.
            // Null casts fine and clears the link.
            set => SECOBS = (SECOBS)value;
        }
    }
}
