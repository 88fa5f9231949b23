/*
 * Wraps eleven values of one record in typed properties backed by DataModelBase. Each getter calls
 * GetPropertyValue<T> and each setter calls SetPropertyValue<T> with the property name as key, so
 * no state or logic lives in this class.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCMETA
{
    public class PACKER : DataModelBase
    {
        public System.Guid PAC_PK
        {
            get { return GetPropertyValue<System.Guid>("PAC_PK"); }
            set { SetPropertyValue<System.Guid>(value, "PAC_PK"); }
        }
        /// <summary>
        /// PAC_Manufacturer_FK is a non-nullable Guid, so it cannot be set to null, unlike
        /// MG_Rehab_FK in METHODGROUP.
        /// </summary>
        public System.Guid PAC_Manufacturer_FK
        {
            get { return GetPropertyValue<System.Guid>("PAC_Manufacturer_FK"); }
            set { SetPropertyValue<System.Guid>(value, "PAC_Manufacturer_FK"); }
        }
        public string PAC_Key
        {
            get { return GetPropertyValue<string>("PAC_Key"); }
            set { SetPropertyValue<string>(value, "PAC_Key"); }
        }
        public string PAC_Description
        {
            get { return GetPropertyValue<string>("PAC_Description"); }
            set { SetPropertyValue<string>(value, "PAC_Description"); }
        }
        /// <summary>
        /// PAC_Length and both diameters are decimal? with no unit stated. The setters check
        /// neither that PAC_InnerDiameter is below PAC_OuterDiameter nor that any value is
        /// positive.
        /// </summary>
        public decimal? PAC_Length
        {
            get { return GetPropertyValue<decimal?>("PAC_Length"); }
            set { SetPropertyValue<decimal?>(value, "PAC_Length"); }
        }
        public decimal? PAC_OuterDiameter
        {
            get { return GetPropertyValue<decimal?>("PAC_OuterDiameter"); }
            set { SetPropertyValue<decimal?>(value, "PAC_OuterDiameter"); }
        }
        public decimal? PAC_InnerDiameter
        {
            get { return GetPropertyValue<decimal?>("PAC_InnerDiameter"); }
            set { SetPropertyValue<decimal?>(value, "PAC_InnerDiameter"); }
        }
        public int? PAC_SortOrder
        {
            get { return GetPropertyValue<int?>("PAC_SortOrder"); }
            set { SetPropertyValue<int?>(value, "PAC_SortOrder"); }
        }
        public decimal? PAC_SysData
        {
            get { return GetPropertyValue<decimal?>("PAC_SysData"); }
            set { SetPropertyValue<decimal?>(value, "PAC_SysData"); }
        }
        /// <summary>
        /// PAC_Deleted and PAC_TimeStamp follow the same DateTime? pattern as the matching members
        /// of METAOBJ and OPERATOR.
        /// </summary>
        public System.DateTime? PAC_Deleted
        {
            get { return GetPropertyValue<System.DateTime?>("PAC_Deleted"); }
            set { SetPropertyValue<System.DateTime?>(value, "PAC_Deleted"); }
        }
        public System.DateTime? PAC_TimeStamp
        {
            get { return GetPropertyValue<System.DateTime?>("PAC_TimeStamp"); }
            set { SetPropertyValue<System.DateTime?>(value, "PAC_TimeStamp"); }
        }
    }
}
