/*
 * Extension methods that tell a continuous defect's start or end observation by exact,
 * case-sensitive comparison of OBS_CD_Code2 with fixed kind strings.
 */
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.Data.Extensions
{
    /// <summary>
    /// Continuous defect kinds as the observation entry writes them into OBS_CD_Code2.
    /// </summary>
    public static class ObservationExtensions
    {
        private const string ContinuousDefectStartKind = "1";
        private const string ContinuousDefectEndKind = "9";

        /// <summary>
        /// A null or other OBS_CD_Code2 gives false for both tests, and a null observation throws.
        /// </summary>
        public static bool IsContinuousDefectStart(this IObservation observation)
        {
            return observation.OBS_CD_Code2 == ContinuousDefectStartKind;
        }

        public static bool IsContinuousDefectEnd(this IObservation observation)
        {
            return observation.OBS_CD_Code2 == ContinuousDefectEndKind;
        }
    }
}
