using TORLATIX.ValvaRia.DataValidator.Services;
using ValvaRia.Validation.Services;

namespace DataValidator
{
    /// <summary>
    /// What the rule engine uses from its surroundings. The program may exchange the storage
    /// provider, for example for a project kept on a server.
    /// </summary>
    public static class ValidationEnvironment
    {
        public static IValidationStorageProvider StorageProvider { get; set; } = new ProjectFolderStorageProvider();
    }
}
