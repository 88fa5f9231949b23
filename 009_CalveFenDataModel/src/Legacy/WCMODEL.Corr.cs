/*
 * Declares three record classes, SECINSP_MD, SECMES and SECMP, which keep no fields of their own
 * and hold every value through the DataModelBase accessors. Every property is a pair of
 * pass-through accessors: the getter calls GetPropertyValue<T> with a string key, and the setter
 * calls SetPropertyValue<T> with the value first and the same key second. A read and a write of
 * one property therefore meet only through that key inside the base class. The Guid properties
 * whose names end in _FK or _REF are plain values here, and no code in these classes resolves them
 * to other objects.
 */
using System;
using CalveFen.Data.Model.Abstracts;


namespace CalveFen.Data.Model.Legacy
{
    namespace WCUSER
    {
        /// <summary>
        /// Five properties, keyed MD_PK through MD_MetaData. The class only forwards values to and
        /// from the base, and nothing here checks them. As a trace, setting MD_Index = 3 calls
        /// SetPropertyValue&lt;int&gt;(3, "MD_Index"), and a later read calls
        /// GetPropertyValue&lt;int&gt;("MD_Index") for the same slot.
        /// </summary>
        public class SECINSP_MD : DataModelBase
        {
            /// <summary>
            /// Typed as a non-nullable Guid, unlike the nullable Guid? keys in SECMES, so the type
            /// itself does not allow "no value". Any Guid, Guid.Empty included, passes through the
            /// setter unchecked.
            /// </summary>
            public Guid MD_PK
            {
                // The key string must stay spelled exactly as in the setter below. A mismatch
                // between the two would make reads and writes address different slots, and the
                // compiler cannot catch it.
                get { return GetPropertyValue<Guid>("MD_PK"); }
                set { SetPropertyValue<Guid>(value, "MD_PK"); }
            }

            /// <summary>
            /// Also a non-nullable Guid. It is stored as given, and this class does not check that
            /// any object with this identifier exists.
            /// </summary>
            public Guid MD_Object_FK
            {
                get { return GetPropertyValue<Guid>("MD_Object_FK"); }
                set { SetPropertyValue<Guid>(value, "MD_Object_FK"); }
            }

            /// <summary>
            /// A plain int; no range is enforced here. Negative values or duplicates across
            /// instances are accepted as they are.
            /// </summary>
            public int MD_Index
            {
                get { return GetPropertyValue<int>("MD_Index"); }
                set { SetPropertyValue<int>(value, "MD_Index"); }
            }

            /// <summary>
            /// An int whose meaning is not interpreted anywhere in this class. It is stored and
            /// returned without mapping to any enum.
            /// </summary>
            public int MD_Type
            {
                get { return GetPropertyValue<int>("MD_Type"); }
                set { SetPropertyValue<int>(value, "MD_Type"); }
            }

            /// <summary>
            /// Free text passed through unchanged. Null and empty strings are both accepted by this
            /// setter, since string allows null and nothing here tests for it.
            /// </summary>
            public string MD_MetaData
            {
                get { return GetPropertyValue<string>("MD_MetaData"); }
                set { SetPropertyValue<string>(value, "MD_MetaData"); }
            }


        }
    }

    namespace WCUSER
    {
        /// <summary>
        /// The widest of the three classes: a few Guid? identifiers, then descriptive strings,
        /// three parallel X, Y and Z axis groups, timing and test values, and bookkeeping fields.
        /// Apart from MES_PK, every value type is nullable, so each of those properties can
        /// represent "no value".
        /// </summary>
        public class SECMES : DataModelBase
        {
            /// <summary>
            /// The only non-nullable Guid in SECMES. The other identifier-like properties in this
            /// class are all Guid?.
            /// </summary>
            public Guid MES_PK
            {
                get { return GetPropertyValue<Guid>("MES_PK"); }
                set { SetPropertyValue<Guid>(value, "MES_PK"); }
            }

            /// <summary>
            /// Nullable, so a null can be written and read back as null. Callers reading it need
            /// HasValue or a null check before using .Value, or they risk an
            /// InvalidOperationException.
            /// </summary>
            public Guid? MES_Job_FK
            {
                get { return GetPropertyValue<Guid?>("MES_Job_FK"); }
                set { SetPropertyValue<Guid?>(value, "MES_Job_FK"); }
            }

            public Guid? MES_Inspection_FK
            {
                get { return GetPropertyValue<Guid?>("MES_Inspection_FK"); }
                set { SetPropertyValue<Guid?>(value, "MES_Inspection_FK"); }
            }

