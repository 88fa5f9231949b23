// Generated from the WGOPX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>WGOPX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "WGOPX")]
    [Serializable]
    public partial class WGOPX : TrackedEntity
    {
        /// <summary>
        /// This is the key of WGOPX, declared like the key of WGEQX. EF's attribute-based loading
        /// matches this CLR property to the WCMETAModel property by name, so the C# name cannot
        /// differ from the model's.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid WGOPX_PK { get => _WGOPX_PK; set => SetValue(ref _WGOPX_PK, value, "WGOPX_PK"); }
        private Guid _WGOPX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGOPX_WorkGroup_FK { get => _WGOPX_WorkGroup_FK; set => SetValue(ref _WGOPX_WorkGroup_FK, value, "WGOPX_WorkGroup_FK"); }
        private Guid _WGOPX_WorkGroup_FK;

        /// <summary>
        /// WGOPX_Operator_FK and WGOPX_WorkGroup_FK are non-nullable Guid properties, so they
        /// always hold some value. The Type, SortOrder and SysData properties below are nullable
        /// and may stay unset.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid WGOPX_Operator_FK { get => _WGOPX_Operator_FK; set => SetValue(ref _WGOPX_Operator_FK, value, "WGOPX_Operator_FK"); }
        private Guid _WGOPX_Operator_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string WGOPX_Type { get => _WGOPX_Type; set => SetValue(ref _WGOPX_Type, value, "WGOPX_Type"); }
        private string _WGOPX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? WGOPX_SortOrder { get => _WGOPX_SortOrder; set => SetValue(ref _WGOPX_SortOrder, value, "WGOPX_SortOrder"); }
        private int? _WGOPX_SortOrder;

        /// <summary>
        /// WGOPX_SysData is a nullable decimal, as the SysData columns of WGWPX, WORKGROUP and
        /// WORKPROC are. Arithmetic on it needs a null check or GetValueOrDefault first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? WGOPX_SysData { get => _WGOPX_SysData; set => SetValue(ref _WGOPX_SysData, value, "WGOPX_SysData"); }
        private decimal? _WGOPX_SysData;
    }
}
