using System;

namespace TORLATIX.ValvaRia.Standards
{
    /// <summary>
    /// Bits of a catalog code's type as an observation's OBS_CodeTypeFlags stores them: the same
    /// bits 1, 2 and 4 (abandoned, starting, completed) that the validators test.
    /// </summary>
    [Flags]
    public enum CodeTypeFlag : long
    {
        IsAbandoned = 1,
        IsStart = 2,
        /// <summary>The bits a code must all carry to complete an inspection.</summary>
        IsCompletedMask = 4,
        NoFlags = 0,
        Abandoned = IsAbandoned,
        Abandon = IsAbandoned,
        Starting = IsStart,
        Completed = IsCompletedMask,
        BranchConnection = 8,
        SaddleConnection = 16,
        /// <summary>The code enters a node (its observation keeps the node entry of the section in step).</summary>
        NodeEntry = 32,
        /// <summary>The code a CleverScan scan's observation is entered under.</summary>
        CsMapping = 64,
        /// <summary>Names of the start and end bits as the object forms test them.</summary>
        InspectionStart = IsStart,
        InspectionEnd = IsCompletedMask,
        /// <summary>The other way an inspection ends: abandoned.</summary>
        InspectionEnd2 = IsAbandoned,
        /// <summary>The code starts a lateral at a node / at the pipe (its observation links the lateral section).</summary>
        NodeStartCode = 128,
        LateralStartCode = 256,
    }
}
