/*
 * Opens a folder, given by its path, asynchronously.
 */
namespace ValvaRia.Spirallo2.Features.Interfaces;

public interface IFolderOpener
{
    Task OpenFolderAsync(string folderPath);
}
