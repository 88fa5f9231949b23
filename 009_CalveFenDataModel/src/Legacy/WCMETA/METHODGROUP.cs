/*
 * Exposes twenty-four values of one record as typed properties that forward to DataModelBase, each
 * getter through GetPropertyValue<T> and each setter through SetPropertyValue<T>, keyed by a
 * string equal to the property name. The class declares no fields and no logic. Every value,
 * including the three Guid? references and the nullable numbers, passes unchanged between these
 * accessors and the base class. The closing four members, SortOrder, SysData, Deleted and
 * TimeStamp, use the same types as the same-named members of METAOBJ, OPERATOR and PACKER.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class METHODGROUP : DataModelBase
    {
        public System.Guid MG_PK
        {
            get { return GetPropertyValue<System.Guid>("MG_PK"); }
            set { SetPropertyValue<System.Guid>(value, "MG_PK"); }
        }
        /// <summary>
        /// MG_Rehab_FK is nullable, so unlike MG_PK it can be left null.
        /// </summary>
        public System.Guid? MG_Rehab_FK
        {
            get { return GetPropertyValue<System.Guid?>("MG_Rehab_FK"); }
            set { SetPropertyValue<System.Guid?>(value, "MG_Rehab_FK"); }
        }
        /// <summary>
        /// MG_MethodGroup_REF has the same Guid type as MG_PK but allows null, and nothing here
        /// checks whether it equals MG_PK.
        /// </summary>
        public System.Guid? MG_MethodGroup_REF
        {
            get { return GetPropertyValue<System.Guid?>("MG_MethodGroup_REF"); }
            set { SetPropertyValue<System.Guid?>(value, "MG_MethodGroup_REF"); }
        }
        public string MG_Key
        {
            get { return GetPropertyValue<string>("MG_Key"); }
            set { SetPropertyValue<string>(value, "MG_Key"); }
        }
        public string MG_Type
        {
            get { return GetPropertyValue<string>("MG_Type"); }
            set { SetPropertyValue<string>(value, "MG_Type"); }
        }
        public string MG_CostType
        {
            get { return GetPropertyValue<string>("MG_CostType"); }
            set { SetPropertyValue<string>(value, "MG_CostType"); }
        }
        public string MG_EvalGroup
        {
            get { return GetPropertyValue<string>("MG_EvalGroup"); }
            set { SetPropertyValue<string>(value, "MG_EvalGroup"); }
        }
        public string MG_DefectGroup
        {
            get { return GetPropertyValue<string>("MG_DefectGroup"); }
            set { SetPropertyValue<string>(value, "MG_DefectGroup"); }
        }
        /// <summary>
        /// MG_Number is an int?, so null is allowed and values are limited to the Int32 range.
        /// </summary>
        public int? MG_Number
        {
            get { return GetPropertyValue<int?>("MG_Number"); }
            set { SetPropertyValue<int?>(value, "MG_Number"); }
        }
        public string MG_Position
        {
            get { return GetPropertyValue<string>("MG_Position"); }
            set { SetPropertyValue<string>(value, "MG_Position"); }
        }
        /// <summary>
        /// MG_Text1 to MG_Text3 are three independent string slots with their own keys, so setting
        /// one leaves the others untouched.
        /// </summary>
        public string MG_Text1
        {
            get { return GetPropertyValue<string>("MG_Text1"); }
            set { SetPropertyValue<string>(value, "MG_Text1"); }
        }
        public string MG_Text2
        {
            get { return GetPropertyValue<string>("MG_Text2"); }
            set { SetPropertyValue<string>(value, "MG_Text2"); }
        }
        public string MG_Text3
        {
            get { return GetPropertyValue<string>("MG_Text3"); }
            set { SetPropertyValue<string>(value, "MG_Text3"); }
        }
        /// <summary>
        /// MG_Lifetime is decimal?, which keeps fractional values exactly; the setter enforces no
        /// unit or range.
        /// </summary>
        public decimal? MG_Lifetime
        {
            get { return GetPropertyValue<decimal?>("MG_Lifetime"); }
            set { SetPropertyValue<decimal?>(value, "MG_Lifetime"); }
        }
        public int? MG_Level
        {
            get { return GetPropertyValue<int?>("MG_Level"); }
            set { SetPropertyValue<int?>(value, "MG_Level"); }
        }
        public string MG_Standard
        {
            get { return GetPropertyValue<string>("MG_Standard"); }
            set { SetPropertyValue<string>(value, "MG_Standard"); }
        }
        /// <summary>
        /// MG_Color is stored as an int?, with no conversion to or from any color type in this
        /// class.
        /// </summary>
        public int? MG_Color
        {
            get { return GetPropertyValue<int?>("MG_Color"); }
            set { SetPropertyValue<int?>(value, "MG_Color"); }
        }
        public string MG_Symbol
        {
            get { return GetPropertyValue<string>("MG_Symbol"); }
            set { SetPropertyValue<string>(value, "MG_Symbol"); }
        }
        public string MG_Memo
        {
            get { return GetPropertyValue<string>("MG_Memo"); }
            set { SetPropertyValue<string>(value, "MG_Memo"); }
        }
        /// <summary>
        /// MG_SmDgX_REF is the third nullable Guid reference, and like the others it is passed
        /// through without validation.
        /// </summary>
        public System.Guid? MG_SmDgX_REF
        {
            get { return GetPropertyValue<System.Guid?>("MG_SmDgX_REF"); }
            set { SetPropertyValue<System.Guid?>(value, "MG_SmDgX_REF"); }
        }
        public int? MG_SortOrder
        {
            get { return GetPropertyValue<int?>("MG_SortOrder"); }
            set { SetPropertyValue<int?>(value, "MG_SortOrder"); }
        }
        public decimal? MG_SysData
        {
            get { return GetPropertyValue<decimal?>("MG_SysData"); }
            set { SetPropertyValue<decimal?>(value, "MG_SysData"); }
        }
        /// <summary>
        /// MG_Deleted is a nullable DateTime kept apart from MG_TimeStamp; neither property sets
        /// the other.
        /// </summary>
        public System.DateTime? MG_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>("MG_Deleted"); }
            set { SetPropertyValue<System.DateTime?>(value, "MG_Deleted"); }
        }
        public System.DateTime? MG_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("MG_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "MG_TimeStamp"); }
        }
    }
}
