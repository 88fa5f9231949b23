using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// A manhole observation as the observation entry and validation see it: its position is the
    /// depth in the manhole.
    /// </summary>
    public partial class NODOBS : IObservation
    {
        public decimal? V_OBS_Distance
        {
            get { return OBS_Depth; }
            set { OBS_Depth = value; }
        }

        public decimal? V_OBS_DistanceToGo
        {
            get { return OBS_DepthToGo; }
            set { OBS_DepthToGo = value; }
        }
    }
}
