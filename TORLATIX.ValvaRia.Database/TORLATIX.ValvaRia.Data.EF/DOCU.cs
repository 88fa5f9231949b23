// Generated from the DOCU table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>DOCU row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "DOCU")]
    [Serializable]
    public partial class DOCU : TrackedEntity
    {
        /// <summary>
        /// DOC_PK is the entity key, so the prefix lookups give "DOC_". Unlike the meta tables,
        /// DOCU is tagged WCUSERModel, so both DataDescriptor.SchemaWCUSER and
        /// DataDescriptor.Instance list it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid DOC_PK { get => _DOC_PK; set => SetValue(ref _DOC_PK, value, "DOC_PK"); }
        /// <summary>
        /// The private fields are what [Serializable] serialization writes. Each setter passes its
        /// own property name to SetValue, and that string must follow any rename.
        /// </summary>
        private Guid _DOC_PK;

        /// <summary>
        /// DOC_TableDir_REF holds the Guid that GetTableId makes from a table name. GetTableId
        /// hashes "TABLEDIR:" plus the upper-cased name with MD5, so "node" and "NODE" give the
        /// same Guid and any casing of a name stores the same value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DOC_TableDir_REF { get => _DOC_TableDir_REF; set => SetValue(ref _DOC_TableDir_REF, value, "DOC_TableDir_REF"); }
        private Guid? _DOC_TableDir_REF;

        /// <summary>
        /// DOC_Record_REF and DOC_HostDir_REF are Guid? as well, so their PropertyType is
        /// Nullable&lt;Guid&gt;.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DOC_Record_REF { get => _DOC_Record_REF; set => SetValue(ref _DOC_Record_REF, value, "DOC_Record_REF"); }
        private Guid? _DOC_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Type { get => _DOC_Type; set => SetValue(ref _DOC_Type, value, "DOC_Type"); }
        private string _DOC_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Version { get => _DOC_Version; set => SetValue(ref _DOC_Version, value, "DOC_Version"); }
        private string _DOC_Version;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Key { get => _DOC_Key; set => SetValue(ref _DOC_Key, value, "DOC_Key"); }
        private string _DOC_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Description { get => _DOC_Description; set => SetValue(ref _DOC_Description, value, "DOC_Description"); }
        private string _DOC_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DOC_HostDir_REF { get => _DOC_HostDir_REF; set => SetValue(ref _DOC_HostDir_REF, value, "DOC_HostDir_REF"); }
        private Guid? _DOC_HostDir_REF;

        /// <summary>
        /// GetAbsoluteDocumentPath starts from this column, taking "" when it is null. If
        /// DOC_FilePath is "Docs" and DOC_FileName is "a.pdf", the file name is appended, giving
        /// Docs\a.pdf. That path is not rooted, so the result is Docs\a.pdf inside
        /// directory.ProjectPath. A rooted path is returned as it stands.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_FilePath { get => _DOC_FilePath; set => SetValue(ref _DOC_FilePath, value, "DOC_FilePath"); }
        private string _DOC_FilePath;

        /// <summary>
        /// GetAbsoluteDocumentPath appends the file name only if it is non-empty and differs,
        /// ignoring case, from the last segment of DOC_FilePath. With path "Docs\a.pdf" and name
        /// "A.PDF", nothing is appended; with a null path, the name alone is taken relative to the
        /// project folder.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_FileName { get => _DOC_FileName; set => SetValue(ref _DOC_FileName, value, "DOC_FileName"); }
        private string _DOC_FileName;

        /// <summary>
        /// GetAbsoluteDocumentPath reads only DOC_FilePath and DOC_FileName, so DOC_FileType plays
        /// no part in locating the file.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_FileType { get => _DOC_FileType; set => SetValue(ref _DOC_FileType, value, "DOC_FileType"); }
        private string _DOC_FileType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Source { get => _DOC_Source; set => SetValue(ref _DOC_Source, value, "DOC_Source"); }
        private string _DOC_Source;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Process { get => _DOC_Process; set => SetValue(ref _DOC_Process, value, "DOC_Process"); }
        private string _DOC_Process;

        /// <summary>
        /// The date and the time of creation are separate nullable DateTime columns;
        /// ToStringISODate on the date gives yyyy-MM-dd after a null check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_CreationDate { get => _DOC_CreationDate; set => SetValue(ref _DOC_CreationDate, value, "DOC_CreationDate"); }
        private DateTime? _DOC_CreationDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_CreationTime { get => _DOC_CreationTime; set => SetValue(ref _DOC_CreationTime, value, "DOC_CreationTime"); }
        private DateTime? _DOC_CreationTime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Creator { get => _DOC_Creator; set => SetValue(ref _DOC_Creator, value, "DOC_Creator"); }
        private string _DOC_Creator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_State { get => _DOC_State; set => SetValue(ref _DOC_State, value, "DOC_State"); }
        private string _DOC_State;

        /// <summary>
        /// DOC_TestJournal is an int?; DataFieldToString writes it in the invariant culture, or as
        /// "" when it is null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DOC_TestJournal { get => _DOC_TestJournal; set => SetValue(ref _DOC_TestJournal, value, "DOC_TestJournal"); }
        private int? _DOC_TestJournal;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_MetaData { get => _DOC_MetaData; set => SetValue(ref _DOC_MetaData, value, "DOC_MetaData"); }
        private string _DOC_MetaData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Memo { get => _DOC_Memo; set => SetValue(ref _DOC_Memo, value, "DOC_Memo"); }
        private string _DOC_Memo;

        /// <summary>
        /// The model types DOC_Foreign_REF as string, not Guid? like the other REF columns of DOCU,
        /// so code that treats every *_REF column as a Guid must check SchemaProperty.PropertyType
        /// first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string DOC_Foreign_REF { get => _DOC_Foreign_REF; set => SetValue(ref _DOC_Foreign_REF, value, "DOC_Foreign_REF"); }
        private string _DOC_Foreign_REF;

        /// <summary>
        /// The trailing columns share the pattern of the meta tables: GetPropertyNamePrefix("DOCU")
        /// gives "DOC_", so "DOC_" + "SortOrder" gives DOC_SortOrder.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DOC_SortOrder { get => _DOC_SortOrder; set => SetValue(ref _DOC_SortOrder, value, "DOC_SortOrder"); }
        private int? _DOC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? DOC_SysData { get => _DOC_SysData; set => SetValue(ref _DOC_SysData, value, "DOC_SysData"); }
        private decimal? _DOC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_Deleted { get => _DOC_Deleted; set => SetValue(ref _DOC_Deleted, value, "DOC_Deleted"); }
        private DateTime? _DOC_Deleted;

        /// <summary>
        /// The last column, a nullable DateTime like DOC_Deleted, is converted with ToStringISODate
        /// only after a null check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DOC_TimeStamp { get => _DOC_TimeStamp; set => SetValue(ref _DOC_TimeStamp, value, "DOC_TimeStamp"); }
        private DateTime? _DOC_TimeStamp;
    }
}
