// Generated from the METACOL table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METACOL row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METACOL")]
    [Serializable]
    public partial class METACOL : TrackedEntity
    {
        /// <summary>
        /// Only key property of this entity, with EntityKeyProperty = true, and the only one marked
        /// IsNullable = false, which matches its plain Guid type rather than Guid?. The setter
        /// passes the backing field by ref and the name as the literal "MC_PK" rather than nameof.
        /// Renaming the property therefore leaves the old literal in place unless it is changed by
        /// hand.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MC_PK { get => _MC_PK; set => SetValue(ref _MC_PK, value, "MC_PK"); }
        /// <summary>
        /// Under [Serializable], serialization captures backing fields like this one by field name,
        /// so renaming a field changes the serialized form even when the public property keeps its
        /// name.
        /// </summary>
        private Guid _MC_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MC_TableDir_REF { get => _MC_TableDir_REF; set => SetValue(ref _MC_TableDir_REF, value, "MC_TableDir_REF"); }
        private Guid? _MC_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_Column { get => _MC_Column; set => SetValue(ref _MC_Column, value, "MC_Column"); }
        private string _MC_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_IndexCol { get => _MC_IndexCol; set => SetValue(ref _MC_IndexCol, value, "MC_IndexCol"); }
        private string _MC_IndexCol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_Caption { get => _MC_Caption; set => SetValue(ref _MC_Caption, value, "MC_Caption"); }
        private string _MC_Caption;

        /// <summary>
        /// Because this is int? rather than int, null and 0 are different values: a row with no
        /// length and a row with length 0 cannot be confused. Set values follow int's range, up to
        /// 2147483647.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MC_DisplayLength { get => _MC_DisplayLength; set => SetValue(ref _MC_DisplayLength, value, "MC_DisplayLength"); }
        private int? _MC_DisplayLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MC_ControlType { get => _MC_ControlType; set => SetValue(ref _MC_ControlType, value, "MC_ControlType"); }
        private string _MC_ControlType;

        /// <summary>
        /// bool? has three states, so readers must decide what null means. For example, MC_Visible
        /// == true treats null as false, while MC_Visible != false treats null as true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MC_Visible { get => _MC_Visible; set => SetValue(ref _MC_Visible, value, "MC_Visible"); }
        private bool? _MC_Visible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MC_SortOrder { get => _MC_SortOrder; set => SetValue(ref _MC_SortOrder, value, "MC_SortOrder"); }
        private int? _MC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MC_SysData { get => _MC_SysData; set => SetValue(ref _MC_SysData, value, "MC_SysData"); }
        private decimal? _MC_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MC_Deleted { get => _MC_Deleted; set => SetValue(ref _MC_Deleted, value, "MC_Deleted"); }
        private DateTime? _MC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MC_TimeStamp { get => _MC_TimeStamp; set => SetValue(ref _MC_TimeStamp, value, "MC_TimeStamp"); }
        private DateTime? _MC_TimeStamp;
    }
}
