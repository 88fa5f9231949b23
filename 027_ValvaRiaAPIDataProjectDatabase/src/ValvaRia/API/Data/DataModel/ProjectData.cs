using System;
using ValvaRia.API.Data.DataQuery;

namespace ValvaRia.API.Data.DataModel
{
    /// <summary>
    /// The project record (table PROJECT of a project database) with the columns that link it to
    /// its meta database.
    /// </summary>
    public class ProjectData : ValvaRiaDataRow
    {
        public const string TABLE_NAME = "PROJECT";

        public override string TableName
        {
            get { return TABLE_NAME; }
        }

        public override string KeyColumn
        {
            get { return "PRJ_PK"; }
        }

        public Guid PRJ_PK { get; set; }
        /// <summary>
        /// "MSSQL" for a SQL Server meta database; anything else means a SQLite file.
        /// </summary>
        public string PRJ_MetaDatabaseType { get; set; }
        /// <summary>
        /// 1 = integrated security, 2 = SQL login.
        /// </summary>
        public int? PRJ_MetaAuthentication { get; set; }
        /// <summary>
        /// Server for SQL Server, directory for SQLite.
        /// </summary>
        public string PRJ_MetaServerOrPath { get; set; }
        public string PRJ_MetaPort { get; set; }
        public string PRJ_MetaService { get; set; }
        /// <summary>
        /// Catalog for SQL Server, file name for SQLite.
        /// </summary>
        public string PRJ_MetaDatabase { get; set; }
        public string PRJ_MetaUser { get; set; }
        public string PRJ_MetaPassword { get; set; }
        public bool? PRJ_MetaEncrypted { get; set; }

        public static ValvaRiaQuery CreateQueryForMetaDbData()
        {
            return new ValvaRiaQuery(
                "SELECT PRJ_PK, PRJ_MetaDatabaseType, PRJ_MetaAuthentication, PRJ_MetaServerOrPath, PRJ_MetaPort, " +
                "PRJ_MetaService, PRJ_MetaDatabase, PRJ_MetaUser, PRJ_MetaPassword, PRJ_MetaEncrypted FROM " + TABLE_NAME);
        }
    }
}
