/*
 * Abstract base for database operations: each subclass turns one request into one response through
 * a single generic Execute, and can call a helper that loads process-wide database definitions
 * from an XML file. The logger and file system provider are set once through the constructor and
 * shared by subclasses.
 */
using System.IO;
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;

namespace CalveFen.Api.LegacyServices.Database
{
    internal abstract class BaseDatabase
    {
        protected readonly ILogger? _logger;
        protected readonly IApiFileSystemProvider? _fileSystemProvider;

        /// <summary>
        /// Leaves both fields null, so InitializeUniDataProviderEnvironment throws
        /// ArgumentNullException from GetFilePath if the definitions are not yet loaded.
        /// </summary>
        protected BaseDatabase() { }
        protected BaseDatabase(ILogger? logger, IApiFileSystemProvider? fileSystemProvider)         
        {
            this._logger = logger;
            this._fileSystemProvider = fileSystemProvider;
        }
        public abstract TResponse Execute<TRequest, TResponse>(TRequest request)
            where TRequest : FeatureInterfaces.IApiRequest
            where TResponse : FeatureInterfaces.IApiResponse;

        protected void InitializeUniDataProviderEnvironment(VxFileReference uniDbDefinitionsFilePath)
        {
            // The definitions live in a static property, so only the first successful call loads
            // them; later calls keep those definitions even when given another file reference.
            if (TORLATIX.UniDataProvider.UniDataProvider.DatabaseDefinitions == null)
            {
                string? filePath = InternalExtensions.GetFilePath(this._fileSystemProvider!, uniDbDefinitionsFilePath);
                // A null path or a missing file makes File.Exists false, so the definitions stay
                // null and no error is raised.
                if (File.Exists(filePath))
                {
                    TORLATIX.UniDataProvider.UniDataProvider.DatabaseDefinitions =
                         TORLATIX.UniDataProvider.UniDbTypeMapping.UniDbDefinitions.CreateFromXml(filePath);
                }
            }
        }
    }
}
