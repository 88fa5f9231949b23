/*
 * Holds one flat job position record as a DataModelBase subclass: keys and references, texts,
 * quantities, prices, discounts, totals, formulas, flags, dates, measurements, references to
 * people and equipment, and status strings. No property has a backing field or logic of its own;
 * each get and set is forwarded to the base class helpers, so any storage, change tracking or
 * notification lives there. The class computes nothing and no property reads another, so totals,
 * formula results and statuses are only held as given.
 */
using CalveFen.Data.Model.Abstracts;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Only POS_PK and POS_Job_FK are plain value types. Every other value-type property is wrapped
    /// in Nullable, so an unset value can be told apart from 0, false or Guid.Empty. Strings are
    /// references and can be null as well.
    /// </summary>
    public class JOBPOS : DataModelBase
    {
        public System.Guid POS_PK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Unlike POS_JobVariant_FK, this cannot hold null, so code reading it never needs a
        /// HasValue check.
        /// </summary>
        public System.Guid POS_Job_FK
        {
            get => GetPropertyValue<System.Guid>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_JobVariant_FK
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Same type as POS_PK, so it can hold another position's key. Null means the link is
        /// absent, which is why callers must test HasValue before reading .Value.
        /// </summary>
        public Nullable<System.Guid> POS_JobPos_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string POS_Type
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A null level and a level of 0 are different values here. POS_Level.GetValueOrDefault()
        /// merges them into 0 only where a caller chooses to.
        /// </summary>
        public Nullable<int> POS_Level
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string POS_ProductGroup
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_RehabGroup
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// This and POS_SingleMethod_REF are independent properties. This class does not stop both
        /// from being set at once, nor require either one.
        /// </summary>
        public Nullable<System.Guid> POS_MethodGroup_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_SingleMethod_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_CostPos_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string POS_WorkProc
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> POS_Number
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public string POS_Position
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_SubPosition
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_ItemNo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_Text1
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_Text2
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_Text3
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Arithmetic on these nullable decimals follows C# lifted operators: with POS_Quantity1 =
        /// 3m and POS_Price1 = null, POS_Quantity1 * POS_Price1 is null, not 0. Any sum or product
        /// across quantities and prices turns null as soon as one input is null.
        /// </summary>
        public Nullable<decimal> POS_Quantity1
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Quantity2
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Quantity3
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string POS_Unit
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Price1
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Price2
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Price3
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Stored exactly as given; this class enforces no range, so values such as 150 or -5 are
        /// accepted unchanged.
        /// </summary>
        public Nullable<decimal> POS_Discount1
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Discount2
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_VATRate
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Nothing in this class derives the totals from quantities, prices, discounts or
        /// POS_VATRate. Changing those inputs leaves this value as it was until something sets it
        /// explicitly.
        /// </summary>
        public Nullable<decimal> POS_Total1
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Total2
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Total3
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Kept as plain text; nothing here parses or evaluates it. POS_FormulaResult is a separate
        /// string, not a number computed from POS_Formula1 or POS_Formula2.
        /// </summary>
        public string POS_Formula1
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_Formula2
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_FormulaResult
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Three states: true, false and null. A test such as POS_Finished == true treats null the
        /// same as false, while POS_Finished != false treats null as true.
        /// </summary>
        public Nullable<bool> POS_Finished
        {
            get => GetPropertyValue<Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public Nullable<bool> POS_ReportsTo
        {
            get => GetPropertyValue<Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        public Nullable<bool> POS_IsCharged
        {
            get => GetPropertyValue<Nullable<bool>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// This class applies no ordering check between start and end values, so an POS_EndDate
        /// earlier than POS_StartDate is accepted as is.
        /// </summary>
        public Nullable<System.DateTime> POS_StartDate
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> POS_EndDate
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Typed as a full DateTime like the date properties, so both the date and time parts of
        /// whatever is assigned are kept; this class truncates neither.
        /// </summary>
        public Nullable<System.DateTime> POS_StartTime
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> POS_EndTime
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> POS_ExecutionDate
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> POS_Priority
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_WaterConsumption
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_ElectricConsumption
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Inspection_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string POS_ObjectType
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_Object
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Object_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Separate from POS_Length further down; neither property reads or updates the other, so
        /// they can hold different values.
        /// </summary>
        public Nullable<decimal> POS_ObjectLength
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string POS_DefectCode
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_Defect
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Defect_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string POS_FromInfo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_ToInfo
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Length
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string POS_Profile
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Size1
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Size2
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        public string POS_Material
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_Distance
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Accepts any int or null; no range is enforced by this class.
        /// </summary>
        public Nullable<int> POS_ClockPos1
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> POS_ClockPos2
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<int> POS_Color
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Zone_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_WorkGroup_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_WorkProc_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Operator_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Present_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Equipment_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.Guid> POS_Camera_REF
        {
            get => GetPropertyValue<Nullable<System.Guid>>();
            set => SetPropertyValue(value);
        }
        public string POS_Shape_WKT
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// These status properties are free strings with no allowed set defined here. Comparisons
        /// against them depend on the exact text and casing stored.
        /// </summary>
        public string POS_GAEBStatus
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_MERGEStatus
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        public string POS_WorkStatus
        {
            get => GetPropertyValue<string>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// A long rather than an int, so it can hold values up to 9,223,372,036,854,775,807 without
        /// overflow. Narrowing it to int in calling code can overflow.
        /// </summary>
        public Nullable<long> POS_Control
        {
            get => GetPropertyValue<Nullable<long>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Nullable, so some positions may have no order value. With Comparer&lt;int?&gt;.Default,
        /// as LINQ OrderBy uses, null sorts before every number.
        /// </summary>
        public Nullable<int> POS_SortOrder
        {
            get => GetPropertyValue<Nullable<int>>();
            set => SetPropertyValue(value);
        }
        public Nullable<decimal> POS_SysData
        {
            get => GetPropertyValue<Nullable<decimal>>();
            set => SetPropertyValue(value);
        }
        /// <summary>
        /// Stored and returned like any other value. This class itself filters out no rows by it,
        /// so any treatment of a set value is up to calling code.
        /// </summary>
        public Nullable<System.DateTime> POS_Deleted
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
        public Nullable<System.DateTime> POS_TimeStamp
        {
            get => GetPropertyValue<Nullable<System.DateTime>>();
            set => SetPropertyValue(value);
        }
    }
}
