namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// A placeholder observation without a catalog code that only carries media (for example a
    /// scan) until a real observation takes its place; kept in OBS_Control so it outlives the context.
    /// </summary>
    internal static class DummyObservationFlag
    {
        /// <summary>Bit of OBS_Control set on a dummy observation.</summary>
        public const long ControlFlag = 1;

        public static bool IsSet(long? control) => ((control ?? 0) & ControlFlag) != 0;

        public static long With(long? control, bool value) => value ? (control ?? 0) | ControlFlag : (control ?? 0) & ~ControlFlag;
    }

    public partial class SECOBS
    {
        public bool V_IsDummyObservation
        {
            get { return DummyObservationFlag.IsSet(OBS_Control); }
            set { OBS_Control = DummyObservationFlag.With(OBS_Control, value); }
        }
    }

    public partial class NODOBS
    {
        public bool V_IsDummyObservation
        {
            get { return DummyObservationFlag.IsSet(OBS_Control); }
            set { OBS_Control = DummyObservationFlag.With(OBS_Control, value); }
        }
    }
}
