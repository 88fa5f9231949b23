// Generated from the SECMES table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECMES row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECMES")]
    [Serializable]
    public partial class SECMES : TrackedEntity
    {
        /// <summary>
        /// MES_PK is the only property in this class marked EntityKeyProperty = true, so it alone
        /// is the entity key. Like every setter here, it hands SetValue (inherited from
        /// TrackedEntity) the backing field by reference, the new value and the property name as a
        /// string literal, so a renamed property needs its literal renamed too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MES_PK { get => _MES_PK; set => SetValue(ref _MES_PK, value, "MES_PK"); }
        /// <summary>
        /// Under [Serializable], fields rather than properties make up the serialized state, so
        /// these private backing fields are what gets captured; renaming one changes the serialized
        /// form even when the property name stays the same.
        /// </summary>
        private Guid _MES_PK;

        /// <summary>
        /// All three Guid links are nullable, so a row may carry any mix of them, including none at
        /// all; nothing in this class requires at least one to be set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Job_FK { get => _MES_Job_FK; set => SetValue(ref _MES_Job_FK, value, "MES_Job_FK"); }
        private Guid? _MES_Job_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Inspection_FK { get => _MES_Inspection_FK; set => SetValue(ref _MES_Inspection_FK, value, "MES_Inspection_FK"); }
        private Guid? _MES_Inspection_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Socket_FK { get => _MES_Socket_FK; set => SetValue(ref _MES_Socket_FK, value, "MES_Socket_FK"); }
        private Guid? _MES_Socket_FK;

        /// <summary>
        /// MES_Type is a string, whereas MD_Type in SECINSP_MD is an int, so values from the two
        /// cannot be compared without a conversion.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Type { get => _MES_Type; set => SetValue(ref _MES_Type, value, "MES_Type"); }
        private string _MES_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Name { get => _MES_Name; set => SetValue(ref _MES_Name, value, "MES_Name"); }
        private string _MES_Name;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Method { get => _MES_Method; set => SetValue(ref _MES_Method, value, "MES_Method"); }
        private string _MES_Method;

        /// <summary>
        /// For nullable value columns such as this int?, reading .Value while the column is null
        /// throws InvalidOperationException; HasValue or GetValueOrDefault avoids that, and
        /// GetValueOrDefault returns 0 for a null MES_Number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Number { get => _MES_Number; set => SetValue(ref _MES_Number, value, "MES_Number"); }
        private int? _MES_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_Date { get => _MES_Date; set => SetValue(ref _MES_Date, value, "MES_Date"); }
        private DateTime? _MES_Date;

        /// <summary>
        /// String columns accept both null and empty text, and the setter passes either one on to
        /// SetValue unchanged, so callers that treat the two the same have to check for both.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Description { get => _MES_Description; set => SetValue(ref _MES_Description, value, "MES_Description"); }
        private string _MES_Description;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Visa { get => _MES_Visa; set => SetValue(ref _MES_Visa, value, "MES_Visa"); }
        private string _MES_Visa;

        /// <summary>
        /// The X group has eight columns: Axis, StartRef, EndRef, AxisFrom, AxisTo, AxisUnit, Dim
        /// and Color. Y and Z repeat them with the same types in the same order, so an edit to one
        /// axis group has to be repeated by hand in the other two to keep them parallel.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_X_Axis { get => _MES_X_Axis; set => SetValue(ref _MES_X_Axis, value, "MES_X_Axis"); }
        private string _MES_X_Axis;

        /// <summary>
        /// StartRef/EndRef and AxisFrom/AxisTo are two separate nullable pairs, and this class
        /// enforces no order within either pair; for example, StartRef 10 with EndRef 2 is stored
        /// exactly as set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_StartRef { get => _MES_X_StartRef; set => SetValue(ref _MES_X_StartRef, value, "MES_X_StartRef"); }
        private decimal? _MES_X_StartRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_EndRef { get => _MES_X_EndRef; set => SetValue(ref _MES_X_EndRef, value, "MES_X_EndRef"); }
        private decimal? _MES_X_EndRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_AxisFrom { get => _MES_X_AxisFrom; set => SetValue(ref _MES_X_AxisFrom, value, "MES_X_AxisFrom"); }
        private decimal? _MES_X_AxisFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_AxisTo { get => _MES_X_AxisTo; set => SetValue(ref _MES_X_AxisTo, value, "MES_X_AxisTo"); }
        private decimal? _MES_X_AxisTo;

        /// <summary>
        /// The unit is free text kept apart from the decimal values, so nothing here converts or
        /// checks the numbers against it; changing AxisUnit leaves AxisFrom and AxisTo as they
        /// were.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_X_AxisUnit { get => _MES_X_AxisUnit; set => SetValue(ref _MES_X_AxisUnit, value, "MES_X_AxisUnit"); }
        private string _MES_X_AxisUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_X_Dim { get => _MES_X_Dim; set => SetValue(ref _MES_X_Dim, value, "MES_X_Dim"); }
        private decimal? _MES_X_Dim;

        /// <summary>
        /// The colour is held as a plain int?, and this class gives the number no particular
        /// format.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_X_Color { get => _MES_X_Color; set => SetValue(ref _MES_X_Color, value, "MES_X_Color"); }
        private int? _MES_X_Color;

        /// <summary>
        /// The Y group repeats the X group column for column, with the same nullable types.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Y_Axis { get => _MES_Y_Axis; set => SetValue(ref _MES_Y_Axis, value, "MES_Y_Axis"); }
        private string _MES_Y_Axis;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_StartRef { get => _MES_Y_StartRef; set => SetValue(ref _MES_Y_StartRef, value, "MES_Y_StartRef"); }
        private decimal? _MES_Y_StartRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_EndRef { get => _MES_Y_EndRef; set => SetValue(ref _MES_Y_EndRef, value, "MES_Y_EndRef"); }
        private decimal? _MES_Y_EndRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_AxisFrom { get => _MES_Y_AxisFrom; set => SetValue(ref _MES_Y_AxisFrom, value, "MES_Y_AxisFrom"); }
        private decimal? _MES_Y_AxisFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_AxisTo { get => _MES_Y_AxisTo; set => SetValue(ref _MES_Y_AxisTo, value, "MES_Y_AxisTo"); }
        private decimal? _MES_Y_AxisTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Y_AxisUnit { get => _MES_Y_AxisUnit; set => SetValue(ref _MES_Y_AxisUnit, value, "MES_Y_AxisUnit"); }
        private string _MES_Y_AxisUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Y_Dim { get => _MES_Y_Dim; set => SetValue(ref _MES_Y_Dim, value, "MES_Y_Dim"); }
        private decimal? _MES_Y_Dim;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Y_Color { get => _MES_Y_Color; set => SetValue(ref _MES_Y_Color, value, "MES_Y_Color"); }
        private int? _MES_Y_Color;

        /// <summary>
        /// The Z group completes the three parallel axis groups; any one of them can be left
        /// entirely null, so a row can describe one, two or three axes.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Z_Axis { get => _MES_Z_Axis; set => SetValue(ref _MES_Z_Axis, value, "MES_Z_Axis"); }
        private string _MES_Z_Axis;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_StartRef { get => _MES_Z_StartRef; set => SetValue(ref _MES_Z_StartRef, value, "MES_Z_StartRef"); }
        private decimal? _MES_Z_StartRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_EndRef { get => _MES_Z_EndRef; set => SetValue(ref _MES_Z_EndRef, value, "MES_Z_EndRef"); }
        private decimal? _MES_Z_EndRef;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_AxisFrom { get => _MES_Z_AxisFrom; set => SetValue(ref _MES_Z_AxisFrom, value, "MES_Z_AxisFrom"); }
        private decimal? _MES_Z_AxisFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_AxisTo { get => _MES_Z_AxisTo; set => SetValue(ref _MES_Z_AxisTo, value, "MES_Z_AxisTo"); }
        private decimal? _MES_Z_AxisTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Z_AxisUnit { get => _MES_Z_AxisUnit; set => SetValue(ref _MES_Z_AxisUnit, value, "MES_Z_AxisUnit"); }
        private string _MES_Z_AxisUnit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Z_Dim { get => _MES_Z_Dim; set => SetValue(ref _MES_Z_Dim, value, "MES_Z_Dim"); }
        private decimal? _MES_Z_Dim;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Z_Color { get => _MES_Z_Color; set => SetValue(ref _MES_Z_Color, value, "MES_Z_Color"); }
        private int? _MES_Z_Color;

        /// <summary>
        /// StartPoint and EndPoint are strings, not decimals like the axis reference values, so any
        /// numeric use of them needs parsing first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_StartPoint { get => _MES_StartPoint; set => SetValue(ref _MES_StartPoint, value, "MES_StartPoint"); }
        private string _MES_StartPoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_EndPoint { get => _MES_EndPoint; set => SetValue(ref _MES_EndPoint, value, "MES_EndPoint"); }
        private string _MES_EndPoint;

        /// <summary>
        /// MES_Control is the only long column in this class; a value above int.MaxValue
        /// (2,147,483,647) fits here but would overflow if narrowed to int.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? MES_Control { get => _MES_Control; set => SetValue(ref _MES_Control, value, "MES_Control"); }
        private long? _MES_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Reason { get => _MES_Reason; set => SetValue(ref _MES_Reason, value, "MES_Reason"); }
        private string _MES_Reason;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_WaterLevel { get => _MES_WaterLevel; set => SetValue(ref _MES_WaterLevel, value, "MES_WaterLevel"); }
        private decimal? _MES_WaterLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Weather { get => _MES_Weather; set => SetValue(ref _MES_Weather, value, "MES_Weather"); }
        private string _MES_Weather;

        /// <summary>
        /// Like the _FK columns, MES_Equipment_REF is a nullable Guid set as a bare value, and this
        /// class checks no relationship for it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Equipment_REF { get => _MES_Equipment_REF; set => SetValue(ref _MES_Equipment_REF, value, "MES_Equipment_REF"); }
        private Guid? _MES_Equipment_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_Procedure { get => _MES_Procedure; set => SetValue(ref _MES_Procedure, value, "MES_Procedure"); }
        private int? _MES_Procedure;

        /// <summary>
        /// MES_SlowDownDuration and MES_TestDuration are typed DateTime?, not TimeSpan?, so a
        /// length of time is read back as a DateTime, and code that works with them as spans has to
        /// convert.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_SlowDownDuration { get => _MES_SlowDownDuration; set => SetValue(ref _MES_SlowDownDuration, value, "MES_SlowDownDuration"); }
        private DateTime? _MES_SlowDownDuration;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_TestValue { get => _MES_TestValue; set => SetValue(ref _MES_TestValue, value, "MES_TestValue"); }
        private decimal? _MES_TestValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TestDuration { get => _MES_TestDuration; set => SetValue(ref _MES_TestDuration, value, "MES_TestDuration"); }
        private DateTime? _MES_TestDuration;

        /// <summary>
        /// AllowedLoss, MinAllowed and TestValue are independent nullable decimals, and nothing
        /// here compares them; for example, TestValue 3 with MinAllowed 5 is stored as is.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_AllowedLoss { get => _MES_AllowedLoss; set => SetValue(ref _MES_AllowedLoss, value, "MES_AllowedLoss"); }
        private decimal? _MES_AllowedLoss;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_MinAllowed { get => _MES_MinAllowed; set => SetValue(ref _MES_MinAllowed, value, "MES_MinAllowed"); }
        private decimal? _MES_MinAllowed;

        /// <summary>
        /// TimeStart, TimeSlowDown, TimeTestStart, TimeTestEnd and TimeEnd are independent nullable
        /// times; this class enforces no order among them, so a TimeEnd earlier than TimeStart is
        /// accepted as set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeStart { get => _MES_TimeStart; set => SetValue(ref _MES_TimeStart, value, "MES_TimeStart"); }
        private DateTime? _MES_TimeStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeSlowDown { get => _MES_TimeSlowDown; set => SetValue(ref _MES_TimeSlowDown, value, "MES_TimeSlowDown"); }
        private DateTime? _MES_TimeSlowDown;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeTestStart { get => _MES_TimeTestStart; set => SetValue(ref _MES_TimeTestStart, value, "MES_TimeTestStart"); }
        private DateTime? _MES_TimeTestStart;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeTestEnd { get => _MES_TimeTestEnd; set => SetValue(ref _MES_TimeTestEnd, value, "MES_TimeTestEnd"); }
        private DateTime? _MES_TimeTestEnd;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeEnd { get => _MES_TimeEnd; set => SetValue(ref _MES_TimeEnd, value, "MES_TimeEnd"); }
        private DateTime? _MES_TimeEnd;

        /// <summary>
        /// MES_Precision is only stored; no setter in this class rounds any other value by it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_Precision { get => _MES_Precision; set => SetValue(ref _MES_Precision, value, "MES_Precision"); }
        private decimal? _MES_Precision;

        /// <summary>
        /// MES_GelActive is a bool? with three states, so comparisons differ on null: "== true"
        /// treats null as false, while "!= false" treats it as true.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? MES_GelActive { get => _MES_GelActive; set => SetValue(ref _MES_GelActive, value, "MES_GelActive"); }
        private bool? _MES_GelActive;

        /// <summary>
        /// MES_GelAmount is independent of MES_GelActive, so it can hold a value while GelActive is
        /// false or null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_GelAmount { get => _MES_GelAmount; set => SetValue(ref _MES_GelAmount, value, "MES_GelAmount"); }
        private decimal? _MES_GelAmount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Quality { get => _MES_Quality; set => SetValue(ref _MES_Quality, value, "MES_Quality"); }
        private string _MES_Quality;

        /// <summary>
        /// The correction value is kept in its own column; setting it changes no other measurement
        /// value in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_CorrectionValue { get => _MES_CorrectionValue; set => SetValue(ref _MES_CorrectionValue, value, "MES_CorrectionValue"); }
        private decimal? _MES_CorrectionValue;

        /// <summary>
        /// This class sets no length limit on MES_TxtValues or MES_Memo, and both may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_TxtValues { get => _MES_TxtValues; set => SetValue(ref _MES_TxtValues, value, "MES_TxtValues"); }
        private string _MES_TxtValues;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MES_Memo { get => _MES_Memo; set => SetValue(ref _MES_Memo, value, "MES_Memo"); }
        private string _MES_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MES_Point_REF { get => _MES_Point_REF; set => SetValue(ref _MES_Point_REF, value, "MES_Point_REF"); }
        private Guid? _MES_Point_REF;

        /// <summary>
        /// MES_SortOrder is nullable, so some rows may have no sort position, and any ordering by
        /// it has to decide where the null rows go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MES_SortOrder { get => _MES_SortOrder; set => SetValue(ref _MES_SortOrder, value, "MES_SortOrder"); }
        private int? _MES_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MES_SysData { get => _MES_SysData; set => SetValue(ref _MES_SysData, value, "MES_SysData"); }
        private decimal? _MES_SysData;

        /// <summary>
        /// MES_Deleted is a plain nullable time that nothing in this class reads, so a row with a
        /// value here loads and saves through the same setters as any other row.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_Deleted { get => _MES_Deleted; set => SetValue(ref _MES_Deleted, value, "MES_Deleted"); }
        private DateTime? _MES_Deleted;

        /// <summary>
        /// MES_TimeStamp changes only when it is assigned directly; no setter in this class writes
        /// it as a side effect of changing another column.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MES_TimeStamp { get => _MES_TimeStamp; set => SetValue(ref _MES_TimeStamp, value, "MES_TimeStamp"); }
        private DateTime? _MES_TimeStamp;
    }
}
