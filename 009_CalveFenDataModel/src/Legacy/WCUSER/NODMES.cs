/*
 * Maps one NODMES record to typed properties, each of which reads and writes the DataModelBase
 * store through a string key that repeats the property's name. Apart from MES_PK, every value type
 * here is nullable, and the strings and byte array are reference types, so any field but the key
 * can be left null. The fields fall into links to other records, descriptive text, three parallel
 * axis groups, a run of test times and values, and bookkeeping at the end.
 */
using System;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
	public class NODMES : DataModelBase
	{
		/// <summary>
		/// Guid rather than Guid?, so unlike every other property in this class it cannot hold
		/// null.
		/// </summary>
		public Guid MES_PK
		{
			// Getter and setter pass the same key literal; the compiler does not check a string
			// against the property name, so a rename must update both literals by hand.
			get { return GetPropertyValue<Guid>("MES_PK"); }
			set { SetPropertyValue(value,"MES_PK"); }
		}
		/// <summary>
		/// The Job, Inspection and Building links are all Guid?, so a record may carry any of them,
		/// all of them or none; nothing in this class requires at least one.
		/// </summary>
		public Guid? MES_Job_FK
		{
			get { return GetPropertyValue<Guid?>("MES_Job_FK"); }
			set { SetPropertyValue(value,"MES_Job_FK"); }
		}
		public Guid? MES_Inspection_FK
		{
			get { return GetPropertyValue<Guid?>("MES_Inspection_FK"); }
			set { SetPropertyValue(value,"MES_Inspection_FK"); }
		}
		public Guid? MES_Building_FK
		{
			get { return GetPropertyValue<Guid?>("MES_Building_FK"); }
			set { SetPropertyValue(value,"MES_Building_FK"); }
		}
		/// <summary>
		/// Free-text descriptors; as strings they can be null, and these accessors enforce no
		/// length or format.
		/// </summary>
		public String MES_Type
		{
			get { return GetPropertyValue<String>("MES_Type"); }
			set { SetPropertyValue(value,"MES_Type"); }
		}
		public String MES_Name
		{
			get { return GetPropertyValue<String>("MES_Name"); }
			set { SetPropertyValue(value,"MES_Name"); }
		}
		public String MES_Method
		{
			get { return GetPropertyValue<String>("MES_Method"); }
			set { SetPropertyValue(value,"MES_Method"); }
		}
		/// <summary>
		/// Int32?, so a missing number is null and stays distinct from 0.
		/// </summary>
		public Int32? MES_Number
		{
			get { return GetPropertyValue<Int32?>("MES_Number"); }
			set { SetPropertyValue(value,"MES_Number"); }
		}
		/// <summary>
		/// Nullable, so an unset date is null and is not confused with DateTime.MinValue.
		/// </summary>
		public DateTime? MES_Date
		{
			get { return GetPropertyValue<DateTime?>("MES_Date"); }
			set { SetPropertyValue(value,"MES_Date"); }
		}
		public String MES_Description
		{
			get { return GetPropertyValue<String>("MES_Description"); }
			set { SetPropertyValue(value,"MES_Description"); }
		}
		public String MES_Visa
		{
			get { return GetPropertyValue<String>("MES_Visa"); }
			set { SetPropertyValue(value,"MES_Visa"); }
		}
		/// <summary>
		/// The X, Y and Z groups each have the same eight properties with matching types and order,
		/// so code that treats the axes alike can rely on one shape for all three.
		/// </summary>
		public String MES_X_Axis
		{
			get { return GetPropertyValue<String>("MES_X_Axis"); }
			set { SetPropertyValue(value,"MES_X_Axis"); }
		}
		/// <summary>
		/// StartRef/EndRef and AxisFrom/AxisTo are two separate decimal pairs; the accessors do not
		/// compare them, so a start larger than its end is stored as given.
		/// </summary>
		public Decimal? MES_X_StartRef
		{
			get { return GetPropertyValue<Decimal?>("MES_X_StartRef"); }
			set { SetPropertyValue(value,"MES_X_StartRef"); }
		}
		public Decimal? MES_X_EndRef
		{
			get { return GetPropertyValue<Decimal?>("MES_X_EndRef"); }
			set { SetPropertyValue(value,"MES_X_EndRef"); }
		}
		public Decimal? MES_X_AxisFrom
		{
			get { return GetPropertyValue<Decimal?>("MES_X_AxisFrom"); }
			set { SetPropertyValue(value,"MES_X_AxisFrom"); }
		}
		public Decimal? MES_X_AxisTo
		{
			get { return GetPropertyValue<Decimal?>("MES_X_AxisTo"); }
			set { SetPropertyValue(value,"MES_X_AxisTo"); }
		}
		public String MES_X_AxisUnit
		{
			get { return GetPropertyValue<String>("MES_X_AxisUnit"); }
			set { SetPropertyValue(value,"MES_X_AxisUnit"); }
		}
		public Decimal? MES_X_Dim
		{
			get { return GetPropertyValue<Decimal?>("MES_X_Dim"); }
			set { SetPropertyValue(value,"MES_X_Dim"); }
		}
		/// <summary>
		/// Stored as a plain Int32?; the accessor gives the number no meaning of its own.
		/// </summary>
		public Int32? MES_X_Color
		{
			get { return GetPropertyValue<Int32?>("MES_X_Color"); }
			set { SetPropertyValue(value,"MES_X_Color"); }
		}
		/// <summary>
		/// Same eight-property shape as the X group above.
		/// </summary>
		public String MES_Y_Axis
		{
			get { return GetPropertyValue<String>("MES_Y_Axis"); }
			set { SetPropertyValue(value,"MES_Y_Axis"); }
		}
		public Decimal? MES_Y_StartRef
		{
			get { return GetPropertyValue<Decimal?>("MES_Y_StartRef"); }
			set { SetPropertyValue(value,"MES_Y_StartRef"); }
		}
		public Decimal? MES_Y_EndRef
		{
			get { return GetPropertyValue<Decimal?>("MES_Y_EndRef"); }
			set { SetPropertyValue(value,"MES_Y_EndRef"); }
		}
		public Decimal? MES_Y_AxisFrom
		{
			get { return GetPropertyValue<Decimal?>("MES_Y_AxisFrom"); }
			set { SetPropertyValue(value,"MES_Y_AxisFrom"); }
		}
		public Decimal? MES_Y_AxisTo
		{
			get { return GetPropertyValue<Decimal?>("MES_Y_AxisTo"); }
			set { SetPropertyValue(value,"MES_Y_AxisTo"); }
		}
		public String MES_Y_AxisUnit
		{
			get { return GetPropertyValue<String>("MES_Y_AxisUnit"); }
			set { SetPropertyValue(value,"MES_Y_AxisUnit"); }
		}
		public Decimal? MES_Y_Dim
		{
			get { return GetPropertyValue<Decimal?>("MES_Y_Dim"); }
			set { SetPropertyValue(value,"MES_Y_Dim"); }
		}
		public Int32? MES_Y_Color
		{
			get { return GetPropertyValue<Int32?>("MES_Y_Color"); }
			set { SetPropertyValue(value,"MES_Y_Color"); }
		}
		/// <summary>
		/// Same shape again for the Z axis.
		/// </summary>
		public String MES_Z_Axis
		{
			get { return GetPropertyValue<String>("MES_Z_Axis"); }
			set { SetPropertyValue(value,"MES_Z_Axis"); }
		}
		public Decimal? MES_Z_StartRef
		{
			get { return GetPropertyValue<Decimal?>("MES_Z_StartRef"); }
			set { SetPropertyValue(value,"MES_Z_StartRef"); }
		}
		public Decimal? MES_Z_EndRef
		{
			get { return GetPropertyValue<Decimal?>("MES_Z_EndRef"); }
			set { SetPropertyValue(value,"MES_Z_EndRef"); }
		}
		public Decimal? MES_Z_AxisFrom
		{
			get { return GetPropertyValue<Decimal?>("MES_Z_AxisFrom"); }
			set { SetPropertyValue(value,"MES_Z_AxisFrom"); }
		}
		public Decimal? MES_Z_AxisTo
		{
			get { return GetPropertyValue<Decimal?>("MES_Z_AxisTo"); }
			set { SetPropertyValue(value,"MES_Z_AxisTo"); }
		}
		public String MES_Z_AxisUnit
		{
			get { return GetPropertyValue<String>("MES_Z_AxisUnit"); }
			set { SetPropertyValue(value,"MES_Z_AxisUnit"); }
		}
		public Decimal? MES_Z_Dim
		{
			get { return GetPropertyValue<Decimal?>("MES_Z_Dim"); }
			set { SetPropertyValue(value,"MES_Z_Dim"); }
		}
		public Int32? MES_Z_Color
		{
			get { return GetPropertyValue<Int32?>("MES_Z_Color"); }
			set { SetPropertyValue(value,"MES_Z_Color"); }
		}
		/// <summary>
		/// Start and end points are kept as strings, not numbers; turning them into coordinates is
		/// left to whatever reads them.
		/// </summary>
		public String MES_StartPoint
		{
			get { return GetPropertyValue<String>("MES_StartPoint"); }
			set { SetPropertyValue(value,"MES_StartPoint"); }
		}
		public String MES_EndPoint
		{
			get { return GetPropertyValue<String>("MES_EndPoint"); }
			set { SetPropertyValue(value,"MES_EndPoint"); }
		}
		/// <summary>
		/// Int64?, wider than the Int32? used for MES_Number and MES_SortOrder, so values beyond
		/// the Int32 range fit here.
		/// </summary>
		public Int64? MES_Control
		{
			get { return GetPropertyValue<Int64?>("MES_Control"); }
			set { SetPropertyValue(value,"MES_Control"); }
		}
		public String MES_Reason
		{
			get { return GetPropertyValue<String>("MES_Reason"); }
			set { SetPropertyValue(value,"MES_Reason"); }
		}
		public Decimal? MES_WaterLevel
		{
			get { return GetPropertyValue<Decimal?>("MES_WaterLevel"); }
			set { SetPropertyValue(value,"MES_WaterLevel"); }
		}
		public String MES_Weather
		{
			get { return GetPropertyValue<String>("MES_Weather"); }
			set { SetPropertyValue(value,"MES_Weather"); }
		}
		/// <summary>
		/// The _REF properties are Guid? like the _FK links above; this class handles both suffixes
		/// in the same way.
		/// </summary>
		public Guid? MES_Equipment_REF
		{
			get { return GetPropertyValue<Guid?>("MES_Equipment_REF"); }
			set { SetPropertyValue(value,"MES_Equipment_REF"); }
		}
		public Int32? MES_Procedure
		{
			get { return GetPropertyValue<Int32?>("MES_Procedure"); }
			set { SetPropertyValue(value,"MES_Procedure"); }
		}
		/// <summary>
		/// Held as DateTime?, not TimeSpan, so code reading this gets a DateTime value and not a
		/// length of time; MES_TestDuration is typed the same way.
		/// </summary>
		public DateTime? MES_SlowDownDuration
		{
			get { return GetPropertyValue<DateTime?>("MES_SlowDownDuration"); }
			set { SetPropertyValue(value,"MES_SlowDownDuration"); }
		}
		public Decimal? MES_TestValue
		{
			get { return GetPropertyValue<Decimal?>("MES_TestValue"); }
			set { SetPropertyValue(value,"MES_TestValue"); }
		}
		public DateTime? MES_TestDuration
		{
			get { return GetPropertyValue<DateTime?>("MES_TestDuration"); }
			set { SetPropertyValue(value,"MES_TestDuration"); }
		}
		/// <summary>
		/// MES_AllowedLoss and MES_MinAllowed are set independently; no accessor here compares them
		/// with MES_TestValue.
		/// </summary>
		public Decimal? MES_AllowedLoss
		{
			get { return GetPropertyValue<Decimal?>("MES_AllowedLoss"); }
			set { SetPropertyValue(value,"MES_AllowedLoss"); }
		}
		public Decimal? MES_MinAllowed
		{
			get { return GetPropertyValue<Decimal?>("MES_MinAllowed"); }
			set { SetPropertyValue(value,"MES_MinAllowed"); }
		}
		/// <summary>
		/// Five separate DateTime? fields; no check in these accessors relates one time to another,
		/// so their order is whatever the caller sets.
		/// </summary>
		public DateTime? MES_TimeStart
		{
			get { return GetPropertyValue<DateTime?>("MES_TimeStart"); }
			set { SetPropertyValue(value,"MES_TimeStart"); }
		}
		public DateTime? MES_TimeSlowDown
		{
			get { return GetPropertyValue<DateTime?>("MES_TimeSlowDown"); }
			set { SetPropertyValue(value,"MES_TimeSlowDown"); }
		}
		public DateTime? MES_TimeTestStart
		{
			get { return GetPropertyValue<DateTime?>("MES_TimeTestStart"); }
			set { SetPropertyValue(value,"MES_TimeTestStart"); }
		}
		public DateTime? MES_TimeTestEnd
		{
			get { return GetPropertyValue<DateTime?>("MES_TimeTestEnd"); }
			set { SetPropertyValue(value,"MES_TimeTestEnd"); }
		}
		public DateTime? MES_TimeEnd
		{
			get { return GetPropertyValue<DateTime?>("MES_TimeEnd"); }
			set { SetPropertyValue(value,"MES_TimeEnd"); }
		}
		public Decimal? MES_Precision
		{
			get { return GetPropertyValue<Decimal?>("MES_Precision"); }
			set { SetPropertyValue(value,"MES_Precision"); }
		}
		/// <summary>
		/// Boolean? gives three states: true, false and null; MES_GelAmount is stored independently
		/// of it.
		/// </summary>
		public Boolean? MES_GelActive
		{
			get { return GetPropertyValue<Boolean?>("MES_GelActive"); }
			set { SetPropertyValue(value,"MES_GelActive"); }
		}
		public Decimal? MES_GelAmount
		{
			get { return GetPropertyValue<Decimal?>("MES_GelAmount"); }
			set { SetPropertyValue(value,"MES_GelAmount"); }
		}
		public Guid? MES_Point_REF
		{
			get { return GetPropertyValue<Guid?>("MES_Point_REF"); }
			set { SetPropertyValue(value,"MES_Point_REF"); }
		}
		public String MES_Quality
		{
			get { return GetPropertyValue<String>("MES_Quality"); }
			set { SetPropertyValue(value,"MES_Quality"); }
		}
		/// <summary>
		/// Values can be held as text here and as raw bytes in MES_BinValues; the two use separate
		/// keys and either can be set without the other.
		/// </summary>
		public String MES_TxtValues
		{
			get { return GetPropertyValue<String>("MES_TxtValues"); }
			set { SetPropertyValue(value,"MES_TxtValues"); }
		}
		/// <summary>
		/// Byte[] is a reference type, so it needs no nullable wrapper to hold null.
		/// </summary>
		public Byte[] MES_BinValues
		{
			get { return GetPropertyValue<Byte[]>("MES_BinValues"); }
			set { SetPropertyValue(value,"MES_BinValues"); }
		}
		public Decimal? MES_CorrectionValue
		{
			get { return GetPropertyValue<Decimal?>("MES_CorrectionValue"); }
			set { SetPropertyValue(value,"MES_CorrectionValue"); }
		}
		public String MES_Memo
		{
			get { return GetPropertyValue<String>("MES_Memo"); }
			set { SetPropertyValue(value,"MES_Memo"); }
		}
		/// <summary>
		/// Int32?, so a record without an order holds null rather than 0.
		/// </summary>
		public Int32? MES_SortOrder
		{
			get { return GetPropertyValue<Int32?>("MES_SortOrder"); }
			set { SetPropertyValue(value,"MES_SortOrder"); }
		}
		public Decimal? MES_SysData
		{
			get { return GetPropertyValue<Decimal?>("MES_SysData"); }
			set { SetPropertyValue(value,"MES_SysData"); }
		}
		/// <summary>
		/// Deletion is kept as a DateTime? rather than a Boolean, so a set value also carries a
		/// date.
		/// </summary>
		public DateTime? MES_Deleted
		{
			get { return GetPropertyValue<DateTime?>("MES_Deleted"); }
			set { SetPropertyValue(value,"MES_Deleted"); }
		}
		public DateTime? MES_TimeStamp
		{
			get { return GetPropertyValue<DateTime?>("MES_TimeStamp"); }
			set { SetPropertyValue(value,"MES_TimeStamp"); }
		}
	}
}
