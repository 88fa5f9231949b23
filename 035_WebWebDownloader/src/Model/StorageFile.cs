/*
 * One entry of the storage listing returned by the project API; FileType defaults to ProjectFile,
 * and StorageService locates tool entries by RelativePath or Name when clearing them.
 */
using System;

namespace Web.WebDownloader.Model;

public class StorageFile
{
    public string Name { get; set; }
    public ValvariaFileSystemItemEnum ItemTypeEnum { get; set; }
    public string RelativePath { get; set; }
    public string Extension { get; set; }
    public DateTime? ModificationDate { get; set; }
    public long Size { get; set; }
    public FileType FileType { get; set; } = FileType.ProjectFile;
    public string DownloadPath { get; set; }
    public string ProjectFolderName { get; set; }
}