            public Guid? MES_Socket_FK
            {
                get { return GetPropertyValue<Guid?>("MES_Socket_FK"); }
                set { SetPropertyValue<Guid?>(value, "MES_Socket_FK"); }
            }

            /// <summary>
            /// Held as a string here, while the int-typed MD_Type in SECINSP_MD is unrelated to it
            /// at the type level. No conversion between the two exists in this code.
            /// </summary>
            public string MES_Type
            {
                get { return GetPropertyValue<string>("MES_Type"); }
                set { SetPropertyValue<string>(value, "MES_Type"); }
            }

            public string MES_Name
            {
                get { return GetPropertyValue<string>("MES_Name"); }
                set { SetPropertyValue<string>(value, "MES_Name"); }
            }

            public string MES_Method
            {
                get { return GetPropertyValue<string>("MES_Method"); }
                set { SetPropertyValue<string>(value, "MES_Method"); }
            }

            /// <summary>
            /// An int? that is never derived from other properties; it holds only what a caller
            /// sets.
            /// </summary>
            public int? MES_Number
            {
                get { return GetPropertyValue<int?>("MES_Number"); }
                set { SetPropertyValue<int?>(value, "MES_Number"); }
            }

            /// <summary>
            /// A DateTime? stored as given. No time-zone conversion or DateTimeKind handling
            /// happens in these accessors, so the Kind of the value a caller writes is up to that
            /// caller.
            /// </summary>
            public DateTime? MES_Date
            {
                get { return GetPropertyValue<DateTime?>("MES_Date"); }
                set { SetPropertyValue<DateTime?>(value, "MES_Date"); }
            }

            public string MES_Description
            {
                get { return GetPropertyValue<string>("MES_Description"); }
                set { SetPropertyValue<string>(value, "MES_Description"); }
            }

            public string MES_Visa
            {
                get { return GetPropertyValue<string>("MES_Visa"); }
                set { SetPropertyValue<string>(value, "MES_Visa"); }
            }

            /// <summary>
            /// This begins the X axis group: a string label, four decimal? bounds, a string unit, a
            /// decimal? dimension and an int? color. The Y and Z groups below repeat the same types
            /// in the same order, so a change to one group's shape leaves the other two as they
            /// were.
            /// </summary>
            public string MES_X_Axis
            {
                get { return GetPropertyValue<string>("MES_X_Axis"); }
                set { SetPropertyValue<string>(value, "MES_X_Axis"); }
            }

            /// <summary>
            /// MES_X_StartRef and MES_X_EndRef are independent slots. Nothing here requires start
            /// to be less than end, and either can be null while the other is set.
            /// </summary>
            public decimal? MES_X_StartRef
            {
                get { return GetPropertyValue<decimal?>("MES_X_StartRef"); }
                set { SetPropertyValue<decimal?>(value, "MES_X_StartRef"); }
            }

            public decimal? MES_X_EndRef
            {
                get { return GetPropertyValue<decimal?>("MES_X_EndRef"); }
                set { SetPropertyValue<decimal?>(value, "MES_X_EndRef"); }
            }

            /// <summary>
            /// The From and To pair is also unordered and unchecked. Setting From = 10 and To = 5
            /// stores both values exactly as given.
            /// </summary>
            public decimal? MES_X_AxisFrom
            {
                get { return GetPropertyValue<decimal?>("MES_X_AxisFrom"); }
                set { SetPropertyValue<decimal?>(value, "MES_X_AxisFrom"); }
            }

            public decimal? MES_X_AxisTo
            {
                get { return GetPropertyValue<decimal?>("MES_X_AxisTo"); }
                set { SetPropertyValue<decimal?>(value, "MES_X_AxisTo"); }
            }

            public string MES_X_AxisUnit
            {
                get { return GetPropertyValue<string>("MES_X_AxisUnit"); }
                set { SetPropertyValue<string>(value, "MES_X_AxisUnit"); }
            }

            /// <summary>
            /// A decimal?, so it keeps exact base-10 values. For example, 0.1 stays 0.1, with no
            /// binary rounding.
            /// </summary>
            public decimal? MES_X_Dim
            {
                get { return GetPropertyValue<decimal?>("MES_X_Dim"); }
                set { SetPropertyValue<decimal?>(value, "MES_X_Dim"); }
            }

