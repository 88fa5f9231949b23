// Generated from the USRCOLEXT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRCOLEXT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRCOLEXT")]
    [Serializable]
    public partial class USRCOLEXT : TrackedEntity
    {
        /// <summary>
        /// EXT_PK is the entity key. As a non-nullable Guid it reads Guid.Empty on any instance
        /// whose key was never set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid EXT_PK { get => _EXT_PK; set => SetValue(ref _EXT_PK, value, "EXT_PK"); }
        private Guid _EXT_PK;

        /// <summary>
        /// EXT_Template_FK is a nullable Guid, unlike EXT_Column_FK below, which is a plain Guid
        /// marked IsNullable = false. A row can therefore lack the first link, but it always
        /// carries some value in the second, at worst Guid.Empty.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? EXT_Template_FK { get => _EXT_Template_FK; set => SetValue(ref _EXT_Template_FK, value, "EXT_Template_FK"); }
        private Guid? _EXT_Template_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid EXT_Column_FK { get => _EXT_Column_FK; set => SetValue(ref _EXT_Column_FK, value, "EXT_Column_FK"); }
        private Guid _EXT_Column_FK;

        /// <summary>
        /// EXT_Type, EXT_Property, EXT_Operator and EXT_Value are all nullable strings. Their
        /// setters do nothing beyond handing the value to SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Type { get => _EXT_Type; set => SetValue(ref _EXT_Type, value, "EXT_Type"); }
        private string _EXT_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Property { get => _EXT_Property; set => SetValue(ref _EXT_Property, value, "EXT_Property"); }
        private string _EXT_Property;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Operator { get => _EXT_Operator; set => SetValue(ref _EXT_Operator, value, "EXT_Operator"); }
        private string _EXT_Operator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string EXT_Value { get => _EXT_Value; set => SetValue(ref _EXT_Value, value, "EXT_Value"); }
        private string _EXT_Value;

        /// <summary>
        /// EXT_Control is a nullable 64-bit integer and the only long column in this class. Values
        /// beyond int range fit here but would not fit in EXT_SortOrder.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? EXT_Control { get => _EXT_Control; set => SetValue(ref _EXT_Control, value, "EXT_Control"); }
        /// <summary>
        /// Backing field for EXT_Control. Assigning it directly bypasses SetValue.
        /// </summary>
        private long? _EXT_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? EXT_SortOrder { get => _EXT_SortOrder; set => SetValue(ref _EXT_SortOrder, value, "EXT_SortOrder"); }
        /// <summary>
        /// Backing field for EXT_SortOrder, which reads null on an instance where it was never set.
        /// </summary>
        private int? _EXT_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? EXT_SysData { get => _EXT_SysData; set => SetValue(ref _EXT_SysData, value, "EXT_SysData"); }
        private decimal? _EXT_SysData;

        /// <summary>
        /// EXT_Deleted and EXT_TimeStamp are separate nullable DateTime columns, and a value in one
        /// implies nothing about the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EXT_Deleted { get => _EXT_Deleted; set => SetValue(ref _EXT_Deleted, value, "EXT_Deleted"); }
        private DateTime? _EXT_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? EXT_TimeStamp { get => _EXT_TimeStamp; set => SetValue(ref _EXT_TimeStamp, value, "EXT_TimeStamp"); }
        private DateTime? _EXT_TimeStamp;
    }
}
