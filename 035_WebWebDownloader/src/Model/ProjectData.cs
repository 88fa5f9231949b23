/*
 * Project metadata deserialized from the project API: ids, names, company bucket, and flags for
 * download permission and in-progress upgrade, rename or inspection creation.
 */
using System;

namespace Web.WebDownloader.Model;

public class ProjectData
{
    public Guid ProjectId { get; set; }
    public Guid CompanyId { get; set; }
    public string ProjectName { get; set; }
    public string ProjectFolderName { get; set; }
    public bool IsAllowedToDownload { get; set; }
    public bool IsUpgrading { get; set; }
    public bool IsBeingRenamed { get; set; }
    public bool IsCreatingInspectionsFromVideos { get; set; }
    public string CompanyBucket { get; set; }
}