            /// <summary>
            /// A color held as an int? with no packing or unpacking in this class. Whatever integer
            /// a caller writes is returned unchanged.
            /// </summary>
            public int? MES_X_Color
            {
                get { return GetPropertyValue<int?>("MES_X_Color"); }
                set { SetPropertyValue<int?>(value, "MES_X_Color"); }
            }

            /// <summary>
            /// The Y group has the same types as the X group, under its own keys with the MES_Y_
            /// prefix.
            /// </summary>
            public string MES_Y_Axis
            {
                get { return GetPropertyValue<string>("MES_Y_Axis"); }
                set { SetPropertyValue<string>(value, "MES_Y_Axis"); }
            }

            public decimal? MES_Y_StartRef
            {
                get { return GetPropertyValue<decimal?>("MES_Y_StartRef"); }
                set { SetPropertyValue<decimal?>(value, "MES_Y_StartRef"); }
            }

            public decimal? MES_Y_EndRef
            {
                get { return GetPropertyValue<decimal?>("MES_Y_EndRef"); }
                set { SetPropertyValue<decimal?>(value, "MES_Y_EndRef"); }
            }

            public decimal? MES_Y_AxisFrom
            {
                get { return GetPropertyValue<decimal?>("MES_Y_AxisFrom"); }
                set { SetPropertyValue<decimal?>(value, "MES_Y_AxisFrom"); }
            }

            public decimal? MES_Y_AxisTo
            {
                get { return GetPropertyValue<decimal?>("MES_Y_AxisTo"); }
                set { SetPropertyValue<decimal?>(value, "MES_Y_AxisTo"); }
            }

            public string MES_Y_AxisUnit
            {
                get { return GetPropertyValue<string>("MES_Y_AxisUnit"); }
                set { SetPropertyValue<string>(value, "MES_Y_AxisUnit"); }
            }

            public decimal? MES_Y_Dim
            {
                get { return GetPropertyValue<decimal?>("MES_Y_Dim"); }
                set { SetPropertyValue<decimal?>(value, "MES_Y_Dim"); }
            }

            public int? MES_Y_Color
            {
                get { return GetPropertyValue<int?>("MES_Y_Color"); }
                set { SetPropertyValue<int?>(value, "MES_Y_Color"); }
            }

            /// <summary>
            /// The Z group again has the same shape, keyed with the MES_Z_ prefix.
            /// </summary>
            public string MES_Z_Axis
            {
                get { return GetPropertyValue<string>("MES_Z_Axis"); }
                set { SetPropertyValue<string>(value, "MES_Z_Axis"); }
            }

            public decimal? MES_Z_StartRef
            {
                get { return GetPropertyValue<decimal?>("MES_Z_StartRef"); }
                set { SetPropertyValue<decimal?>(value, "MES_Z_StartRef"); }
            }

            public decimal? MES_Z_EndRef
            {
                get { return GetPropertyValue<decimal?>("MES_Z_EndRef"); }
                set { SetPropertyValue<decimal?>(value, "MES_Z_EndRef"); }
            }

            public decimal? MES_Z_AxisFrom
            {
                get { return GetPropertyValue<decimal?>("MES_Z_AxisFrom"); }
                set { SetPropertyValue<decimal?>(value, "MES_Z_AxisFrom"); }
            }

            public decimal? MES_Z_AxisTo
            {
                get { return GetPropertyValue<decimal?>("MES_Z_AxisTo"); }
                set { SetPropertyValue<decimal?>(value, "MES_Z_AxisTo"); }
            }

            public string MES_Z_AxisUnit
            {
                get { return GetPropertyValue<string>("MES_Z_AxisUnit"); }
                set { SetPropertyValue<string>(value, "MES_Z_AxisUnit"); }
            }

            public decimal? MES_Z_Dim
            {
                get { return GetPropertyValue<decimal?>("MES_Z_Dim"); }
                set { SetPropertyValue<decimal?>(value, "MES_Z_Dim"); }
            }

            public int? MES_Z_Color
            {
                get { return GetPropertyValue<int?>("MES_Z_Color"); }
                set { SetPropertyValue<int?>(value, "MES_Z_Color"); }
            }

            /// <summary>
            /// The start and end points are plain strings. No parsing into coordinates happens in
            /// this class.
            /// </summary>
            public string MES_StartPoint
            {
                get { return GetPropertyValue<string>("MES_StartPoint"); }
                set { SetPropertyValue<string>(value, "MES_StartPoint"); }
            }

