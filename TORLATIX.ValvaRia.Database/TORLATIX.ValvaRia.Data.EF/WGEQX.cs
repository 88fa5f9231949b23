// Generated from the WGEQX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WGEQX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WGEQX")]
    [Serializable]
    public partial class WGEQX : TrackedEntity
    {
        /// <summary>
        /// The only key property of WGEQX: EntityKeyProperty = true makes EF identify attached rows
        /// by this Guid, and the setter hands SetValue the backing field by reference together with
        /// the property name as a string literal, which a rename has to update as well.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WGEQX_PK { get => _WGEQX_PK; set => SetValue(ref _WGEQX_PK, value, "WGEQX_PK"); }
        private Guid _WGEQX_PK;

        /// <summary>
        /// WGEQX_WorkGroup_FK and WGEQX_Equipment_FK are both non-nullable Guids, so every row
        /// always holds a value in each. No navigation property is declared for them, so reaching
        /// the referenced rows takes a query that compares these Guids.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGEQX_WorkGroup_FK { get => _WGEQX_WorkGroup_FK; set => SetValue(ref _WGEQX_WorkGroup_FK, value, "WGEQX_WorkGroup_FK"); }
        private Guid _WGEQX_WorkGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGEQX_Equipment_FK { get => _WGEQX_Equipment_FK; set => SetValue(ref _WGEQX_Equipment_FK, value, "WGEQX_Equipment_FK"); }
        private Guid _WGEQX_Equipment_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WGEQX_Type { get => _WGEQX_Type; set => SetValue(ref _WGEQX_Type, value, "WGEQX_Type"); }
        private string _WGEQX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WGEQX_SortOrder { get => _WGEQX_SortOrder; set => SetValue(ref _WGEQX_SortOrder, value, "WGEQX_SortOrder"); }
        private int? _WGEQX_SortOrder;
    }
}
