/*
 * Reports whether an import produced a video path to process. The private constructor leaves the
 * two factories as the only way to create one.
 */
namespace ValvaRia.Spirallo2.Models;

public class MeasurementImportResult
{
    public bool IsSuccess { get; }
    
    public string VideoPathForProcessing { get; }
    
    public string? ErrorDescription { get; }
    
    public FailureReasonCode? FailureReason { get; }

    private MeasurementImportResult(bool isSuccess, string videoPathForProcessing, string? errorDescription, FailureReasonCode? failureReason = null)
    {
        IsSuccess = isSuccess;
        VideoPathForProcessing = videoPathForProcessing;
        ErrorDescription = errorDescription;
        FailureReason = failureReason;
    }

    public static MeasurementImportResult Success(string videoPathForProcessing) => 
        new MeasurementImportResult(true, videoPathForProcessing, null);

    /// <summary>
    /// A failure always carries an empty VideoPathForProcessing, and a success always carries a
    /// null error and reason.
    /// </summary>
    public static MeasurementImportResult Failure(string errorDescription, FailureReasonCode? failureReason = null) =>
        new MeasurementImportResult(false, string.Empty, errorDescription, failureReason);
}
