using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Observations
{
    internal static class ObservationOrderHelpers
    {
        /// <summary>
        /// Numbers the inspection's observations that are not deleted 1, 2, … in distance order (then
        /// video time, then entry time); deleted observations keep their number.
        /// </summary>
        public static void UpdateSortOrder(IEnumerable<IObservation> observations, IObjectInspection inspection)
        {
            int sortOrder = 1;
            foreach (IObservation observation in observations.Where(o => o.OBS_Deleted == null)
                .OrderBy(o => o.V_OBS_Distance ?? 0m).ThenBy(o => o.OBS_TimeCtr).ThenBy(o => o.OBS_TimeStamp).ToList())
            {
                if (observation.OBS_SortOrder != sortOrder)
                    observation.SetValue("OBS_SortOrder", sortOrder);
                sortOrder++;
            }
        }
    }
}
