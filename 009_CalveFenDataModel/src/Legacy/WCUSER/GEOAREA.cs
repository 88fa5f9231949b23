/*
 * Holds one legacy area record as a flat set of typed properties. Each property is read and
 * written through DataModelBase's GetPropertyValue and SetPropertyValue, so this class stores no
 * values of its own. GEA_PK is the only value-type property that cannot be null, and every other
 * one is nullable. The record carries address strings, a shape string, several numeric status
 * values, two reviewer-and-date pairs and three comment strings. Nothing in this class validates
 * these values or keeps them consistent with each other.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class GEOAREA : DataModelBase
	{
		public Guid GEA_PK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}


		public Guid? GEA_Job_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public string GEA_ParcelID
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// GEA_Number and GEA_ZipCode are strings, so their text is kept exactly as set and is
		/// never parsed as a number.
		/// </summary>
		public string GEA_Number
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEA_StreetName
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEA_Address
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEA_City
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEA_ZipCode
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// These four status and easement values are long?, while the approval and inspection
		/// values below are int?. All of them are nullable.
		/// </summary>
		public long? GEA_MainLineStatus
		{
			get => GetPropertyValue<long?>();
			set => SetPropertyValue(value);
		}


		public long? GEA_LateralStatus
		{
			get => GetPropertyValue<long?>();
			set => SetPropertyValue(value);
		}


		public long? GEA_StormDrains
		{
			get => GetPropertyValue<long?>();
			set => SetPropertyValue(value);
		}


		public long? GEA_RearEasement
		{
			get => GetPropertyValue<long?>();
			set => SetPropertyValue(value);
		}


		public long? GEA_CornerEasement
		{
			get => GetPropertyValue<long?>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// The shape is a plain string; nothing here parses or validates it.
		/// </summary>
		public string GEA_Shape_WKT
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public int? GEA_ApprovedStatus
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// GEA_ReviewedBy with GEA_ReviewedDate, and the GEA_DCS_ pair below, are separate string
		/// and DateTime? pairs. Nothing in this class keeps either pair in step.
		/// </summary>
		public string GEA_ReviewedBy
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public DateTime? GEA_ReviewedDate
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public string GEA_DispatchComments
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEA_DCSComments
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GEA_VendorComments
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public int? GEA_InspectionRequired
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public int? GEA_DCS_ApprovalStatus
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public string GEA_DCS_ReviewedBy
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public DateTime? GEA_DCS_ReviewedDate
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public int? GEA_SortOrder
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public decimal? GEA_SysData
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		public DateTime? GEA_Deleted
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public DateTime? GEA_TimeStamp
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}
	}
}
