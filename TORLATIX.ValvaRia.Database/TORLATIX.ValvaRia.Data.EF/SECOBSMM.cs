// Generated from the SECOBSMM table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECOBSMM row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECOBSMM")]
    [Serializable]
    public partial class SECOBSMM : TrackedEntity
    {
        /// <summary>
        /// This is the only EntityKeyProperty = true column in the class, so this Guid identifies a
        /// media row. The setters follow the same SetValue pattern as SECOBS, each passing the
        /// property name as text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OMM_PK { get => _OMM_PK; set => SetValue(ref _OMM_PK, value, "OMM_PK"); }
        private Guid _OMM_PK;

        /// <summary>
        /// This non-nullable Guid always holds a value. The SECOBS navigation below reaches the
        /// observation through FK_SECOBSMM_SECOBS and does not read this scalar.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OMM_Observation_FK { get => _OMM_Observation_FK; set => SetValue(ref _OMM_Observation_FK, value, "OMM_Observation_FK"); }
        private Guid _OMM_Observation_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_Type { get => _OMM_Type; set => SetValue(ref _OMM_Type, value, "OMM_Type"); }
        private string _OMM_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_Key { get => _OMM_Key; set => SetValue(ref _OMM_Key, value, "OMM_Key"); }
        private string _OMM_Key;

        /// <summary>
        /// The file number is an int? where null means unset, with no range check in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OMM_FileNo { get => _OMM_FileNo; set => SetValue(ref _OMM_FileNo, value, "OMM_FileNo"); }
        private int? _OMM_FileNo;

        /// <summary>
        /// This is a Guid? reference. The file's location is also described by the OMM_FilePath,
        /// OMM_FileName and OMM_FileType strings, and nothing here combines them into one path.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OMM_HostDir_REF { get => _OMM_HostDir_REF; set => SetValue(ref _OMM_HostDir_REF, value, "OMM_HostDir_REF"); }
        private Guid? _OMM_HostDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_Player { get => _OMM_Player; set => SetValue(ref _OMM_Player, value, "OMM_Player"); }
        private string _OMM_Player;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_FilePath { get => _OMM_FilePath; set => SetValue(ref _OMM_FilePath, value, "OMM_FilePath"); }
        private string _OMM_FilePath;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_FileName { get => _OMM_FileName; set => SetValue(ref _OMM_FileName, value, "OMM_FileName"); }
        private string _OMM_FileName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_FileType { get => _OMM_FileType; set => SetValue(ref _OMM_FileType, value, "OMM_FileType"); }
        private string _OMM_FileType;

        /// <summary>
        /// The creation date is stored as given, with no time-zone conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OMM_CreationDate { get => _OMM_CreationDate; set => SetValue(ref _OMM_CreationDate, value, "OMM_CreationDate"); }
        private DateTime? _OMM_CreationDate;

        /// <summary>
        /// The target disk and target name are independent free strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_TargetDisk { get => _OMM_TargetDisk; set => SetValue(ref _OMM_TargetDisk, value, "OMM_TargetDisk"); }
        private string _OMM_TargetDisk;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_TargetName { get => _OMM_TargetName; set => SetValue(ref _OMM_TargetName, value, "OMM_TargetName"); }
        private string _OMM_TargetName;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OMM_ID { get => _OMM_ID; set => SetValue(ref _OMM_ID, value, "OMM_ID"); }
        private string _OMM_ID;

        /// <summary>
        /// The sort order is an int? where null means unset, so sorting an observation's media by
        /// it has to decide where null rows go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OMM_SortOrder { get => _OMM_SortOrder; set => SetValue(ref _OMM_SortOrder, value, "OMM_SortOrder"); }
        private int? _OMM_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OMM_SysData { get => _OMM_SysData; set => SetValue(ref _OMM_SysData, value, "OMM_SysData"); }
        private decimal? _OMM_SysData;

        /// <summary>
        /// OMM_Deleted and OMM_TimeStamp are nullable dates that are stored as given, with no
        /// filtering on them in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OMM_Deleted { get => _OMM_Deleted; set => SetValue(ref _OMM_Deleted, value, "OMM_Deleted"); }
        private DateTime? _OMM_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OMM_TimeStamp { get => _OMM_TimeStamp; set => SetValue(ref _OMM_TimeStamp, value, "OMM_TimeStamp"); }
        private DateTime? _OMM_TimeStamp;

        /// <summary>
        /// This is the single-valued end of FK_SECOBSMM_SECOBS, whose collection end is
        /// SECOBS.SECOBSMM. ParentObservation in the observation-entry part reads and writes this
        /// property, casting incoming values to SECOBS.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECOBSMM_SECOBS", "SECOBS")]
        public SECOBS SECOBS
        {
            // Value is null when no observation is attached or loaded. Setting it to null removes
            // the link, and setting another observation moves this media row to it.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECOBS>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBS").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECOBS>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBS").Value = value; }
        }

        /// <summary>
        /// This exposes the EntityReference itself rather than the observation, so callers can use
        /// members of the reference such as Load and EntityKey.
        /// </summary>
        public EntityReference<SECOBS> SECOBSReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECOBS>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBS"); }
            set
            {
                // A null assignment is ignored, so this setter cannot clear the reference. A
                // non-null value is passed to InitializeRelatedReference under the same names the
                // getter uses.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECOBS>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBS", value);
                }
            }
        }
    }
}
