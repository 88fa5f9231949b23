using TORLATIX.Data;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.ValvaRia.Database
{
    /// <summary>
    /// A meta database (a project's own or the global one): operators, equipment, participants,
    /// work groups, work processes… through WCMETAEntities.
    /// </summary>
    public class MetaDatabase : Database<WCMETAEntities>
    {
        public MetaDatabase(DataConnector connector, bool simulate)
            : base(connector, simulate)
        {
        }

        protected override WCMETAEntities CreateContext()
        {
            return new WCMETAEntities(EntityModel.CreateConnection(EntityModel.Meta, Connector.CreateStoreConnection()));
        }

        /// <summary>
        /// Creates a new meta database with the shipped schema. A relative SQLite file is placed
        /// in databasePath; an existing database is left as it is.
        /// </summary>
        public static void Create(int commandTimeout, ConnectionInfo info, string databasePath)
        {
            Database.CreateSqlite(info, databasePath, EntityModel.Meta);
        }
    }
}
