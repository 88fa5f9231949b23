namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECOBS
    {
        /// <summary>Bit of OBS_Control set on a dummy observation.</summary>
        public const long DummyObservationControlFlag = 1;

        /// <summary>
        /// A placeholder observation without a catalog code that only carries media (for example a
        /// scan) until a real observation takes its place; kept in OBS_Control so it outlives the context.
        /// </summary>
        public bool V_IsDummyObservation
        {
            get { return ((OBS_Control ?? 0) & DummyObservationControlFlag) != 0; }
            set { OBS_Control = value ? (OBS_Control ?? 0) | DummyObservationControlFlag : (OBS_Control ?? 0) & ~DummyObservationControlFlag; }
        }
    }
}
