/*
 * Keeps a list of project entries in a JSON file under the app data folder and supports three
 * operations on it: listing the entries, recording that a project was opened, and marking projects
 * as deleted. Each operation first reads the whole list through TryGetProjectItems and works on it
 * in memory. The two register operations then write the whole list back through
 * TryWriteProjectListFile, which replaces the file. Database passwords are stored encrypted with
 * CryptoLib: listing decrypts them for the caller, and registering an open encrypts them only
 * while the file is written.
 */
namespace CalveFen.Api.Services.Project
{
    using TORLATIX.Core.Core;
    using Microsoft.Extensions.Logging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json;
    using System.Text.Json.Serialization;
    using System.Threading.Tasks;
    using CalveFen.Api.Common.Interfaces;
    using CalveFen.Api.FeatureInterfaces;
    using CalveFen.Api.FeatureInterfaces.Project;
    using CalveFen.Api.FeatureInterfaces.Project.Model;
    using System.IO;

    internal static class ProjectHelper
    {
        /// <summary>
        /// The subfolder and file name together locate the list file for both reading and writing.
        /// Log messages show this relative path rather than the full path.
        /// </summary>
        private static readonly string PROJECTLIST_FILE_SUBFOLDER = Path.Combine("Common", "Data");
        private const string PROJECTLIST_FILE_NAME = "ProjectList.json";

        /// <summary>
        /// Serializes the whole list into the file, creating the folder if it is missing and
        /// truncating any existing file. Any error is logged and turned into a false result instead
        /// of an exception, so callers can return an unsuccessful response.
        /// </summary>
        private static async Task<bool> TryWriteProjectListFile(
            List<ProjectItem> projectItems,
            Microsoft.Extensions.Logging.ILogger logger,
            IApiFileSystemProvider fileSystemProvider)
        {
            string projectListFile = fileSystemProvider.GetAppDataFullFileName(PROJECTLIST_FILE_SUBFOLDER, PROJECTLIST_FILE_NAME);

            try
            {
                // Output is indented, and properties whose value is null are left out of the
                // written JSON.
                JsonSerializerOptions options = new()
                {
                    WriteIndented = true,
                    AllowTrailingCommas = true,
                    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
                };

                // GetDirectoryName returns null for a root path, and this throws in that case. The
                // catch below turns the exception into a false result.
                string dir = Path.GetDirectoryName(projectListFile) ?? throw new InvalidDataException(projectListFile);
                
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The return inside the using block still disposes the stream, which finishes the
                // file before the caller sees true.
                using (FileStream stream = new(projectListFile, FileMode.Create, FileAccess.Write))
                {
                    await JsonSerializer.SerializeAsync(stream, projectItems, options);
                    return true;
                }
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "Error serializing project list file in '{ProjectListFile}'.", Path.Combine(PROJECTLIST_FILE_SUBFOLDER, PROJECTLIST_FILE_NAME));
                return false;
            }
        }

