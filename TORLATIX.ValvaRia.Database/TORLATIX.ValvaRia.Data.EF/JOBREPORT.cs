// Generated from the JOBREPORT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>JOBREPORT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "JOBREPORT")]
    [Serializable]
    public partial class JOBREPORT : TrackedEntity
    {
        /// <summary>
        /// JR_PK is the only property in this class whose attribute sets EntityKeyProperty to true,
        /// so this Guid alone is the Entity Framework key for a JOBREPORT row. The property does
        /// not generate a value, so one has to be assigned before the row can be told apart from
        /// others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid JR_PK { get => _JR_PK; set => SetValue(ref _JR_PK, value, "JR_PK"); }
        /// <summary>
        /// The getter reads this backing field, and the setter writes it only through SetValue,
        /// passing the field by reference along with the property name as a string literal. Each
        /// setter in this class follows that pattern, so if a property is renamed, its literal must
        /// be renamed to match.
        /// </summary>
        private Guid _JR_PK;

        /// <summary>
        /// Apart from the key, JR_Job_FK is the only column marked IsNullable = false, and its
        /// plain Guid type matches that. Every other column here is a nullable value type or a
        /// string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid JR_Job_FK { get => _JR_Job_FK; set => SetValue(ref _JR_Job_FK, value, "JR_Job_FK"); }
        private Guid _JR_Job_FK;

        /// <summary>
        /// The _REF columns are declared Guid? with IsNullable = true, so null is a valid stored
        /// value for them, whereas the _FK column above cannot hold null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_JobVariant_REF { get => _JR_JobVariant_REF; set => SetValue(ref _JR_JobVariant_REF, value, "JR_JobVariant_REF"); }
        private Guid? _JR_JobVariant_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_Customer_REF { get => _JR_Customer_REF; set => SetValue(ref _JR_Customer_REF, value, "JR_Customer_REF"); }
        private Guid? _JR_Customer_REF;

        /// <summary>
        /// CopyTo1 and CopyTo2 are two separate scalar columns rather than a collection, so a
        /// report carries at most two such references, each set on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_CopyTo1_REF { get => _JR_CopyTo1_REF; set => SetValue(ref _JR_CopyTo1_REF, value, "JR_CopyTo1_REF"); }
        private Guid? _JR_CopyTo1_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_CopyTo2_REF { get => _JR_CopyTo2_REF; set => SetValue(ref _JR_CopyTo2_REF, value, "JR_CopyTo2_REF"); }
        private Guid? _JR_CopyTo2_REF;

        /// <summary>
        /// String columns carry IsNullable = true. Null and an empty string are different values,
        /// and nothing in the property limits their length or content.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Key { get => _JR_Key; set => SetValue(ref _JR_Key, value, "JR_Key"); }
        private string _JR_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Type { get => _JR_Type; set => SetValue(ref _JR_Type, value, "JR_Type"); }
        private string _JR_Type;

        /// <summary>
        /// JR_Number is a string, not a number, so ordering or comparing it is textual: "10" sorts
        /// before "9".
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Number { get => _JR_Number; set => SetValue(ref _JR_Number, value, "JR_Number"); }
        private string _JR_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Description { get => _JR_Description; set => SetValue(ref _JR_Description, value, "JR_Description"); }
        private string _JR_Description;

        /// <summary>
        /// JR_Date, JR_ExecutionDate and JR_FinishDate are independent nullable dates. These
        /// declarations impose no order between them, so a finish date earlier than the execution
        /// date is not ruled out here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_Date { get => _JR_Date; set => SetValue(ref _JR_Date, value, "JR_Date"); }
        private DateTime? _JR_Date;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_ExecutionDate { get => _JR_ExecutionDate; set => SetValue(ref _JR_ExecutionDate, value, "JR_ExecutionDate"); }
        private DateTime? _JR_ExecutionDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_FinishDate { get => _JR_FinishDate; set => SetValue(ref _JR_FinishDate, value, "JR_FinishDate"); }
        private DateTime? _JR_FinishDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_Operator_REF { get => _JR_Operator_REF; set => SetValue(ref _JR_Operator_REF, value, "JR_Operator_REF"); }
        private Guid? _JR_Operator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? JR_Invoice_REF { get => _JR_Invoice_REF; set => SetValue(ref _JR_Invoice_REF, value, "JR_Invoice_REF"); }
        private Guid? _JR_Invoice_REF;

        /// <summary>
        /// JR_Visa and JR_VisaDate are stored in separate columns, and setting one through its
        /// property leaves the other as it was, so either can be present without the other.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Visa { get => _JR_Visa; set => SetValue(ref _JR_Visa, value, "JR_Visa"); }
        private string _JR_Visa;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_VisaDate { get => _JR_VisaDate; set => SetValue(ref _JR_VisaDate, value, "JR_VisaDate"); }
        private DateTime? _JR_VisaDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_WorkProcess { get => _JR_WorkProcess; set => SetValue(ref _JR_WorkProcess, value, "JR_WorkProcess"); }
        private string _JR_WorkProcess;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Weather { get => _JR_Weather; set => SetValue(ref _JR_Weather, value, "JR_Weather"); }
        private string _JR_Weather;

        /// <summary>
        /// Both temperature columns are strings, so the type neither requires a number nor fixes a
        /// unit, and the values compare as text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_TempOutside { get => _JR_TempOutside; set => SetValue(ref _JR_TempOutside, value, "JR_TempOutside"); }
        private string _JR_TempOutside;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_TempBuilding { get => _JR_TempBuilding; set => SetValue(ref _JR_TempBuilding, value, "JR_TempBuilding"); }
        private string _JR_TempBuilding;

        /// <summary>
        /// JR_NominalDiameter is int?, so it holds whole numbers or null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JR_NominalDiameter { get => _JR_NominalDiameter; set => SetValue(ref _JR_NominalDiameter, value, "JR_NominalDiameter"); }
        private int? _JR_NominalDiameter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Accessibility { get => _JR_Accessibility; set => SetValue(ref _JR_Accessibility, value, "JR_Accessibility"); }
        private string _JR_Accessibility;

        /// <summary>
        /// The bool? flags have three states: true, false and null. Null is not false, so a test
        /// written as == false misses rows where the flag was never set.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_IsWeekend { get => _JR_IsWeekend; set => SetValue(ref _JR_IsWeekend, value, "JR_IsWeekend"); }
        private bool? _JR_IsWeekend;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_IsHoliday { get => _JR_IsHoliday; set => SetValue(ref _JR_IsHoliday, value, "JR_IsHoliday"); }
        private bool? _JR_IsHoliday;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_IsCharged { get => _JR_IsCharged; set => SetValue(ref _JR_IsCharged, value, "JR_IsCharged"); }
        private bool? _JR_IsCharged;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_JobFinished { get => _JR_JobFinished; set => SetValue(ref _JR_JobFinished, value, "JR_JobFinished"); }
        private bool? _JR_JobFinished;

        /// <summary>
        /// JR_ChargedDate is a separate column from the JR_IsCharged flag above, and these
        /// properties do not tie the two together.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_ChargedDate { get => _JR_ChargedDate; set => SetValue(ref _JR_ChargedDate, value, "JR_ChargedDate"); }
        private DateTime? _JR_ChargedDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? JR_OnCallService { get => _JR_OnCallService; set => SetValue(ref _JR_OnCallService, value, "JR_OnCallService"); }
        private bool? _JR_OnCallService;

        /// <summary>
        /// JR_Control is the only long? column in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? JR_Control { get => _JR_Control; set => SetValue(ref _JR_Control, value, "JR_Control"); }
        private long? _JR_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_Memo { get => _JR_Memo; set => SetValue(ref _JR_Memo, value, "JR_Memo"); }
        private string _JR_Memo;

        /// <summary>
        /// The three status columns are free strings rather than enums, so the type does not check
        /// them against any set of allowed values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_GAEBStatus { get => _JR_GAEBStatus; set => SetValue(ref _JR_GAEBStatus, value, "JR_GAEBStatus"); }
        private string _JR_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_MERGEStatus { get => _JR_MERGEStatus; set => SetValue(ref _JR_MERGEStatus, value, "JR_MERGEStatus"); }
        private string _JR_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string JR_WORKStatus { get => _JR_WORKStatus; set => SetValue(ref _JR_WORKStatus, value, "JR_WORKStatus"); }
        private string _JR_WORKStatus;

        /// <summary>
        /// JR_SortOrder is nullable, so any ordering by it has to decide where rows with null go,
        /// and nothing here keeps it unique.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? JR_SortOrder { get => _JR_SortOrder; set => SetValue(ref _JR_SortOrder, value, "JR_SortOrder"); }
        private int? _JR_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? JR_SysData { get => _JR_SysData; set => SetValue(ref _JR_SysData, value, "JR_SysData"); }
        private decimal? _JR_SysData;

        /// <summary>
        /// JR_Deleted is a nullable date rather than a bool, so it holds either a point in time or
        /// null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_Deleted { get => _JR_Deleted; set => SetValue(ref _JR_Deleted, value, "JR_Deleted"); }
        private DateTime? _JR_Deleted;

        /// <summary>
        /// JR_TimeStamp is an ordinary DateTime? scalar set through SetValue like the other
        /// columns, not a byte array.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? JR_TimeStamp { get => _JR_TimeStamp; set => SetValue(ref _JR_TimeStamp, value, "JR_TimeStamp"); }
        private DateTime? _JR_TimeStamp;
    }
}
