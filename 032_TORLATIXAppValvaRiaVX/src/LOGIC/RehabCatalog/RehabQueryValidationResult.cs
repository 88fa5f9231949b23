namespace TORLATIX.App.ValvaRia.VX.LOGIC.RehabCatalog
{
    /// <summary>
    /// Outcome of checking one part of a repair rule query: valid, or not with the message that
    /// says why.
    /// </summary>
    public class RehabQueryValidationResult
    {
        public RehabQueryValidationResult(bool isValid, string message = null)
        {
            IsValid = isValid;
            Message = message;
        }

        public bool IsValid { get; }

        public string Message { get; }
    }
}
