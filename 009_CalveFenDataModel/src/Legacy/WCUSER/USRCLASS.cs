/*
 * Exposes sixteen columns as typed properties on an Abstracts.DataModelBase subclass, each reading
 * and writing through the base class with a string key equal to its name. CLASS_PK and
 * CLASS_Template_FK are the only non-nullable properties; the rest are strings or System.Nullable
 * values. No logic or validation lives here.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    public class USRCLASS : Abstracts.DataModelBase
    {
        #region Columns

        public System.Guid CLASS_PK
        {
            get { return GetPropertyValue<System.Guid>("CLASS_PK"); }
            set { SetPropertyValue(value, "CLASS_PK"); }
        }

        /// <summary>
        /// Non-nullable Guid, so unlike the _REF properties in TECHASST it cannot report a missing
        /// value as null.
        /// </summary>
        public System.Guid CLASS_Template_FK
        {
            get { return GetPropertyValue<System.Guid>("CLASS_Template_FK"); }
            set { SetPropertyValue(value, "CLASS_Template_FK"); }
        }

        public string CLASS_Key
        {
            get { return GetPropertyValue<string>("CLASS_Key"); }
            set { SetPropertyValue(value, "CLASS_Key"); }
        }

        public string CLASS_Type
        {
            get { return GetPropertyValue<string>("CLASS_Type"); }
            set { SetPropertyValue(value, "CLASS_Type"); }
        }

        /// <summary>
        /// CLASS_NumberFrom and CLASS_NumberTo are set independently and nothing here checks their
        /// order: nothing rejects NumberFrom 10 with NumberTo 5, and either may be null.
        /// </summary>
        public System.Nullable<decimal> CLASS_NumberFrom
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("CLASS_NumberFrom"); }
            set { SetPropertyValue(value, "CLASS_NumberFrom"); }
        }

        public System.Nullable<decimal> CLASS_NumberTo
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("CLASS_NumberTo"); }
            set { SetPropertyValue(value, "CLASS_NumberTo"); }
        }

        public string CLASS_Description
        {
            get { return GetPropertyValue<string>("CLASS_Description"); }
            set { SetPropertyValue(value, "CLASS_Description"); }
        }

        /// <summary>
        /// CLASS_Color and CLASS_ButtonColor are Nullable&lt;int&gt;; GetValueOrDefault() returns 0
        /// for an empty column, which cannot be told apart from a stored 0.
        /// </summary>
        public System.Nullable<int> CLASS_Color
        {
            get { return GetPropertyValue<System.Nullable<int>>("CLASS_Color"); }
            set { SetPropertyValue(value, "CLASS_Color"); }
        }

        /// <summary>
        /// CLASS_TextA and CLASS_TextB are separate keys; writing one leaves the other unchanged.
        /// </summary>
        public string CLASS_TextA
        {
            get { return GetPropertyValue<string>("CLASS_TextA"); }
            set { SetPropertyValue(value, "CLASS_TextA"); }
        }

        public string CLASS_TextB
        {
            get { return GetPropertyValue<string>("CLASS_TextB"); }
            set { SetPropertyValue(value, "CLASS_TextB"); }
        }

        public System.Nullable<int> CLASS_ButtonColor
        {
            get { return GetPropertyValue<System.Nullable<int>>("CLASS_ButtonColor"); }
            set { SetPropertyValue(value, "CLASS_ButtonColor"); }
        }

        public string CLASS_ButtonCaption
        {
            get { return GetPropertyValue<string>("CLASS_ButtonCaption"); }
            set { SetPropertyValue(value, "CLASS_ButtonCaption"); }
        }

        /// <summary>
        /// Nullable&lt;int&gt;: when ordering by this property with the default comparer, records
        /// holding no value sort before any numbered one.
        /// </summary>
        public System.Nullable<int> CLASS_SortOrder
        {
            get { return GetPropertyValue<System.Nullable<int>>("CLASS_SortOrder"); }
            set { SetPropertyValue(value, "CLASS_SortOrder"); }
        }

        public System.Nullable<decimal> CLASS_SysData
        {
            get { return GetPropertyValue<System.Nullable<decimal>>("CLASS_SysData"); }
            set { SetPropertyValue(value, "CLASS_SysData"); }
        }

        /// <summary>
        /// Same nullable DateTime type as TEA_Deleted, so the two can be handled by the same code.
        /// </summary>
        public System.Nullable<System.DateTime> CLASS_Deleted
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("CLASS_Deleted"); }
            set { SetPropertyValue(value, "CLASS_Deleted"); }
        }

        public System.Nullable<System.DateTime> CLASS_TimeStamp
        {
            get { return GetPropertyValue<System.Nullable<System.DateTime>>("CLASS_TimeStamp"); }
            set { SetPropertyValue(value, "CLASS_TimeStamp"); }
        }

        #endregion
    }
}
