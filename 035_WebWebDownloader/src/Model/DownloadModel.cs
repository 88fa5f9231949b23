/*
 * Pairs project metadata with the storage file listing, both fetched by
 * ProjectService.GetModelAsync.
 */
using System.Collections.Generic;

namespace Web.WebDownloader.Model;

public class DownloadModel
{
    public ProjectData ProjectData { get; set; }
    public IEnumerable<StorageFile> StorageFiles { get; set; }
}
