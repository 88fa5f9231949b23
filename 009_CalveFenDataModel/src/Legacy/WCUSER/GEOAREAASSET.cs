/*
 * Holds one legacy record with two nullable Guid references, an asset type string and a reason
 * string, plus sort, system-data, deleted and timestamp fields, all stored through DataModelBase's
 * accessors. Only GEAA_PK is non-nullable, so a record can exist with either reference unset.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class GEOAREAASSET : DataModelBase
	{
		public Guid GEAA_PK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid? GEAA_GeoArea_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public Guid? GEAA_Asset_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public string GEAA_AssetType
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEAA_ReasonNotCleared
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public int? GEAA_SortOrder
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public decimal? GEAA_SysData
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		public DateTime? GEAA_Deleted
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public DateTime? GEAA_TimeStamp
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}
	}
}
