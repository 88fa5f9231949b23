/*
 * Prefills the third quantification of a newly created observation with the current joint count
 * from the video interface, only for catalogs whose base type is JSWA.
 */
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Standards;

namespace TORLATIX.App.ValvaRia.VX.SpecialModules
{
    public class JapanJSWAFeatures
    {
        public static void ObservationEntryDialog_OnFillObservationWithFormData_JointCounter(CatalogHelper _catalog, SECOBS obs, bool isNotEdit)
        {
            if(!isNotEdit)
                return;
            if(_catalog.Catalog.BaseType != "JSWA")
                return;

            if (Super.ValvaRiaCOMM == null)
                return;
            
            var jointValue = Super.ValvaRiaCOMM.GetValue(global::ValvaRia.VideoInterfaces.Values.VAL_JOINT_COUNT,out var hasJointValue);

            if (hasJointValue)
            {
                // A fractional count means the position lies between two joints: 3.5 gives "J3-4",
                // while 3.0 gives "J3".
                if (jointValue - (int)jointValue != 0)
                {
                    obs.OBS_Q3_Value = $"J{(int)jointValue}-{(int)jointValue + 1}";
                }
                else
                {
                    obs.OBS_Q3_Value = $"J{(int)jointValue}";
                }
            }
        }
    }
}
