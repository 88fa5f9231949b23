using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    /// <summary>
    /// An observation whose distance changes, with its object, inspection, the inspection's other
    /// observations and the names of the distance and distance-to-go columns (OBS_Distance for
    /// section observations, OBS_Depth for node observations).
    /// </summary>
    internal class UpdateDistanceData
    {
        public EntityObject Parent { get; set; }

        public EntityObject Inspection { get; set; }

        public EntityObject ModifiedObservation { get; set; }

        public List<EntityObject> Observations { get; set; }

        public string DistanceField { get; set; }

        public string DistanceToGoField { get; set; }
    }
}
