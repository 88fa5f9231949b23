// Generated from the DOCUX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>DOCUX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "DOCUX")]
    [Serializable]
    public partial class DOCUX : TrackedEntity
    {
        /// <summary>
        /// DX_PK is the only property here marked as an entity key, so EntityObjectComparer decides
        /// row identity by this Guid alone and hashes a DOCUX as its type's hash times 31 plus this
        /// value's hash.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid DX_PK { get => _DX_PK; set => SetValue(ref _DX_PK, value, "DX_PK"); }
        private Guid _DX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid DX_Docu_FK { get => _DX_Docu_FK; set => SetValue(ref _DX_Docu_FK, value, "DX_Docu_FK"); }
        private Guid _DX_Docu_FK;

        /// <summary>
        /// This column is nullable, unlike DX_Docu_FK and DX_Record_REF. Setting it by name with
        /// null or DBNull clears it, and text is read through Guid.Parse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? DX_TableDir_REF { get => _DX_TableDir_REF; set => SetValue(ref _DX_TableDir_REF, value, "DX_TableDir_REF"); }
        private Guid? _DX_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid DX_Record_REF { get => _DX_Record_REF; set => SetValue(ref _DX_Record_REF, value, "DX_Record_REF"); }
        private Guid _DX_Record_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? DX_Visibility { get => _DX_Visibility; set => SetValue(ref _DX_Visibility, value, "DX_Visibility"); }
        private int? _DX_Visibility;

        /// <summary>
        /// No property of this type ends in _Deleted, so MarkDeleted throws
        /// InvalidOperationException for a DOCUX. This DateTime? column does not qualify because
        /// only the suffix selects the column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? DX_TimeStamp { get => _DX_TimeStamp; set => SetValue(ref _DX_TimeStamp, value, "DX_TimeStamp"); }
        private DateTime? _DX_TimeStamp;
    }
}
