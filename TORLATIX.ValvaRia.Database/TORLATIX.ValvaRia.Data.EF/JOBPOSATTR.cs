// Generated from the JOBPOSATTR table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBPOSATTR row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBPOSATTR")]
    [Serializable]
    public partial class JOBPOSATTR : TrackedEntity
    {
        /// <summary>
        /// Entity key. EntityKeyProperty = true makes Entity Framework identify each JOBPOSATTR
        /// object by this Guid, so two objects with one value cannot both be attached to a context.
        /// The setter never assigns the field itself. It passes the field by reference to the
        /// inherited SetValue, with the property name as a string that must match the property
        /// exactly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PA_PK { get => _PA_PK; set => SetValue(ref _PA_PK, value, "PA_PK"); }
        /// <summary>
        /// Runtime serialization under [Serializable] writes backing fields by name, so renaming
        /// _PA_PK alters the serialized form even if PA_PK keeps its name.
        /// </summary>
        private Guid _PA_PK;

        /// <summary>
        /// IsNullable = false and a non-nullable Guid make this the only required column besides
        /// the key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PA_JobPosition_FK { get => _PA_JobPosition_FK; set => SetValue(ref _PA_JobPosition_FK, value, "PA_JobPosition_FK"); }
        private Guid _PA_JobPosition_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PA_Type { get => _PA_Type; set => SetValue(ref _PA_Type, value, "PA_Type"); }
        private string _PA_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PA_Text { get => _PA_Text; set => SetValue(ref _PA_Text, value, "PA_Text"); }
        private string _PA_Text;

        /// <summary>
        /// Nullable decimal: a new object holds null, not 0, and lifted arithmetic such as
        /// PA_Quantity * 2 yields null while it is unset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PA_Quantity { get => _PA_Quantity; set => SetValue(ref _PA_Quantity, value, "PA_Quantity"); }
        private decimal? _PA_Quantity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PA_Unit { get => _PA_Unit; set => SetValue(ref _PA_Unit, value, "PA_Unit"); }
        private string _PA_Unit;

        /// <summary>
        /// In an ascending LINQ to Objects sort, rows with a null PA_SortOrder come first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PA_SortOrder { get => _PA_SortOrder; set => SetValue(ref _PA_SortOrder, value, "PA_SortOrder"); }
        private int? _PA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PA_SysData { get => _PA_SysData; set => SetValue(ref _PA_SysData, value, "PA_SysData"); }
        private decimal? _PA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PA_Deleted { get => _PA_Deleted; set => SetValue(ref _PA_Deleted, value, "PA_Deleted"); }
        private DateTime? _PA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PA_TimeStamp { get => _PA_TimeStamp; set => SetValue(ref _PA_TimeStamp, value, "PA_TimeStamp"); }
        private DateTime? _PA_TimeStamp;
    }
}
