// Generated from the INTERFACE table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>INTERFACE row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "INTERFACE")]
    [Serializable]
    public partial class INTERFACE : TrackedEntity
    {
        /// <summary>
        /// Primary key of a row in the WCMETAModel namespace; the other classes here use
        /// WCUSERModel. It is the only key-flagged Guid property, so GetId returns it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid INT_PK { get => _INT_PK; set => SetValue(ref _INT_PK, value, "INT_PK"); }
        private Guid _INT_PK;

        /// <summary>
        /// A string key separate from INT_PK. GetId never returns it, because it is neither a Guid
        /// nor flagged as key.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INT_Key { get => _INT_Key; set => SetValue(ref _INT_Key, value, "INT_Key"); }
        private string _INT_Key;

        /// <summary>
        /// INT_Type and INT_Description are free strings with no validation in the setter.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INT_Type { get => _INT_Type; set => SetValue(ref _INT_Type, value, "INT_Type"); }
        private string _INT_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string INT_Description { get => _INT_Description; set => SetValue(ref _INT_Description, value, "INT_Description"); }
        private string _INT_Description;

        /// <summary>
        /// The sort order, system-data, deleted and timestamp columns use the same nullable types
        /// (int?, decimal?, DateTime?, DateTime?) as the matching columns in the user-database
        /// classes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? INT_SortOrder { get => _INT_SortOrder; set => SetValue(ref _INT_SortOrder, value, "INT_SortOrder"); }
        private int? _INT_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? INT_SysData { get => _INT_SysData; set => SetValue(ref _INT_SysData, value, "INT_SysData"); }
        private decimal? _INT_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INT_Deleted { get => _INT_Deleted; set => SetValue(ref _INT_Deleted, value, "INT_Deleted"); }
        private DateTime? _INT_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? INT_TimeStamp { get => _INT_TimeStamp; set => SetValue(ref _INT_TimeStamp, value, "INT_TimeStamp"); }
        private DateTime? _INT_TimeStamp;
    }
}
