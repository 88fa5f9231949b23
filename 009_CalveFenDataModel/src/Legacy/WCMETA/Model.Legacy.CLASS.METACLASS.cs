/*
 * Declares the METACLASS data model, which has sixteen typed properties and no backing fields.
 * Every read and write goes through DataModelBase's GetPropertyValue and SetPropertyValue, keyed
 * by a string literal identical to the property name. The type argument of each call matches the
 * property type. Nullable columns therefore use int?, decimal? or DateTime?, while CLASS_PK and
 * CLASS_Template_FK use non-nullable Guid.
 */
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class METACLASS : DataModelBase
    {
        public System.Guid CLASS_PK { get => GetPropertyValue<System.Guid>("CLASS_PK"); set => SetPropertyValue<System.Guid>(value, "CLASS_PK"); }
        /// <summary>
        /// CLASS_Template_FK is declared as a non-nullable Guid, unlike the nullable Guid used for
        /// a reference in METACOL. It can never be assigned null, and reading it always yields a
        /// Guid value.
        /// </summary>
        public System.Guid CLASS_Template_FK { get => GetPropertyValue<System.Guid>("CLASS_Template_FK"); set => SetPropertyValue<System.Guid>(value, "CLASS_Template_FK"); }
        public string CLASS_Key { get => GetPropertyValue<string>("CLASS_Key"); set => SetPropertyValue<string>(value, "CLASS_Key"); }
        public string CLASS_Type { get => GetPropertyValue<string>("CLASS_Type"); set => SetPropertyValue<string>(value, "CLASS_Type"); }
        /// <summary>
        /// CLASS_NumberFrom and CLASS_NumberTo are independent nullable decimals. Nothing in this
        /// class checks their order, so either can be set without the other, and From can end up
        /// above To.
        /// </summary>
        public decimal? CLASS_NumberFrom { get => GetPropertyValue<decimal?>("CLASS_NumberFrom"); set => SetPropertyValue<decimal?>(value, "CLASS_NumberFrom"); }
        public decimal? CLASS_NumberTo { get => GetPropertyValue<decimal?>("CLASS_NumberTo"); set => SetPropertyValue<decimal?>(value, "CLASS_NumberTo"); }
        public string CLASS_Description { get => GetPropertyValue<string>("CLASS_Description"); set => SetPropertyValue<string>(value, "CLASS_Description"); }
        /// <summary>
        /// The colour properties here and CLASS_ButtonColor below are plain nullable ints. This
        /// class applies no range or format to them.
        /// </summary>
        public int? CLASS_Color { get => GetPropertyValue<int?>("CLASS_Color"); set => SetPropertyValue<int?>(value, "CLASS_Color"); }
        public string CLASS_TextA { get => GetPropertyValue<string>("CLASS_TextA"); set => SetPropertyValue<string>(value, "CLASS_TextA"); }
        public string CLASS_TextB { get => GetPropertyValue<string>("CLASS_TextB"); set => SetPropertyValue<string>(value, "CLASS_TextB"); }
        public int? CLASS_ButtonColor { get => GetPropertyValue<int?>("CLASS_ButtonColor"); set => SetPropertyValue<int?>(value, "CLASS_ButtonColor"); }
        public string CLASS_ButtonCaption { get => GetPropertyValue<string>("CLASS_ButtonCaption"); set => SetPropertyValue<string>(value, "CLASS_ButtonCaption"); }
        public int? CLASS_SortOrder { get => GetPropertyValue<int?>("CLASS_SortOrder"); set => SetPropertyValue<int?>(value, "CLASS_SortOrder"); }
        public decimal? CLASS_SysData { get => GetPropertyValue<decimal?>("CLASS_SysData"); set => SetPropertyValue<decimal?>(value, "CLASS_SysData"); }
        public System.DateTime? CLASS_Deleted { get => GetPropertyValue<System.DateTime?>("CLASS_Deleted"); set => SetPropertyValue<System.DateTime?>(value, "CLASS_Deleted"); }
        public System.DateTime? CLASS_TimeStamp { get => GetPropertyValue<System.DateTime?>("CLASS_TimeStamp"); set => SetPropertyValue<System.DateTime?>(value, "CLASS_TimeStamp"); }
    }
}