            public string MES_EndPoint
            {
                get { return GetPropertyValue<string>("MES_EndPoint"); }
                set { SetPropertyValue<string>(value, "MES_EndPoint"); }
            }

            /// <summary>
            /// The only long? in the three classes. Narrowing it to int would truncate values above
            /// int.MaxValue, 2147483647.
            /// </summary>
            public long? MES_Control
            {
                get { return GetPropertyValue<long?>("MES_Control"); }
                set { SetPropertyValue<long?>(value, "MES_Control"); }
            }

            public string MES_Reason
            {
                get { return GetPropertyValue<string>("MES_Reason"); }
                set { SetPropertyValue<string>(value, "MES_Reason"); }
            }

            public decimal? MES_WaterLevel
            {
                get { return GetPropertyValue<decimal?>("MES_WaterLevel"); }
                set { SetPropertyValue<decimal?>(value, "MES_WaterLevel"); }
            }

            public string MES_Weather
            {
                get { return GetPropertyValue<string>("MES_Weather"); }
                set { SetPropertyValue<string>(value, "MES_Weather"); }
            }

            /// <summary>
            /// A reference value kept as a Guid?. As with the _FK properties, this class does not
            /// resolve it.
            /// </summary>
            public Guid? MES_Equipment_REF
            {
                get { return GetPropertyValue<Guid?>("MES_Equipment_REF"); }
                set { SetPropertyValue<Guid?>(value, "MES_Equipment_REF"); }
            }

            public int? MES_Procedure
            {
                get { return GetPropertyValue<int?>("MES_Procedure"); }
                set { SetPropertyValue<int?>(value, "MES_Procedure"); }
            }

            /// <summary>
            /// A duration-named property typed DateTime? rather than TimeSpan. Callers receive a
            /// point-in-time value and must treat it as this type.
            /// </summary>
            public DateTime? MES_SlowDownDuration
            {
                get { return GetPropertyValue<DateTime?>("MES_SlowDownDuration"); }
                set { SetPropertyValue<DateTime?>(value, "MES_SlowDownDuration"); }
            }

            public decimal? MES_TestValue
            {
                get { return GetPropertyValue<decimal?>("MES_TestValue"); }
                set { SetPropertyValue<decimal?>(value, "MES_TestValue"); }
            }

