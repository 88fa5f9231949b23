/*
 * Maps one NODMP record to typed properties, each stored in DataModelBase under a string key equal
 * to its name. MP_PK and MP_Measurement_FK are plain Guid and cannot be null; every other value
 * type is nullable. Per-axis values come in raw and smoothed pairs for X, Y and Z, followed by
 * ordering and bookkeeping fields with the same types as the end of NODMES.
 */
using System;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class NODMP : DataModelBase
	{
		public Guid MP_PK
		{
			get { return GetPropertyValue<Guid>("MP_PK"); }
			set { SetPropertyValue(value,"MP_PK"); }
		}
		/// <summary>
		/// Non-nullable, so a row cannot hold null for this link.
		/// </summary>
		public Guid MP_Measurement_FK
		{
			get { return GetPropertyValue<Guid>("MP_Measurement_FK"); }
			set { SetPropertyValue(value,"MP_Measurement_FK"); }
		}
		public String MP_Key
		{
			get { return GetPropertyValue<String>("MP_Key"); }
			set { SetPropertyValue(value,"MP_Key"); }
		}
		public Int32? MP_State
		{
			get { return GetPropertyValue<Int32?>("MP_State"); }
			set { SetPropertyValue(value,"MP_State"); }
		}
		/// <summary>
		/// Raw and smoothed values are separate properties; nothing here derives one from the
		/// other, so whatever fills the row must set each one itself.
		/// </summary>
		public Decimal? MP_X_Value
		{
			get { return GetPropertyValue<Decimal?>("MP_X_Value"); }
			set { SetPropertyValue(value,"MP_X_Value"); }
		}
		public Decimal? MP_X_ValueSmoothed
		{
			get { return GetPropertyValue<Decimal?>("MP_X_ValueSmoothed"); }
			set { SetPropertyValue(value,"MP_X_ValueSmoothed"); }
		}
		public Decimal? MP_Y_Value
		{
			get { return GetPropertyValue<Decimal?>("MP_Y_Value"); }
			set { SetPropertyValue(value,"MP_Y_Value"); }
		}
		public Decimal? MP_Y_ValueSmoothed
		{
			get { return GetPropertyValue<Decimal?>("MP_Y_ValueSmoothed"); }
			set { SetPropertyValue(value,"MP_Y_ValueSmoothed"); }
		}
		public Decimal? MP_Z_Value
		{
			get { return GetPropertyValue<Decimal?>("MP_Z_Value"); }
			set { SetPropertyValue(value,"MP_Z_Value"); }
		}
		public Decimal? MP_Z_ValueSmoothed
		{
			get { return GetPropertyValue<Decimal?>("MP_Z_ValueSmoothed"); }
			set { SetPropertyValue(value,"MP_Z_ValueSmoothed"); }
		}
		public Decimal? MP_AddedValue
		{
			get { return GetPropertyValue<Decimal?>("MP_AddedValue"); }
			set { SetPropertyValue(value,"MP_AddedValue"); }
		}
		/// <summary>
		/// Decimal?, so fractional values are accepted here.
		/// </summary>
		public Decimal? MP_GelCounter
		{
			get { return GetPropertyValue<Decimal?>("MP_GelCounter"); }
			set { SetPropertyValue(value,"MP_GelCounter"); }
		}
		public Int32? MP_SortOrder
		{
			get { return GetPropertyValue<Int32?>("MP_SortOrder"); }
			set { SetPropertyValue(value,"MP_SortOrder"); }
		}
		public Decimal? MP_SysData
		{
			get { return GetPropertyValue<Decimal?>("MP_SysData"); }
			set { SetPropertyValue(value,"MP_SysData"); }
		}
		public DateTime? MP_Deleted
		{
			get { return GetPropertyValue<DateTime?>("MP_Deleted"); }
			set { SetPropertyValue(value,"MP_Deleted"); }
		}
		public DateTime? MP_TimeStamp
		{
			get { return GetPropertyValue<DateTime?>("MP_TimeStamp"); }
			set { SetPropertyValue(value,"MP_TimeStamp"); }
		}
	}
}
