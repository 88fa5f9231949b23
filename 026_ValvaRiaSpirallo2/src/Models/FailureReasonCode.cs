namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Structured reason code for the latest processing or import failure.
/// </summary>
public enum FailureReasonCode
{
    /// <summary>
    /// Each code names the stage or file that caused the latest failure, so callers can tell a
    /// missing input from a failed step.
    /// </summary>
    VideoFileMissing,
    VifFileMissing,
    VideoRangeFailed,
    ProcessingFailed,
    ProcessingNotRun,
    OutputValidationFailed,
    ImportFailed,
    ToFFileMissing,
    CrossFileMissing,
    OvalityFileMissing,
    ReportFilesMissing,
    IndexGenerationFailed
}
