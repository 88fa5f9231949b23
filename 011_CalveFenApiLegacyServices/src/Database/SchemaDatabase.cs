using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Extensions.Logging;
using CalveFen.Api.Common.Interfaces;
using CalveFen.Api.FeatureInterfaces.Types;
using TORLATIX.UniDataProvider;

namespace CalveFen.Api.LegacyServices.Database
{
    /// <summary>
    /// Common steps of the jobs that work from a schema file: checks of the request's files and
    /// connections, loading of the database definitions, the schema and its indexes.
    /// </summary>
    internal abstract class SchemaDatabase : BaseDatabase
    {
        protected SchemaDatabase(ILogger? logger, IApiFileSystemProvider? fileSystemProvider)
            : base(logger, fileSystemProvider)
        {
        }

        /// <summary>
        /// Throws the first failed prerequisite; loads the definitions and returns the schema and
        /// the indexes of the request's files.
        /// </summary>
        protected (UniDbSchema Schema, List<UniDbIndex> Indexes) LoadSchema(UniDataProviderConfig? config,
            VxFileReference? schemaFile, DataConnectionInfo? dbConnectionInfo, DataConnectionInfo? dbConnectionInfoAdmin)
        {
            if (!config!.CheckPrerequisites(_fileSystemProvider!, false, out Exception? error) ||
                !dbConnectionInfo!.CheckPrerequisites(false, out error) ||
                !dbConnectionInfoAdmin!.CheckPrerequisites(true, out error))
            {
                throw error!;
            }
            if (schemaFile == null)
            {
                throw new ArgumentNullException(nameof(schemaFile), "The schema file is required.");
            }
            string? schemaFilePath = _fileSystemProvider!.GetFilePath(schemaFile);
            if (!File.Exists(schemaFilePath))
            {
                throw new FileNotFoundException($"The schema file was not found: {schemaFile.FileName}", schemaFilePath);
            }
            InitializeUniDataProviderEnvironment(config!.DbDefinitionsFile);
            if (UniDataProvider.DatabaseDefinitions == null)
            {
                throw new InvalidOperationException("The database definitions could not be loaded.");
            }
            return (UniDbSchema.LoadFromCsdl(schemaFilePath!),
                UniDbIndex.LoadFromXml(_fileSystemProvider.GetFilePath(config.SchemaIndexesFile)!));
        }

        protected static TORLATIX.Data.ConnectionInfo ToLegacy(DataConnectionInfo dbConnectionInfo)
        {
            return dbConnectionInfo.ToLegacyConnectionInfo()!;
        }
    }
}
