using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Interfaces;

/// <summary>
/// Determines whether a selected measurement row is eligible for re-processing.
/// Eligibility depends on backup metadata, ProcessDuration threshold, and source file availability.
/// </summary>
public interface IReprocessingEligibilityChecker
{
    /// <summary>
    /// The result reflects backup metadata, the ProcessDuration threshold and whether the source
    /// files exist.
    /// </summary>
    ReprocessingEligibility Check(Measurement measurement);
    /// <summary>
    /// Null when no usable source video for the measurement can be located.
    /// </summary>
    String? ResolveVideoPath(Measurement measurement);
}
