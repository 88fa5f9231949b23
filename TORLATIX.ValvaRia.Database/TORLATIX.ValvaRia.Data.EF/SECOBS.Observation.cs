using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// A pipe observation as the observation entry and validation see it: its position is the
    /// distance along the pipe.
    /// </summary>
    public partial class SECOBS : IObservation
    {
        public decimal? V_OBS_Distance
        {
            get { return OBS_Distance; }
            set { OBS_Distance = value; }
        }

        public decimal? V_OBS_DistanceToGo
        {
            get { return OBS_DistanceToGo; }
            set { OBS_DistanceToGo = value; }
        }
    }
}
