using System;

namespace TORLATIX.Data.Enums
{
    /// <summary>
    /// Bits of an observation's OBS_CodeTypeFlags: what kind of code the observation carries.
    /// Abandoned, Starting and Completed are the bits 1, 2 and 4 the validators test.
    /// </summary>
    [Flags]
    public enum CodeTypeFlags : long
    {
        None = 0,
        Abandoned = 1,
        Starting = 2,
        Completed = 4,
        /// <summary>A lateral joins the pipe through a branch.</summary>
        BranchConnection = 8,
        /// <summary>A lateral joins the pipe through a saddle.</summary>
        SaddleConnection = 16,
    }
}
