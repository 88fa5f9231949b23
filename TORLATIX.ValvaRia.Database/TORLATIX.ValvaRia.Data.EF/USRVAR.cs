// Generated from the USRVAR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRVAR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRVAR")]
    [Serializable]
    public partial class USRVAR : TrackedEntity
    {
        /// <summary>
        /// VAR_PK is the only key property of USRVAR and the only non-nullable one. Every other
        /// column here maps to a nullable type or a string and may be left null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid VAR_PK { get => _VAR_PK; set => SetValue(ref _VAR_PK, value, "VAR_PK"); }
        private Guid _VAR_PK;

        /// <summary>
        /// VAR_Template_REF is a nullable Guid, so a USRVAR can exist with no value here. Code
        /// reading it must check HasValue before using .Value, which throws on null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? VAR_Template_REF { get => _VAR_Template_REF; set => SetValue(ref _VAR_Template_REF, value, "VAR_Template_REF"); }
        private Guid? _VAR_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VAR_Key { get => _VAR_Key; set => SetValue(ref _VAR_Key, value, "VAR_Key"); }
        private string _VAR_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string VAR_Description { get => _VAR_Description; set => SetValue(ref _VAR_Description, value, "VAR_Description"); }
        private string _VAR_Description;

        /// <summary>
        /// VAR_SortOrder is int?, so code that sorts or compares by it must handle null entries as
        /// well as numbers.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? VAR_SortOrder { get => _VAR_SortOrder; set => SetValue(ref _VAR_SortOrder, value, "VAR_SortOrder"); }
        private int? _VAR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? VAR_SysData { get => _VAR_SysData; set => SetValue(ref _VAR_SysData, value, "VAR_SysData"); }
        private decimal? _VAR_SysData;

        /// <summary>
        /// VAR_Deleted and VAR_TimeStamp are both DateTime? with IsNullable = true, so either may
        /// be null on rows read back as well as on new ones.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VAR_Deleted { get => _VAR_Deleted; set => SetValue(ref _VAR_Deleted, value, "VAR_Deleted"); }
        private DateTime? _VAR_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? VAR_TimeStamp { get => _VAR_TimeStamp; set => SetValue(ref _VAR_TimeStamp, value, "VAR_TimeStamp"); }
        private DateTime? _VAR_TimeStamp;
    }
}
