using TORLATIX.Data.Enums;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    /// <summary>
    /// Renumbering the observations of inspections.
    /// </summary>
    public partial class ResetSortOrderHandler
    {
        /// <summary>
        /// True when the observation's code is one where a lateral joins the pipe (through a branch
        /// or a saddle).
        /// </summary>
        public static bool IsLateralOpCodeType(SECOBS observation)
        {
            long flags = observation.OBS_CodeTypeFlags ?? 0;
            return (flags & (long)(CodeTypeFlags.BranchConnection | CodeTypeFlags.SaddleConnection)) != 0;
        }
    }
}
