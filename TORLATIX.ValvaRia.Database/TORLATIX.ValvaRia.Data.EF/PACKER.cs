// Generated from the PACKER table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PACKER row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PACKER")]
    [Serializable]
    public partial class PACKER : TrackedEntity
    {
        /// <summary>
        /// PAC_PK is the only key property of the PACKER entity type, and it is not nullable. Like
        /// every setter here, it hands the field and a literal equal to the property name to
        /// SetValue, so renaming the property means changing that literal too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PAC_PK { get => _PAC_PK; set => SetValue(ref _PAC_PK, value, "PAC_PK"); }
        private Guid _PAC_PK;

        /// <summary>
        /// Unlike the Guid? reference columns elsewhere, this Guid is non-nullable and marked
        /// IsNullable = false. Code cannot mark the value as absent with null, and the property
        /// does not check that a matching row exists.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid PAC_Manufacturer_FK { get => _PAC_Manufacturer_FK; set => SetValue(ref _PAC_Manufacturer_FK, value, "PAC_Manufacturer_FK"); }
        private Guid _PAC_Manufacturer_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PAC_Key { get => _PAC_Key; set => SetValue(ref _PAC_Key, value, "PAC_Key"); }
        private string _PAC_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PAC_Description { get => _PAC_Description; set => SetValue(ref _PAC_Description, value, "PAC_Description"); }
        private string _PAC_Description;

        /// <summary>
        /// The length and the two diameters below are independent nullable decimals. Nothing here
        /// checks that any of them is positive or that PAC_InnerDiameter is smaller than
        /// PAC_OuterDiameter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_Length { get => _PAC_Length; set => SetValue(ref _PAC_Length, value, "PAC_Length"); }
        private decimal? _PAC_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_OuterDiameter { get => _PAC_OuterDiameter; set => SetValue(ref _PAC_OuterDiameter, value, "PAC_OuterDiameter"); }
        private decimal? _PAC_OuterDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_InnerDiameter { get => _PAC_InnerDiameter; set => SetValue(ref _PAC_InnerDiameter, value, "PAC_InnerDiameter"); }
        private decimal? _PAC_InnerDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PAC_SortOrder { get => _PAC_SortOrder; set => SetValue(ref _PAC_SortOrder, value, "PAC_SortOrder"); }
        private int? _PAC_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PAC_SysData { get => _PAC_SysData; set => SetValue(ref _PAC_SysData, value, "PAC_SysData"); }
        private decimal? _PAC_SysData;

        /// <summary>
        /// UpdateDeletedTime sets this column by reflection, because it is the only public
        /// DateTime? property on PACKER whose name ends with "_Deleted". A rename or a type change
        /// would make that call silently set nothing.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PAC_Deleted { get => _PAC_Deleted; set => SetValue(ref _PAC_Deleted, value, "PAC_Deleted"); }
        private DateTime? _PAC_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PAC_TimeStamp { get => _PAC_TimeStamp; set => SetValue(ref _PAC_TimeStamp, value, "PAC_TimeStamp"); }
        private DateTime? _PAC_TimeStamp;
    }
}
