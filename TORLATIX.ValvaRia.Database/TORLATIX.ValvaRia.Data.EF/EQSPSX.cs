// Generated from the EQSPSX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQSPSX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQSPSX")]
    [Serializable]
    public partial class EQSPSX : TrackedEntity
    {
        /// <summary>
        /// EPX_PK alone identifies the row. EPX_Sensor_FK and EPX_Standard_FK are plain columns to
        /// EntityObjectComparer, so two rows with equal foreign keys but different EPX_PK are
        /// different rows.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EPX_PK { get => _EPX_PK; set => SetValue(ref _EPX_PK, value, "EPX_PK"); }
        private Guid _EPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EPX_Sensor_FK { get => _EPX_Sensor_FK; set => SetValue(ref _EPX_Sensor_FK, value, "EPX_Sensor_FK"); }
        private Guid _EPX_Sensor_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EPX_Standard_FK { get => _EPX_Standard_FK; set => SetValue(ref _EPX_Standard_FK, value, "EPX_Standard_FK"); }
        private Guid _EPX_Standard_FK;

        /// <summary>
        /// Setting this string column by name with null or DBNull stores null in both cases, not an
        /// empty string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EPX_ObjectType { get => _EPX_ObjectType; set => SetValue(ref _EPX_ObjectType, value, "EPX_ObjectType"); }
        private string _EPX_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EPX_TestType { get => _EPX_TestType; set => SetValue(ref _EPX_TestType, value, "EPX_TestType"); }
        private string _EPX_TestType;

        /// <summary>
        /// This bool? column converts by name through Convert.ChangeType, so int 1 gives true and 0
        /// gives false. The text "True" or "false" parses regardless of case, while "yes" throws
        /// FormatException.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? EPX_Active { get => _EPX_Active; set => SetValue(ref _EPX_Active, value, "EPX_Active"); }
        private bool? _EPX_Active;

        /// <summary>
        /// This type has no _Deleted column, so MarkDeleted throws InvalidOperationException rather
        /// than stamping this timestamp.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EPX_TimeStamp { get => _EPX_TimeStamp; set => SetValue(ref _EPX_TimeStamp, value, "EPX_TimeStamp"); }
        private DateTime? _EPX_TimeStamp;
    }
}
