/*
 * Immutable outcome of a recorder operation: Success carries an empty error type and Failure
 * carries the given one; each read of Success creates a new instance.
 */
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.App.ValvaRia.VX.UI.VideoRecording.Recorder
{
    public class RecorderResult
    {
        private RecorderResult(bool isSuccess, string errorType)
        {
            IsSuccess = isSuccess;
            ErrorType = errorType;
        }

        public bool IsSuccess { get; }
        public string ErrorType { get; }

        public static RecorderResult Success => new RecorderResult(true, string.Empty);
        public static RecorderResult Failure(string errorType) => new RecorderResult(false, errorType);
    }
}
