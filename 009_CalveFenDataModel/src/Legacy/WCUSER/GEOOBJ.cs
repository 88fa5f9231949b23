/*
 * Holds one legacy geometry object record as typed properties. Each property is read and written
 * through DataModelBase's GetPropertyValue and SetPropertyValue, so all state lives in the base
 * class. GO_PK is the only value-type property that cannot be null. Descriptive attributes are
 * strings, the X, Y and Z values are decimal?, and GO_XY_Acc and GO_Z_Acc are strings. Nothing in
 * the class checks that fields agree with one another.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class GEOOBJ : DataModelBase
	{
		public Guid GO_PK
		{
			get => GetPropertyValue<Guid>();
			set => SetPropertyValue(value);
		}

		/// <summary>
		/// These are three nullable Guid references, and each may be null independently of the
		/// others.
		/// </summary>
		public Guid? GO_TechAsst_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}

		public Guid? GO_TableDir_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}

		public Guid? GO_Record_REF
		{
			get => GetPropertyValue<Guid?>();
			set => SetPropertyValue(value);
		}


		public string GO_Key
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_Type
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_ObjectType
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_GeometryType
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_AreaType
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_ProtectionArea
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_FloodArea
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// This is a single DateTime? with no separate time property, unlike DOCU's creation date
		/// and time.
		/// </summary>
		public DateTime? GO_Date
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public string GO_Owner
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_RegisterNumber
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_GridSystem
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_GPSAccuracy
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// X, Y and Z are separate decimal? values, so a point may be only partly set. Check each
		/// one for a value before use.
		/// </summary>
		public decimal? GO_X_Reference
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		public decimal? GO_Y_Reference
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		public decimal? GO_Z_Reference
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// Unlike the decimal coordinates, these values are strings, so any numeric use needs
		/// parsing by the caller.
		/// </summary>
		public string GO_XY_Acc
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_Z_Acc
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_GEOSoftware
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// The shape is a plain string and is not parsed or validated in this class.
		/// </summary>
		public string GO_Shape_WKT
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public string GO_Memo
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		/// <summary>
		/// GO_Control is long?, unlike the int? sort order and the decimal? system value below.
		/// </summary>
		public long? GO_Control
		{
			get => GetPropertyValue<long?>();
			set => SetPropertyValue(value);
		}


		public string GO_Foreign_REF
		{
			get => GetPropertyValue<string>();
			set => SetPropertyValue(value);
		}


		public int? GO_SortOrder
		{
			get => GetPropertyValue<int?>();
			set => SetPropertyValue(value);
		}


		public decimal? GO_SysData
		{
			get => GetPropertyValue<decimal?>();
			set => SetPropertyValue(value);
		}


		public DateTime? GO_Deleted
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}


		public DateTime? GO_TimeStamp
		{
			get => GetPropertyValue<DateTime?>();
			set => SetPropertyValue(value);
		}
	}
}
