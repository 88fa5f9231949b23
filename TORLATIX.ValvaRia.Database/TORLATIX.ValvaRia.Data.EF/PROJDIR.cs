// Generated from the PROJDIR table of the system database (Schema/WCSYS.sql, one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>
    /// PROJDIR row of the system database: one registered project with the connections of its user
    /// database (PDIR_Db*) and meta database (PDIR_Meta*); PDIR_Current marks the project registered
    /// last as current.
    /// </summary>
    [EdmEntityType(NamespaceName = "WCSYSModel", Name = "PROJDIR")]
    [Serializable]
    public partial class PROJDIR : TrackedEntity
    {
        /// <summary>
        /// PDIR_PK carries EdmScalarProperty like every column, so ToMetadata writes it into the
        /// registry JSON (a Guid becomes a JSON string), and SetValues reads it back with
        /// Deserialize(typeof(Guid)).
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PDIR_PK { get => _PDIR_PK; set => SetValue(ref _PDIR_PK, value, "PDIR_PK"); }
        /// <summary>
        /// SetValues goes through the properties, not these fields, so a restored value passes
        /// through SetValue exactly as a normal assignment does.
        /// </summary>
        private Guid _PDIR_PK;

        /// <summary>
        /// The property name is the JSON member name: renaming PDIR_Name makes the "PDIR_Name"
        /// member of older metadata match no column, so SetValues skips it and the value stays as
        /// it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_Name { get => _PDIR_Name; set => SetValue(ref _PDIR_Name, value, "PDIR_Name"); }
        private string _PDIR_Name;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_Category { get => _PDIR_Category; set => SetValue(ref _PDIR_Category, value, "PDIR_Category"); }
        private string _PDIR_Category;

        /// <summary>
        /// Changing a column's type affects restoring older metadata: Deserialize turns a stored
        /// JSON string into a string property, but into an int? it throws a JsonException.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_DbType { get => _PDIR_DbType; set => SetValue(ref _PDIR_DbType, value, "PDIR_DbType"); }
        private string _PDIR_DbType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_DbServerOrPath { get => _PDIR_DbServerOrPath; set => SetValue(ref _PDIR_DbServerOrPath, value, "PDIR_DbServerOrPath"); }
        private string _PDIR_DbServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_Database { get => _PDIR_Database; set => SetValue(ref _PDIR_Database, value, "PDIR_Database"); }
        private string _PDIR_Database;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_DbUserName { get => _PDIR_DbUserName; set => SetValue(ref _PDIR_DbUserName, value, "PDIR_DbUserName"); }
        private string _PDIR_DbUserName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_MetaDbType { get => _PDIR_MetaDbType; set => SetValue(ref _PDIR_MetaDbType, value, "PDIR_MetaDbType"); }
        private string _PDIR_MetaDbType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_MetaServerOrPath { get => _PDIR_MetaServerOrPath; set => SetValue(ref _PDIR_MetaServerOrPath, value, "PDIR_MetaServerOrPath"); }
        private string _PDIR_MetaServerOrPath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_MetaDatabase { get => _PDIR_MetaDatabase; set => SetValue(ref _PDIR_MetaDatabase, value, "PDIR_MetaDatabase"); }
        private string _PDIR_MetaDatabase;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PDIR_MetaUserName { get => _PDIR_MetaUserName; set => SetValue(ref _PDIR_MetaUserName, value, "PDIR_MetaUserName"); }
        private string _PDIR_MetaUserName;

        /// <summary>
        /// PDIR_Current round-trips as true, false or null; a JSON null sets the property to null
        /// through the ValueKind check rather than through Deserialize.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PDIR_Current { get => _PDIR_Current; set => SetValue(ref _PDIR_Current, value, "PDIR_Current"); }
        private bool? _PDIR_Current;

        /// <summary>
        /// DateTime? columns are written by System.Text.Json as ISO 8601 strings and are parsed
        /// back by Deserialize into DateTime?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PDIR_Added { get => _PDIR_Added; set => SetValue(ref _PDIR_Added, value, "PDIR_Added"); }
        private DateTime? _PDIR_Added;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PDIR_LastOpened { get => _PDIR_LastOpened; set => SetValue(ref _PDIR_LastOpened, value, "PDIR_LastOpened"); }
        private DateTime? _PDIR_LastOpened;

        /// <summary>
        /// PDIR_Deleted is part of the metadata too, so a registry entry that holds a date here
        /// restores that date along with the rest of the row, and one that holds null restores
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PDIR_Deleted { get => _PDIR_Deleted; set => SetValue(ref _PDIR_Deleted, value, "PDIR_Deleted"); }
        private DateTime? _PDIR_Deleted;
    }
}