            /// <summary>
            /// Typed DateTime? like MES_SlowDownDuration above, with the same consequence for
            /// callers.
            /// </summary>
            public DateTime? MES_TestDuration
            {
                get { return GetPropertyValue<DateTime?>("MES_TestDuration"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TestDuration"); }
            }

            public decimal? MES_AllowedLoss
            {
                get { return GetPropertyValue<decimal?>("MES_AllowedLoss"); }
                set { SetPropertyValue<decimal?>(value, "MES_AllowedLoss"); }
            }

            public decimal? MES_MinAllowed
            {
                get { return GetPropertyValue<decimal?>("MES_MinAllowed"); }
                set { SetPropertyValue<decimal?>(value, "MES_MinAllowed"); }
            }

            /// <summary>
            /// Five DateTime? time points, from MES_TimeStart to MES_TimeEnd. Each is stored
            /// independently, and no ordering between them is enforced, so an end earlier than a
            /// start is accepted.
            /// </summary>
            public DateTime? MES_TimeStart
            {
                get { return GetPropertyValue<DateTime?>("MES_TimeStart"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TimeStart"); }
            }

            public DateTime? MES_TimeSlowDown
            {
                get { return GetPropertyValue<DateTime?>("MES_TimeSlowDown"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TimeSlowDown"); }
            }

            public DateTime? MES_TimeTestStart
            {
                get { return GetPropertyValue<DateTime?>("MES_TimeTestStart"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TimeTestStart"); }
            }

            public DateTime? MES_TimeTestEnd
            {
                get { return GetPropertyValue<DateTime?>("MES_TimeTestEnd"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TimeTestEnd"); }
            }

            public DateTime? MES_TimeEnd
            {
                get { return GetPropertyValue<DateTime?>("MES_TimeEnd"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TimeEnd"); }
            }

            /// <summary>
            /// A decimal? value that is not applied to any other property in this class, such as
            /// rounding the axis values.
            /// </summary>
            public decimal? MES_Precision
            {
                get { return GetPropertyValue<decimal?>("MES_Precision"); }
                set { SetPropertyValue<decimal?>(value, "MES_Precision"); }
            }

            /// <summary>
            /// A bool? has three states: true, false and null. A test like `if (x.MES_GelActive ==
            /// true)` treats null the same as false.
            /// </summary>
            public bool? MES_GelActive
            {
                get { return GetPropertyValue<bool?>("MES_GelActive"); }
                set { SetPropertyValue<bool?>(value, "MES_GelActive"); }
            }

            /// <summary>
            /// This value is held on its own and is not tied to MES_GelActive. A non-null amount
            /// can be stored while the flag is false or null.
            /// </summary>
            public decimal? MES_GelAmount
            {
                get { return GetPropertyValue<decimal?>("MES_GelAmount"); }
                set { SetPropertyValue<decimal?>(value, "MES_GelAmount"); }
            }

            public string MES_Quality
            {
                get { return GetPropertyValue<string>("MES_Quality"); }
                set { SetPropertyValue<string>(value, "MES_Quality"); }
            }

            /// <summary>
            /// Stored only. No other property here is adjusted by this value.
            /// </summary>
            public decimal? MES_CorrectionValue
            {
                get { return GetPropertyValue<decimal?>("MES_CorrectionValue"); }
                set { SetPropertyValue<decimal?>(value, "MES_CorrectionValue"); }
            }

            /// <summary>
            /// MES_TxtValues and MES_BinValues are separate slots. Writing one leaves the other as
            /// it was.
            /// </summary>
            public string MES_TxtValues
            {
                get { return GetPropertyValue<string>("MES_TxtValues"); }
                set { SetPropertyValue<string>(value, "MES_TxtValues"); }
            }

            /// <summary>
            /// The only reference-type array in these classes. The accessor passes on whatever
            /// array GetPropertyValue returns and adds no copy of its own.
            /// </summary>
            public byte[] MES_BinValues
            {
                get { return GetPropertyValue<byte[]>("MES_BinValues"); }
                set { SetPropertyValue<byte[]>(value, "MES_BinValues"); }
            }

            public string MES_Memo
            {
                get { return GetPropertyValue<string>("MES_Memo"); }
                set { SetPropertyValue<string>(value, "MES_Memo"); }
            }

            /// <summary>
            /// A Guid? reference, passed through like MES_Equipment_REF.
            /// </summary>
            public Guid? MES_Point_REF
            {
                get { return GetPropertyValue<Guid?>("MES_Point_REF"); }
                set { SetPropertyValue<Guid?>(value, "MES_Point_REF"); }
            }

            /// <summary>
            /// A nullable sort key. Any code that orders these objects by it has to decide where
            /// nulls go.
            /// </summary>
            public int? MES_SortOrder
            {
                get { return GetPropertyValue<int?>("MES_SortOrder"); }
                set { SetPropertyValue<int?>(value, "MES_SortOrder"); }
            }

            /// <summary>
            /// A decimal? value not read by any other member of this class.
            /// </summary>
            public decimal? MES_SysData
            {
                get { return GetPropertyValue<decimal?>("MES_SysData"); }
                set { SetPropertyValue<decimal?>(value, "MES_SysData"); }
            }

            /// <summary>
            /// MES_Deleted is a DateTime? value only. Setting it does not remove the object, and no
            /// property in this class looks at it.
            /// </summary>
            public DateTime? MES_Deleted
            {
                get { return GetPropertyValue<DateTime?>("MES_Deleted"); }
                set { SetPropertyValue<DateTime?>(value, "MES_Deleted"); }
            }

            /// <summary>
            /// Written only when a caller sets it. The accessors do not fill it in on other writes.
            /// </summary>
            public DateTime? MES_TimeStamp
            {
                get { return GetPropertyValue<DateTime?>("MES_TimeStamp"); }
                set { SetPropertyValue<DateTime?>(value, "MES_TimeStamp"); }
            }
        }
    }

    namespace WCUSER
    {
        /// <summary>
        /// Sixteen properties: two Guids, one string key, and nullable numbers and dates. Raw and
        /// smoothed values are kept per axis.
        /// </summary>
        public class SECMP : DataModelBase
        {
            /// <summary>
            /// Non-nullable Guid, like MD_PK and MES_PK.
            /// </summary>
            public Guid MP_PK
            {
                get { return GetPropertyValue<Guid>("MP_PK"); }
                set { SetPropertyValue<Guid>(value, "MP_PK"); }
            }

            /// <summary>
            /// Non-nullable, unlike the Guid? identifiers in SECMES. The type always carries some
            /// Guid value, and it is never checked against any SECMES instance.
            /// </summary>
            public Guid MP_Measurement_FK
            {
                get { return GetPropertyValue<Guid>("MP_Measurement_FK"); }
                set { SetPropertyValue<Guid>(value, "MP_Measurement_FK"); }
            }

            /// <summary>
            /// A string with no uniqueness or format check in this class. Duplicate keys across
            /// instances are accepted.
            /// </summary>
            public string MP_Key
            {
                get { return GetPropertyValue<string>("MP_Key"); }
                set { SetPropertyValue<string>(value, "MP_Key"); }
            }

            /// <summary>
            /// An int? state whose values are not interpreted anywhere here.
            /// </summary>
            public int? MP_State
            {
                get { return GetPropertyValue<int?>("MP_State"); }
                set { SetPropertyValue<int?>(value, "MP_State"); }
            }

            /// <summary>
            /// The raw and smoothed values of each axis are two separate slots. Setting MP_X_Value
            /// does not recompute MP_X_ValueSmoothed, so a caller that changes one must update the
            /// other itself.
            /// </summary>
            public decimal? MP_X_Value
            {
                get { return GetPropertyValue<decimal?>("MP_X_Value"); }
                set { SetPropertyValue<decimal?>(value, "MP_X_Value"); }
            }

            /// <summary>
            /// Holds only what is written to it; no smoothing is computed in this class.
            /// </summary>
            public decimal? MP_X_ValueSmoothed
            {
                get { return GetPropertyValue<decimal?>("MP_X_ValueSmoothed"); }
                set { SetPropertyValue<decimal?>(value, "MP_X_ValueSmoothed"); }
            }

            public decimal? MP_Y_Value
            {
                get { return GetPropertyValue<decimal?>("MP_Y_Value"); }
                set { SetPropertyValue<decimal?>(value, "MP_Y_Value"); }
            }

            public decimal? MP_Y_ValueSmoothed
            {
                get { return GetPropertyValue<decimal?>("MP_Y_ValueSmoothed"); }
                set { SetPropertyValue<decimal?>(value, "MP_Y_ValueSmoothed"); }
            }

            public decimal? MP_Z_Value
            {
                get { return GetPropertyValue<decimal?>("MP_Z_Value"); }
                set { SetPropertyValue<decimal?>(value, "MP_Z_Value"); }
            }

            public decimal? MP_Z_ValueSmoothed
            {
                get { return GetPropertyValue<decimal?>("MP_Z_ValueSmoothed"); }
                set { SetPropertyValue<decimal?>(value, "MP_Z_ValueSmoothed"); }
            }

            /// <summary>
            /// A decimal? value that is not combined with the axis values by any code in this
            /// class.
            /// </summary>
            public decimal? MP_AddedValue
            {
                get { return GetPropertyValue<decimal?>("MP_AddedValue"); }
                set { SetPropertyValue<decimal?>(value, "MP_AddedValue"); }
            }

            /// <summary>
            /// Typed decimal? rather than an integer type, so fractional values such as 2.5 are
            /// stored as written.
            /// </summary>
            public decimal? MP_GelCounter
            {
                get { return GetPropertyValue<decimal?>("MP_GelCounter"); }
                set { SetPropertyValue<decimal?>(value, "MP_GelCounter"); }
            }

            /// <summary>
            /// Nullable like MES_SortOrder, so callers that sort by it must handle null.
            /// </summary>
            public int? MP_SortOrder
            {
                get { return GetPropertyValue<int?>("MP_SortOrder"); }
                set { SetPropertyValue<int?>(value, "MP_SortOrder"); }
            }

            public decimal? MP_SysData
            {
                get { return GetPropertyValue<decimal?>("MP_SysData"); }
                set { SetPropertyValue<decimal?>(value, "MP_SysData"); }
            }

            /// <summary>
            /// Same pattern as MES_Deleted: a DateTime? value with no effect inside this class.
            /// </summary>
            public DateTime? MP_Deleted
            {
                get { return GetPropertyValue<DateTime?>("MP_Deleted"); }
                set { SetPropertyValue<DateTime?>(value, "MP_Deleted"); }
            }

            /// <summary>
            /// Set only by callers, like MES_TimeStamp.
            /// </summary>
            public DateTime? MP_TimeStamp
            {
                get { return GetPropertyValue<DateTime?>("MP_TimeStamp"); }
                set { SetPropertyValue<DateTime?>(value, "MP_TimeStamp"); }
            }
        }
    }


}
