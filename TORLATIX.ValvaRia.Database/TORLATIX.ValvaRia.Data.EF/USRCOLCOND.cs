// Generated from the USRCOLCOND table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRCOLCOND row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRCOLCOND")]
    [Serializable]
    public partial class USRCOLCOND : TrackedEntity
    {
        /// <summary>
        /// COND_PK is the only member marked as entity key, so it alone identifies a row. Because
        /// it is a non-nullable Guid, a new instance holds Guid.Empty here until a value is
        /// assigned.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COND_PK { get => _COND_PK; set => SetValue(ref _COND_PK, value, "COND_PK"); }
        /// <summary>
        /// Backing field for COND_PK. Writing it directly skips the SetValue call that the property
        /// setter makes.
        /// </summary>
        private Guid _COND_PK;

        /// <summary>
        /// COND_Extension_FK and COND_Bound_TableDir_FK are both plain Guid with IsNullable =
        /// false, so they can never hold null and read Guid.Empty on a new instance until set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COND_Extension_FK { get => _COND_Extension_FK; set => SetValue(ref _COND_Extension_FK, value, "COND_Extension_FK"); }
        private Guid _COND_Extension_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COND_Bound_TableDir_FK { get => _COND_Bound_TableDir_FK; set => SetValue(ref _COND_Bound_TableDir_FK, value, "COND_Bound_TableDir_FK"); }
        private Guid _COND_Bound_TableDir_FK;

        /// <summary>
        /// The four string columns from here down are reference types marked nullable, so null is a
        /// legal value for each and readers must test for it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Bound_Column { get => _COND_Bound_Column; set => SetValue(ref _COND_Bound_Column, value, "COND_Bound_Column"); }
        private string _COND_Bound_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Operator { get => _COND_Operator; set => SetValue(ref _COND_Operator, value, "COND_Operator"); }
        private string _COND_Operator;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Value { get => _COND_Value; set => SetValue(ref _COND_Value, value, "COND_Value"); }
        private string _COND_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COND_Linkage { get => _COND_Linkage; set => SetValue(ref _COND_Linkage, value, "COND_Linkage"); }
        private string _COND_Linkage;

        /// <summary>
        /// COND_SortOrder is int?, so any ordering over it has to decide where rows with null land.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COND_SortOrder { get => _COND_SortOrder; set => SetValue(ref _COND_SortOrder, value, "COND_SortOrder"); }
        private int? _COND_SortOrder;

        /// <summary>
        /// COND_SysData is decimal?, so it keeps base-10 fractions exactly: 0.1 is held as 0.1,
        /// without the rounding a double would add.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COND_SysData { get => _COND_SysData; set => SetValue(ref _COND_SysData, value, "COND_SysData"); }
        private decimal? _COND_SysData;

        /// <summary>
        /// Each setter passes its own property name to SetValue as a literal, such as
        /// "COND_Deleted". Renaming this property or any sibling must change that literal too, or
        /// the name and the string will differ.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COND_Deleted { get => _COND_Deleted; set => SetValue(ref _COND_Deleted, value, "COND_Deleted"); }
        private DateTime? _COND_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COND_TimeStamp { get => _COND_TimeStamp; set => SetValue(ref _COND_TimeStamp, value, "COND_TimeStamp"); }
        private DateTime? _COND_TimeStamp;
    }
}
