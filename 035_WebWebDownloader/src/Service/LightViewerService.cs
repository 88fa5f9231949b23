/*
 * Builds the list of LightViewer archives still missing from the target folder, each with its
 * download size, for later download. The three archives are checked in a fixed order: project
 * data, CleverScan, and LightViewer. Each archive already on disk is skipped. The data archive is
 * first generated on the server for the project, and CleverScan is added only when the project has
 * it. Any failure stops the sequence and returns false together with the entries gathered so far.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Web.WebDownloader.Model;

namespace Web.WebDownloader.Service
{
    // Prepares the shared, project-level data (project data package, clever-scan archive,
    // LightViewer tool archives) needed for LightViewer, skipping archives that already
    // exist in the target folder. Progress is reported via the setStatus callback.
    internal static class LightViewerService
    {        
        /// <summary>
        /// On failure the partial list is still returned, so the caller gets the archives resolved
        /// before the error.
        /// </summary>
        public static async Task<(bool Success, IReadOnlyList<StorageFile> ToolFiles)> PrepareAsync(
            string locationText, Guid companyId, Guid projectId, Action<string> setStatus)
        {
            var toolFiles = new List<StorageFile>();

            try
            {
                // Data
                const string dataArchiveName = "AppData.zip";
                if (!File.Exists(Path.Combine(locationText, dataArchiveName)))
                {
                    setStatus("Preparing LightViewer data...");
                    // The server prepares the data package and returns its storage path, which is
                    // then exchanged for a pre-signed URL.
                    var dataRelativePath = await ProjectService.PrepareLightViewerData(companyId, projectId);
                    var dataPresignedUrls = await DownloadService.GetProjectDownloadPreSignedUrls(new() { dataRelativePath });
                    // Only one path was requested, so the first dictionary entry is that file; its
                    // key becomes the relative path.
                    toolFiles.Add(await CreateToolFileAsync(dataArchiveName, dataPresignedUrls.Values.First(), FileType.ToolDataFile, dataPresignedUrls.Keys.First()));
                }

                // Clever Scan
                const string cleverScanArchiveName = "CleverScan.zip";
                if (!File.Exists(Path.Combine(locationText, cleverScanArchiveName)))
                {                 
                    if (await ProjectService.CheckHasCleverScan(companyId, projectId))
                    {
                        var cleverScanArchiveUrl = await DownloadService.GetSystemDownloadPreSignedUrl(cleverScanArchiveName);
                        // System archives get no relative path, so CreateToolFileAsync falls back
                        // to the archive name.
                        toolFiles.Add(await CreateToolFileAsync(cleverScanArchiveName, cleverScanArchiveUrl, FileType.ToolFile));
                    }
                }

                // LightViewer
                const string lightViewerArchiveName = "LightViewer.zip";
                if (!File.Exists(Path.Combine(locationText, lightViewerArchiveName)))
                {                   
                    var lightViewerArchiveUrl = await DownloadService.GetSystemDownloadPreSignedUrl(lightViewerArchiveName);
                    toolFiles.Add(await CreateToolFileAsync(lightViewerArchiveName, lightViewerArchiveUrl, FileType.ToolFile));
                }

                return (true, toolFiles);
            }
            catch (Exception)
            {
                return (false, toolFiles);
            }
        }
        
        /// <summary>
        /// Issues a header-only request for the size. RelativePath defaults to the file name, for
        /// example "LightViewer.zip".
        /// </summary>
        private static async Task<StorageFile> CreateToolFileAsync(string fileName, string url, FileType type, string? relativePath = null)
        {
            var size = await DownloadService.GetToolFileSize(url);
            
            return new StorageFile
            {
                Name = fileName,
                RelativePath = relativePath ?? fileName,
                Size = size,
                FileType = type
            };
        }   
    }
}
