/*
 * Contract for recording keyed error messages and exposing an IsValid flag.
 */
namespace TORLATIX.Licensing.WebModels.Interfaces
{
    public interface IValidationDictionary
    {
        void AddError(string key, string errorMessage);
        bool IsValid { get; }
    }
}