        /// <summary>
        /// Gives local time cut down to whole seconds, so 14:03:27.845 becomes 14:03:27, and every
        /// timestamp written to the file has no fraction of a second.
        /// </summary>
        private static DateTime GetTimestamp()
        {
            DateTime now = DateTime.Now;
            return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, DateTimeKind.Local);
        }

        /// <summary>
        /// Gives three outcomes. A missing file returns false with hasException false, a read or
        /// parse error returns false with hasException true, and success returns true. In both
        /// failure cases projectItems is an empty list, not null, because it is set before any
        /// read.
        /// </summary>
        private static bool TryGetProjectItems(
            IApiFileSystemProvider fileSystemProvider,
            Microsoft.Extensions.Logging.ILogger logger,
            out List<ProjectItem> projectItems,
            out bool hasException)
        {
            projectItems = [];

            (string? FileName, string? FileFullName, string? Repository) projectListFile =
                fileSystemProvider.GetAppDataFiles(PROJECTLIST_FILE_SUBFOLDER, PROJECTLIST_FILE_NAME, false).FirstOrDefault();
            // FirstOrDefault on an empty result yields the default tuple, with all three parts
            // null, and that is how a missing file is detected here.
            if (projectListFile.FileName == null && projectListFile.FileFullName == null && projectListFile.Repository == null)
            {
                hasException = false;
                logger.LogWarning("Project list file in '{ProjectListFile}' not found.", Path.Combine(PROJECTLIST_FILE_SUBFOLDER, PROJECTLIST_FILE_NAME));
                return false;
            }

            try
            {
                using (Stream projectListStream = fileSystemProvider.GetFileStreamReader(projectListFile.FileFullName!))
                {
                    // A JSON document that is just null deserializes to null, which becomes an
                    // empty list.
                    projectItems = JsonSerializer.Deserialize<List<ProjectItem>>(projectListStream) ?? [];
                    hasException = false;
                    return true;
                }
            }
            catch (Exception ex)
            {
                hasException = true;
                logger.LogError(ex, "Error deserializing project list file in '{ProjectListFile}'.", Path.Combine(PROJECTLIST_FILE_SUBFOLDER, PROJECTLIST_FILE_NAME));
                return false;
            }
        }

        /// <summary>
        /// Both a missing file and a read error lead to a failed response, with a different message
        /// for each. On success the list is filtered and its passwords are decrypted before it is
        /// returned.
        /// </summary>
        internal static ProjectGetListResponse GetProjectList(
            ProjectGetListRequest request,
            Microsoft.Extensions.Logging.ILogger logger,
            IApiFileSystemProvider fileSystemProvider)
        {
            if (!TryGetProjectItems(fileSystemProvider, logger, out List<ProjectItem> projectItems, out bool hasException))
            {
                return new ProjectGetListResponse
                {
                    ApiCall = new ApiResponse
                    {
                        RequestId = request.ApiCall!.Id!,
                        IsSuccess = false,
                        Message = hasException ? "Error occurred while trying to get project items." : "Project list file not found."
                    }
                };
            }

            if (!request.IncludeDeleted)
            {
                // Entries with a DateDeleted value were soft-deleted by RegisterProjectDeletion.
                // They are dropped here unless the request asks for them.
                projectItems.RemoveAll(t => t.DateDeleted != null);
            }

            if (!string.IsNullOrEmpty(request.Repository))
            {
                // The match ignores case, and entries without a Repository are kept under any
                // filter. For example, with the filter "Main", the entries "main" and null stay
                // while "Other" is removed. An empty filter keeps everything.
                projectItems.RemoveAll(t => t.Repository != null && !t.Repository.Equals(request.Repository, StringComparison.OrdinalIgnoreCase));
            }

            foreach (ProjectItem projectItem in projectItems)
            {
                // These objects were just read from the file, so decrypting them in place changes
                // only the returned copy, not the stored data.
                if (!string.IsNullOrEmpty(projectItem.DbConnectionInfo?.Password))
                {
                    projectItem.DbConnectionInfo.Password = CryptoLib.DecryptString(projectItem.DbConnectionInfo.Password);
                }

                if (!string.IsNullOrEmpty(projectItem.MetaDbConnectionInfo?.Password))
                {
                    projectItem.MetaDbConnectionInfo.Password = CryptoLib.DecryptString(projectItem.MetaDbConnectionInfo.Password);
                }
            }

            return new ProjectGetListResponse
            {
                ApiCall = new ApiResponse
                {
                    RequestId = request.ApiCall!.Id!,
                    IsSuccess = true,
                    Message = "Project items retrieved successfully."
                },
                ProjectItems = projectItems.ToList()
            };
        }

        /// <summary>
        /// A missing file is not treated as an error here: the list starts empty and the write
        /// creates the file. Only a read error stops the call before anything is changed.
        /// </summary>
        internal static async Task<ProjectRegisterOpenResponse> RegisterProjectOpen(
            ProjectRegisterOpenRequest request,
            Microsoft.Extensions.Logging.ILogger logger,
            IApiFileSystemProvider fileSystemProvider)
        {
            if (!TryGetProjectItems(fileSystemProvider, logger, out List<ProjectItem> projectItems, out bool hasException))
            {
                if (hasException)
                {
                    return new ProjectRegisterOpenResponse
                    {
                        ApiCall = new ApiResponse
                        {
                            RequestId = request.ApiCall!.Id!,
                            IsSuccess = false,
                            Message = "Error occurred while trying to get project items."
                        }
                    };
                }
            }

            DateTime timestamp = GetTimestamp();
            // The stored entry is matched by ProjectId and replaced entirely by the request's
            // item. Only DateAdded and the open count are carried over. For example, a stored
            // count of 4 is saved as 5. The replaced entry moves to the end of the list.
            ProjectItem? projectItem = projectItems.FirstOrDefault(p => p.ProjectId == request.ProjectItem!.ProjectId);
            if (projectItem == null)
            {
                // First open of an unknown project: it gets the same timestamp as both added and
                // last opened, and a count of 1.
                request.ProjectItem!.DateAdded = timestamp;
                request.ProjectItem!.AmountOfTimesOpened = 1;
                request.ProjectItem!.DateLastOpened = timestamp;
                projectItems.Add(request.ProjectItem!);
            }
            else
            {
                int nextAmount = projectItem.AmountOfTimesOpened + 1;
                request.ProjectItem!.DateAdded = projectItem.DateAdded;
                request.ProjectItem!.AmountOfTimesOpened = nextAmount;
                request.ProjectItem!.DateLastOpened = timestamp;
                projectItems.Remove(projectItem);
                projectItems.Add(request.ProjectItem!);
            }

            // The plain passwords are kept so they can be put back after the write. The request's
            // item is the same object that was added to the list, so encrypting it in place is
            // what puts the encrypted values into the file.
            string? dbConPassword = request.ProjectItem!.DbConnectionInfo?.Password;
            string? metaDbConPassword = request.ProjectItem!.MetaDbConnectionInfo?.Password;

            if (!string.IsNullOrEmpty(request.ProjectItem!.DbConnectionInfo?.Password))
            {
                request.ProjectItem!.DbConnectionInfo.Password = CryptoLib.EncryptString(dbConPassword);
            }

            if (!string.IsNullOrEmpty(request.ProjectItem!.MetaDbConnectionInfo?.Password))
            {
                request.ProjectItem!.MetaDbConnectionInfo.Password = CryptoLib.EncryptString(metaDbConPassword);
            }

            bool wroteFile = await TryWriteProjectListFile(projectItems, logger, fileSystemProvider);

            // The plain values are restored whether or not the write succeeded, so the caller's
            // request object ends up with the passwords it came in with.
            if (request.ProjectItem!.DbConnectionInfo != null)
            {
                request.ProjectItem!.DbConnectionInfo.Password = dbConPassword;
            }

            if (request.ProjectItem!.MetaDbConnectionInfo != null)
            {
                request.ProjectItem!.MetaDbConnectionInfo.Password = metaDbConPassword;
            }

            if (!wroteFile)
            {
                return new ProjectRegisterOpenResponse
                {
                    ApiCall = new ApiResponse
                    {
                        RequestId = request.ApiCall!.Id!,
                        IsSuccess = false,
                        Message = "Error occurred while trying to register project open."
                    }
                };
            }

            return new ProjectRegisterOpenResponse
            {
                ApiCall = new ApiResponse
                {
                    RequestId = request.ApiCall!.Id!,
                    IsSuccess = true,
                    Message = "Project open registered successfully."
                }
            };
        }

        /// <summary>
        /// Deletion is a soft delete: matching entries get a DateDeleted timestamp and stay in the
        /// file. GetProjectList then hides them unless IncludeDeleted is set. A missing file leaves
        /// the list empty, so the call ends with "Projects not found."
        /// </summary>
        internal static async Task<ProjectRegisterDeletionResponse> RegisterProjectDeletion(
            ProjectRegisterDeletionRequest request,
            Microsoft.Extensions.Logging.ILogger logger,
            IApiFileSystemProvider fileSystemProvider)
        {
            if (!TryGetProjectItems(fileSystemProvider, logger, out List<ProjectItem> projectItems, out bool hasException))
            {
                if (hasException)
                {
                    return new ProjectRegisterDeletionResponse
                    {
                        ApiCall = new ApiResponse
                        {
                            RequestId = request.ApiCall!.Id!,
                            IsSuccess = false,
                            Message = "Error occurred while trying to get project items."
                        }
                    };
                }
            }

            // IDs that match no entry are ignored, and the call continues if at least one ID
            // matches. Entries that were already deleted are matched too, and their DateDeleted is
            // overwritten with the new timestamp.
            List<ProjectItem> projectItemsToDelete = projectItems.Where(t => request.ProjectIds.Contains(t.ProjectId!)).ToList();
            if (projectItemsToDelete.Count == 0)
            {
                return new ProjectRegisterDeletionResponse
                {
                    ApiCall = new ApiResponse
                    {
                        RequestId = request.ApiCall!.Id!,
                        IsSuccess = false,
                        Message = "Projects not found."
                    }
                };
            }

            DateTime timestamp = GetTimestamp();
            // The selected items are the same objects held in projectItems, so setting DateDeleted
            // on them changes what is written to the file below.
            projectItemsToDelete.ForEach(t => t.DateDeleted = timestamp);

            if (!await TryWriteProjectListFile(projectItems, logger, fileSystemProvider))
            {
                return new ProjectRegisterDeletionResponse
                {
                    ApiCall = new ApiResponse
                    {
                        RequestId = request.ApiCall!.Id!,
                        IsSuccess = false,
                        Message = "Error occurred while trying to register project deletion."
                    }
                };
            }

            return new ProjectRegisterDeletionResponse
            {
                ApiCall = new ApiResponse
                {
                    RequestId = request.ApiCall!.Id!,
                    IsSuccess = true,
                    Message = "Project deletion registered successfully."
                }
            };
        }
    }
}
