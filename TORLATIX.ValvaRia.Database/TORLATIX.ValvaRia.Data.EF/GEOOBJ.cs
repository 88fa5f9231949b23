// Generated from the GEOOBJ table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOOBJ row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOOBJ")]
    [Serializable]
    public partial class GEOOBJ : TrackedEntity
    {
        /// <summary>
        /// Primary key, and the only property in this class flagged as key. Its type is exactly
        /// Guid, so GetId returns it for a GEOOBJ row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GO_PK { get => _GO_PK; set => SetValue(ref _GO_PK, value, "GO_PK"); }
        private Guid _GO_PK;

        /// <summary>
        /// Together with GO_TableDir_REF and GO_Record_REF, this is one of three Guid? reference
        /// columns. All three are plain scalars, since the class declares no navigation property.
        /// GetId ignores them because their type is Guid?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GO_TechAsst_REF { get => _GO_TechAsst_REF; set => SetValue(ref _GO_TechAsst_REF, value, "GO_TechAsst_REF"); }
        private Guid? _GO_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GO_TableDir_REF { get => _GO_TableDir_REF; set => SetValue(ref _GO_TableDir_REF, value, "GO_TableDir_REF"); }
        private Guid? _GO_TableDir_REF;

        /// <summary>
        /// Nullable here, whereas GOX_Record_REF in GEOOBJX has the same name pattern but is a
        /// non-nullable Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GO_Record_REF { get => _GO_Record_REF; set => SetValue(ref _GO_Record_REF, value, "GO_Record_REF"); }
        private Guid? _GO_Record_REF;

        /// <summary>
        /// A string column that is separate from GO_PK. The key flag stays on GO_PK, and GetId's
        /// type test excludes strings anyway, so GO_Key is never returned as the row's id.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Key { get => _GO_Key; set => SetValue(ref _GO_Key, value, "GO_Key"); }
        private string _GO_Key;

        /// <summary>
        /// From here through GO_AreaType, the type columns are all free strings. None is checked
        /// against a set of allowed values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Type { get => _GO_Type; set => SetValue(ref _GO_Type, value, "GO_Type"); }
        private string _GO_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_ObjectType { get => _GO_ObjectType; set => SetValue(ref _GO_ObjectType, value, "GO_ObjectType"); }
        private string _GO_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GeometryType { get => _GO_GeometryType; set => SetValue(ref _GO_GeometryType, value, "GO_GeometryType"); }
        private string _GO_GeometryType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_AreaType { get => _GO_AreaType; set => SetValue(ref _GO_AreaType, value, "GO_AreaType"); }
        private string _GO_AreaType;

        /// <summary>
        /// Protection and flood area are stored as strings. JOB has a JOB_ProtectionArea column of
        /// the same type, and nothing here copies values between them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_ProtectionArea { get => _GO_ProtectionArea; set => SetValue(ref _GO_ProtectionArea, value, "GO_ProtectionArea"); }
        private string _GO_ProtectionArea;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_FloodArea { get => _GO_FloodArea; set => SetValue(ref _GO_FloodArea, value, "GO_FloodArea"); }
        private string _GO_FloodArea;

        /// <summary>
        /// Nullable DateTime, with no Kind or time zone set by this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GO_Date { get => _GO_Date; set => SetValue(ref _GO_Date, value, "GO_Date"); }
        private DateTime? _GO_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Owner { get => _GO_Owner; set => SetValue(ref _GO_Owner, value, "GO_Owner"); }
        private string _GO_Owner;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_RegisterNumber { get => _GO_RegisterNumber; set => SetValue(ref _GO_RegisterNumber, value, "GO_RegisterNumber"); }
        private string _GO_RegisterNumber;

        /// <summary>
        /// Grid system stored as text. JOB_DefGridSystem on JOB is also a string, and no code here
        /// copies one into the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GridSystem { get => _GO_GridSystem; set => SetValue(ref _GO_GridSystem, value, "GO_GridSystem"); }
        private string _GO_GridSystem;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GPSAccuracy { get => _GO_GPSAccuracy; set => SetValue(ref _GO_GPSAccuracy, value, "GO_GPSAccuracy"); }
        private string _GO_GPSAccuracy;

        /// <summary>
        /// The X, Y and Z references are decimal? values. Their accuracy columns (GO_XY_Acc,
        /// GO_Z_Acc) are strings, so a caller must parse an accuracy before comparing it with a
        /// number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_X_Reference { get => _GO_X_Reference; set => SetValue(ref _GO_X_Reference, value, "GO_X_Reference"); }
        private decimal? _GO_X_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_Y_Reference { get => _GO_Y_Reference; set => SetValue(ref _GO_Y_Reference, value, "GO_Y_Reference"); }
        private decimal? _GO_Y_Reference;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_Z_Reference { get => _GO_Z_Reference; set => SetValue(ref _GO_Z_Reference, value, "GO_Z_Reference"); }
        private decimal? _GO_Z_Reference;

        /// <summary>
        /// One accuracy string covers X and Y together, while GO_Z_Acc covers Z alone.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_XY_Acc { get => _GO_XY_Acc; set => SetValue(ref _GO_XY_Acc, value, "GO_XY_Acc"); }
        private string _GO_XY_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Z_Acc { get => _GO_Z_Acc; set => SetValue(ref _GO_Z_Acc, value, "GO_Z_Acc"); }
        private string _GO_Z_Acc;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_GEOSoftware { get => _GO_GEOSoftware; set => SetValue(ref _GO_GEOSoftware, value, "GO_GEOSoftware"); }
        private string _GO_GEOSoftware;

        /// <summary>
        /// Shape text kept as a string, like GEA_Shape_WKT on GEOAREA. It is not parsed into a
        /// geometry here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Shape_WKT { get => _GO_Shape_WKT; set => SetValue(ref _GO_Shape_WKT, value, "GO_Shape_WKT"); }
        private string _GO_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Memo { get => _GO_Memo; set => SetValue(ref _GO_Memo, value, "GO_Memo"); }
        private string _GO_Memo;

        /// <summary>
        /// long? column; the setter accepts any 64-bit value or null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? GO_Control { get => _GO_Control; set => SetValue(ref _GO_Control, value, "GO_Control"); }
        private long? _GO_Control;

        /// <summary>
        /// Unlike the other _REF columns in this class, which are Guid?, this one is a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string GO_Foreign_REF { get => _GO_Foreign_REF; set => SetValue(ref _GO_Foreign_REF, value, "GO_Foreign_REF"); }
        private string _GO_Foreign_REF;

        /// <summary>
        /// The trailing sort order, system-data, deleted and timestamp columns have the same types
        /// as the matching columns in GEOAREA and GEOAREAASSET.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? GO_SortOrder { get => _GO_SortOrder; set => SetValue(ref _GO_SortOrder, value, "GO_SortOrder"); }
        private int? _GO_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? GO_SysData { get => _GO_SysData; set => SetValue(ref _GO_SysData, value, "GO_SysData"); }
        private decimal? _GO_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GO_Deleted { get => _GO_Deleted; set => SetValue(ref _GO_Deleted, value, "GO_Deleted"); }
        private DateTime? _GO_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GO_TimeStamp { get => _GO_TimeStamp; set => SetValue(ref _GO_TimeStamp, value, "GO_TimeStamp"); }
        private DateTime? _GO_TimeStamp;
    }
}
