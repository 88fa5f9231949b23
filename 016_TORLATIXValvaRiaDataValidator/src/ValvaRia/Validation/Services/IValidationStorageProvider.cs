namespace ValvaRia.Validation.Services
{
    /// <summary>
    /// Access to the files of a validated project (FILEEXISTS checks).
    /// </summary>
    public interface IValidationStorageProvider
    {
        bool FileExists(string projectRootFolder, string projectSubFolder, string fileName);
    }
}
