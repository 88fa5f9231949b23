// Generated from the PROPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PROPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PROPX")]
    [Serializable]
    public partial class PROPX : TrackedEntity
    {
        /// <summary>
        /// Entity key of the row: EF identifies a PROPX by this Guid, so one context can track only
        /// one instance per value. Every property follows the same pattern. The getter returns the
        /// backing field. The setter passes the field by ref, the new value and a literal column
        /// name to SetValue from TrackedEntity.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PPX_PK { get => _PPX_PK; set => SetValue(ref _PPX_PK, value, "PPX_PK"); }
        private Guid _PPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PPX_Property_FK { get => _PPX_Property_FK; set => SetValue(ref _PPX_Property_FK, value, "PPX_Property_FK"); }
        private Guid _PPX_Property_FK;

        /// <summary>
        /// This and PPX_Property_FK are both non-nullable Guids, so no instance can hold "no link"
        /// in either of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PPX_Participant_FK { get => _PPX_Participant_FK; set => SetValue(ref _PPX_Participant_FK, value, "PPX_Participant_FK"); }
        private Guid _PPX_Participant_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PPX_Type { get => _PPX_Type; set => SetValue(ref _PPX_Type, value, "PPX_Type"); }
        private string _PPX_Type;

        /// <summary>
        /// Nullable, and nothing in this class fills it in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PPX_TimeStamp { get => _PPX_TimeStamp; set => SetValue(ref _PPX_TimeStamp, value, "PPX_TimeStamp"); }
        private DateTime? _PPX_TimeStamp;
    }
}
