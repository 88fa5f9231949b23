// Generated from the USRLIST table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRLIST row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRLIST")]
    [Serializable]
    public partial class USRLIST : TrackedEntity
    {
        /// <summary>
        /// LIST_PK is the only entity key member. The other columns, including the _REF Guids,
        /// carry no key flag.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid LIST_PK { get => _LIST_PK; set => SetValue(ref _LIST_PK, value, "LIST_PK"); }
        /// <summary>
        /// Backing field for LIST_PK. Direct writes to it skip SetValue.
        /// </summary>
        private Guid _LIST_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Name { get => _LIST_Name; set => SetValue(ref _LIST_Name, value, "LIST_Name"); }
        private string _LIST_Name;

        /// <summary>
        /// LIST_Variant_REF and LIST_BasedOn_REF hold bare nullable Guid values. Null and
        /// Guid.Empty are distinct values here, so code looking for an absent reference has to
        /// decide whether to treat both alike.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? LIST_Variant_REF { get => _LIST_Variant_REF; set => SetValue(ref _LIST_Variant_REF, value, "LIST_Variant_REF"); }
        private Guid? _LIST_Variant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? LIST_BasedOn_REF { get => _LIST_BasedOn_REF; set => SetValue(ref _LIST_BasedOn_REF, value, "LIST_BasedOn_REF"); }
        private Guid? _LIST_BasedOn_REF;

        /// <summary>
        /// LIST_Item, LIST_Caption and LIST_Description are nullable strings, so display code has
        /// to cope with null in any of them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Item { get => _LIST_Item; set => SetValue(ref _LIST_Item, value, "LIST_Item"); }
        private string _LIST_Item;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Caption { get => _LIST_Caption; set => SetValue(ref _LIST_Caption, value, "LIST_Caption"); }
        private string _LIST_Caption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Description { get => _LIST_Description; set => SetValue(ref _LIST_Description, value, "LIST_Description"); }
        private string _LIST_Description;

        /// <summary>
        /// LIST_Comment is bool?, so it has three states: true, false and null. A test written as
        /// LIST_Comment == true treats null the same as false.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? LIST_Comment { get => _LIST_Comment; set => SetValue(ref _LIST_Comment, value, "LIST_Comment"); }
        private bool? _LIST_Comment;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Internal { get => _LIST_Internal; set => SetValue(ref _LIST_Internal, value, "LIST_Internal"); }
        private string _LIST_Internal;

        /// <summary>
        /// LIST_Color is a nullable int, and this class stores the number exactly as it receives
        /// it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? LIST_Color { get => _LIST_Color; set => SetValue(ref _LIST_Color, value, "LIST_Color"); }
        private int? _LIST_Color;

        /// <summary>
        /// LIST_Icon_ID is a string, not a number, so comparisons on it are text comparisons.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string LIST_Icon_ID { get => _LIST_Icon_ID; set => SetValue(ref _LIST_Icon_ID, value, "LIST_Icon_ID"); }
        private string _LIST_Icon_ID;

        /// <summary>
        /// LIST_SortOrder is int?, so rows with a null sort order have no defined place unless the
        /// query gives them one.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? LIST_SortOrder { get => _LIST_SortOrder; set => SetValue(ref _LIST_SortOrder, value, "LIST_SortOrder"); }
        private int? _LIST_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? LIST_SysData { get => _LIST_SysData; set => SetValue(ref _LIST_SysData, value, "LIST_SysData"); }
        private decimal? _LIST_SysData;

        /// <summary>
        /// Each setter hands its column name to SetValue as text along with the new value, such as
        /// "LIST_Deleted" for LIST_Deleted. That text must keep matching the property name exactly.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LIST_Deleted { get => _LIST_Deleted; set => SetValue(ref _LIST_Deleted, value, "LIST_Deleted"); }
        private DateTime? _LIST_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? LIST_TimeStamp { get => _LIST_TimeStamp; set => SetValue(ref _LIST_TimeStamp, value, "LIST_TimeStamp"); }
        /// <summary>
        /// Backing field for LIST_TimeStamp. Its getter returns this field unchanged.
        /// </summary>
        private DateTime? _LIST_TimeStamp;
    }
}
