/*
 * Carries the outcome of processing: either success with no reason or description, or failure with
 * a required FailureReasonCode and optional text.
 */
namespace ValvaRia.Spirallo2.Models;

/// <summary>
/// Represents the outcome of the video processing pipeline.
/// </summary>
public class ProcessingResult
{
    public bool IsSuccess { get; }
    public FailureReasonCode? FailureReason { get; }
    public string? ErrorDescription { get; }

    private ProcessingResult(bool isSuccess, FailureReasonCode? failureReason, string? errorDescription)
    {
        IsSuccess = isSuccess;
        FailureReason = failureReason;
        ErrorDescription = errorDescription;
    }
    
    public static ProcessingResult Success() => new(isSuccess: true, failureReason: null, errorDescription: null);
    /// <summary>
    /// Unlike MeasurementImportResult.Failure, the reason here is not nullable, so every failure
    /// carries a code.
    /// </summary>
    public static ProcessingResult Failure(FailureReasonCode reason, string? errorDescription = null) => new(isSuccess: false, failureReason: reason, errorDescription: errorDescription);
}
