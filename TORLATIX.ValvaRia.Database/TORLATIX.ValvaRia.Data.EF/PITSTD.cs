// Generated from the PITSTD table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>PITSTD row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "PITSTD")]
    [Serializable]
    public partial class PITSTD : TrackedEntity
    {
        /// <summary>
        /// PS_PK is the only key column and the only one with IsNullable false, which is why it
        /// alone is a plain Guid while the other columns use nullable types or string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid PS_PK { get => _PS_PK; set => SetValue(ref _PS_PK, value, "PS_PK"); }
        /// <summary>
        /// The setter never writes this field itself; it hands it by ref to the inherited SetValue
        /// together with the literal "PS_PK", so renaming the property means changing that literal
        /// too.
        /// </summary>
        private Guid _PS_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PS_Key { get => _PS_Key; set => SetValue(ref _PS_Key, value, "PS_Key"); }
        private string _PS_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string PS_Description { get => _PS_Description; set => SetValue(ref _PS_Description, value, "PS_Description"); }
        private string _PS_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? PS_Active { get => _PS_Active; set => SetValue(ref _PS_Active, value, "PS_Active"); }
        private bool? _PS_Active;

        /// <summary>
        /// Nullable numbers keep an unset column as null rather than 0: a row with no sort order
        /// reads PS_SortOrder as null, and comparing it with a number such as 5 gives false for
        /// &lt;, &gt; and == alike.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? PS_SortOrder { get => _PS_SortOrder; set => SetValue(ref _PS_SortOrder, value, "PS_SortOrder"); }
        private int? _PS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? PS_SysData { get => _PS_SysData; set => SetValue(ref _PS_SysData, value, "PS_SysData"); }
        private decimal? _PS_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PS_Deleted { get => _PS_Deleted; set => SetValue(ref _PS_Deleted, value, "PS_Deleted"); }
        private DateTime? _PS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? PS_TimeStamp { get => _PS_TimeStamp; set => SetValue(ref _PS_TimeStamp, value, "PS_TimeStamp"); }
        private DateTime? _PS_TimeStamp;
    }
}
