// Generated from the GEOOBJX table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>GEOOBJX row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "GEOOBJX")]
    [Serializable]
    public partial class GEOOBJX : TrackedEntity
    {
        /// <summary>
        /// Primary key, and the only property flagged as key. GetId returns it because its type is
        /// exactly Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid GOX_PK { get => _GOX_PK; set => SetValue(ref _GOX_PK, value, "GOX_PK"); }
        private Guid _GOX_PK;

        /// <summary>
        /// Non-nullable Guid with IsNullable = false, so it can never be null. Its type is exactly
        /// Guid, yet GetId passes it over because EntityKeyProperty is false; the key flag, not the
        /// type, singles out GOX_PK.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid GOX_GeoObject_FK { get => _GOX_GeoObject_FK; set => SetValue(ref _GOX_GeoObject_FK, value, "GOX_GeoObject_FK"); }
        private Guid _GOX_GeoObject_FK;

        /// <summary>
        /// The only nullable reference column in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? GOX_TableDir_REF { get => _GOX_TableDir_REF; set => SetValue(ref _GOX_TableDir_REF, value, "GOX_TableDir_REF"); }
        private Guid? _GOX_TableDir_REF;

        /// <summary>
        /// Non-nullable Guid here, whereas GO_Record_REF on GEOOBJ is Guid?. Code that moves a
        /// value from GO_Record_REF into this property must first handle null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid GOX_Record_REF { get => _GOX_Record_REF; set => SetValue(ref _GOX_Record_REF, value, "GOX_Record_REF"); }
        private Guid _GOX_Record_REF;

        /// <summary>
        /// GEOOBJX has only this trailing column. It lacks the sort order, system-data and deleted
        /// columns that the other classes in this document carry.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? GOX_TimeStamp { get => _GOX_TimeStamp; set => SetValue(ref _GOX_TimeStamp, value, "GOX_TimeStamp"); }
        private DateTime? _GOX_TimeStamp;
    }
}
