using System;
using System.IO;
using System.Linq;
using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// The user (project) database: sections, nodes, inspections, observations, jobs… through
    /// WCUSEREntities, and the project's meta database beside it.
    /// </summary>
    public class UserDatabase : Database<WCUSEREntities>
    {
        /// <summary>Suffix of the meta database's name after the project database's name.</summary>
        public const string MetaSuffix = "_Meta";

        private MetaDatabase _metaDatabase;

        public UserDatabase(DataConnector connector, bool simulate)
            : base(connector, simulate)
        {
        }

        /// <summary>
        /// The project's meta database. Unless set, it is the SQLite database that the PROJECT row
        /// names (PRJ_MetaServerOrPath, PRJ_MetaDatabase), else the file named after the project
        /// database plus "_Meta" beside it; null when that file does not exist.
        /// </summary>
        public MetaDatabase MetaDatabase
        {
            get
            {
                if (_metaDatabase == null)
                {
                    string metaFile = FindMetaDatabaseFile();
                    if (metaFile != null && File.Exists(metaFile))
                    {
                        _metaDatabase = new MetaDatabase(new DataConnector(DataConnector.ForSqliteFile(metaFile), EntityModel.Meta, true), Simulate);
                    }
                }

                return _metaDatabase;
            }
            set { _metaDatabase = value; }
        }

        protected override WCUSEREntities CreateContext()
        {
            return new WCUSEREntities(EntityModel.CreateConnection(EntityModel.User, Connector.CreateStoreConnection()));
        }

        private string FindMetaDatabaseFile()
        {
            string userFile = Connector.FileName;
            if (string.IsNullOrEmpty(userFile))
            {
                return null;
            }

            string userDirectory = Path.GetDirectoryName(Path.GetFullPath(userFile));
            PROJECT project = ExecuteFunc(context => context.PROJECT.FirstOrDefault(p => p.PRJ_Deleted == null));
            if (project != null && !string.IsNullOrEmpty(project.PRJ_MetaDatabase) && project.PRJ_MetaDatabaseType != "MSSQL")
            {
                string directory = string.IsNullOrEmpty(project.PRJ_MetaServerOrPath) ? userDirectory : project.PRJ_MetaServerOrPath;
                return Path.Combine(directory, project.PRJ_MetaDatabase);
            }

            return Path.Combine(userDirectory, Path.GetFileNameWithoutExtension(userFile) + MetaSuffix + Path.GetExtension(userFile));
        }

        /// <summary>
        /// Creates a new user database with the shipped schema. A relative SQLite file is placed
        /// in databasePath; an existing database is left as it is.
        /// </summary>
        public static void Create(int commandTimeout, ConnectionInfo info, string databasePath)
        {
            Database.CreateSqlite(info, databasePath, EntityModel.User);
        }
    }
}
