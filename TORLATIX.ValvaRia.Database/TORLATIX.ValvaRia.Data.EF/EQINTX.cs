// Generated from the EQINTX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQINTX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQINTX")]
    [Serializable]
    public partial class EQINTX : TrackedEntity
    {
        /// <summary>
        /// This is the sole key column. Setting it by name accepts a Guid, or text that Guid.Parse
        /// reads, so malformed text throws FormatException.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EIX_PK { get => _EIX_PK; set => SetValue(ref _EIX_PK, value, "EIX_PK"); }
        private Guid _EIX_PK;

        /// <summary>
        /// EntityObjectComparer first checks the runtime type, so an EQINTX and a row of another
        /// type are never equal, even when their key Guids match.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EIX_Equipment_FK { get => _EIX_Equipment_FK; set => SetValue(ref _EIX_Equipment_FK, value, "EIX_Equipment_FK"); }
        private Guid _EIX_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EIX_Interface_FK { get => _EIX_Interface_FK; set => SetValue(ref _EIX_Interface_FK, value, "EIX_Interface_FK"); }
        private Guid _EIX_Interface_FK;

        /// <summary>
        /// No property here ends in _Deleted, so MarkDeleted throws InvalidOperationException for
        /// an EQINTX instead of stamping this timestamp.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EIX_TimeStamp { get => _EIX_TimeStamp; set => SetValue(ref _EIX_TimeStamp, value, "EIX_TimeStamp"); }
        private DateTime? _EIX_TimeStamp;
    }
}
