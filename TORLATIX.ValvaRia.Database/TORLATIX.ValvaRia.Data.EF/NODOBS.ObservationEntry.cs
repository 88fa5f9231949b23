using System;
using System.Collections.Generic;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// What the observation entry reads of a manhole observation through IObservation, and the keys it
    /// resolves from the connected section (O1) and node (O2) keys while the observation is entered.
    /// </summary>
    public partial class NODOBS
    {
        public bool V_OBS_Clip { get; set; }

        public bool V_OBS_CleverScan { get; set; }

        public Guid? V_OBS_PLR_PK { get; set; }

        public Guid? V_OBS_ConnectedNode_PK { get; set; }

        public int? V_OBS_LateralType { get; set; }

        public ObjectType Type => ObjectType.Node;

        public IObjectInspection ParentInspection => NODINSP;

        public IEnumerable<IObservationMedia> AssociatedMedia => NODOBSMM;
    }

    public partial class NODOBSMM : IObservationMedia
    {
        public IObservation ParentObservation
        {
            get => NODOBS;
            set => NODOBS = (NODOBS)value;
        }
    }
}
