// Generated from the EQOPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>EQOPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "EQOPX")]
    [Serializable]
    public partial class EQOPX : TrackedEntity
    {
        /// <summary>
        /// This is the only key. Two detached EQOPX instances holding the same EOX_PK count as one
        /// row in EntityObjectComparer, whatever their other columns hold.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EOX_PK { get => _EOX_PK; set => SetValue(ref _EOX_PK, value, "EOX_PK"); }
        private Guid _EOX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EOX_Equipment_FK { get => _EOX_Equipment_FK; set => SetValue(ref _EOX_Equipment_FK, value, "EOX_Equipment_FK"); }
        private Guid _EOX_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EOX_Operator_FK { get => _EOX_Operator_FK; set => SetValue(ref _EOX_Operator_FK, value, "EOX_Operator_FK"); }
        private Guid _EOX_Operator_FK;

        /// <summary>
        /// Set by name, a non-string value is turned into text with Convert.ChangeType and the
        /// invariant culture, so an int 3 is stored as "3" and a decimal 1.5 as "1.5".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EOX_Type { get => _EOX_Type; set => SetValue(ref _EOX_Type, value, "EOX_Type"); }
        private string _EOX_Type;

        /// <summary>
        /// Like DOCUX and EQINTX, this type has no _Deleted column, so MarkDeleted throws
        /// InvalidOperationException on it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EOX_TimeStamp { get => _EOX_TimeStamp; set => SetValue(ref _EOX_TimeStamp, value, "EOX_TimeStamp"); }
        private DateTime? _EOX_TimeStamp;
    }
}
