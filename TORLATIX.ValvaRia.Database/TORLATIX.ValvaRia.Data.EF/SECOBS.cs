// Generated from the SECOBS table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SECOBS row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "SECOBS")]
    [Serializable]
    public partial class SECOBS : TrackedEntity
    {
        /// <summary>
        /// This is the only property in the class marked EntityKeyProperty = true, so this one Guid
        /// identifies the row to Entity Framework. Like every column property here, its getter
        /// reads the backing field directly. Its setter calls the inherited SetValue with the field
        /// by reference and the property's own name as text. That name string matches the property
        /// name in every setter, so renaming a property means changing the string too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid OBS_PK { get => _OBS_PK; set => SetValue(ref _OBS_PK, value, "OBS_PK"); }
        /// <summary>
        /// The backing fields are written only through their property setters in this class.
        /// Assigning a field directly would bypass SetValue.
        /// </summary>
        private Guid _OBS_PK;

        /// <summary>
        /// This is one of only two columns declared IsNullable = false, so it is a plain Guid
        /// rather than Guid? and always holds some value. The SECINSP navigation at the end of the
        /// class reaches the inspection through the relationship manager and does not read this
        /// scalar.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid OBS_Inspection_FK { get => _OBS_Inspection_FK; set => SetValue(ref _OBS_Inspection_FK, value, "OBS_Inspection_FK"); }
        private Guid _OBS_Inspection_FK;

        /// <summary>
        /// The start and end point references are both Guid?, so either may be absent. Nothing in
        /// this class relates them to each other or to the distance columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_StartPoint_REF { get => _OBS_StartPoint_REF; set => SetValue(ref _OBS_StartPoint_REF, value, "OBS_StartPoint_REF"); }
        private Guid? _OBS_StartPoint_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_EndPoint_REF { get => _OBS_EndPoint_REF; set => SetValue(ref _OBS_EndPoint_REF, value, "OBS_EndPoint_REF"); }
        private Guid? _OBS_EndPoint_REF;

        /// <summary>
        /// This column is an int? rather than a bool?, so it can hold values other than 0 and 1. No
        /// range check happens in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_ReverseInsp { get => _OBS_ReverseInsp; set => SetValue(ref _OBS_ReverseInsp, value, "OBS_ReverseInsp"); }
        private int? _OBS_ReverseInsp;

        /// <summary>
        /// V_OBS_Distance, the IObservation view of the observation, also reads and writes this
        /// column. That wrapper calls this setter, so changes made through the interface go through
        /// SetValue as well.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_Distance { get => _OBS_Distance; set => SetValue(ref _OBS_Distance, value, "OBS_Distance"); }
        private decimal? _OBS_Distance;

        /// <summary>
        /// V_OBS_DistanceToGo wraps this column in the same way. It is stored independently of
        /// OBS_Distance, and nothing here derives one from the other, so keeping the two consistent
        /// is up to the caller.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_DistanceToGo { get => _OBS_DistanceToGo; set => SetValue(ref _OBS_DistanceToGo, value, "OBS_DistanceToGo"); }
        private decimal? _OBS_DistanceToGo;

        /// <summary>
        /// This column holds text. OBS_Class_REF further down is a separate Guid? column, and
        /// nothing in this class keeps the two in step.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Class { get => _OBS_Class; set => SetValue(ref _OBS_Class, value, "OBS_Class"); }
        private string _OBS_Class;

        /// <summary>
        /// The op-code and observation text are free strings. Their content and length are not
        /// limited here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_OpCode { get => _OBS_OpCode; set => SetValue(ref _OBS_OpCode, value, "OBS_OpCode"); }
        private string _OBS_OpCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Observation { get => _OBS_Observation; set => SetValue(ref _OBS_Observation, value, "OBS_Observation"); }
        private string _OBS_Observation;

        /// <summary>
        /// The video and timing columns mix types: OBS_VideoCtr, OBS_FrameRate and OBS_TimeFrame
        /// are int?, while OBS_TimeCtr is a string. Any arithmetic that combines them has to parse
        /// the string first.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_VideoCtr { get => _OBS_VideoCtr; set => SetValue(ref _OBS_VideoCtr, value, "OBS_VideoCtr"); }
        private int? _OBS_VideoCtr;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_FrameRate { get => _OBS_FrameRate; set => SetValue(ref _OBS_FrameRate, value, "OBS_FrameRate"); }
        private int? _OBS_FrameRate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_TimeFrame { get => _OBS_TimeFrame; set => SetValue(ref _OBS_TimeFrame, value, "OBS_TimeFrame"); }
        private int? _OBS_TimeFrame;

        /// <summary>
        /// This is the only timing column held as text, so its format is whatever the writer
        /// stored.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_TimeCtr { get => _OBS_TimeCtr; set => SetValue(ref _OBS_TimeCtr, value, "OBS_TimeCtr"); }
        private string _OBS_TimeCtr;

        /// <summary>
        /// The two clock positions are independent int? values, where null means unset. No range
        /// check or ordering between OBS_ClockPos1 and OBS_ClockPos2 is enforced here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_ClockPos1 { get => _OBS_ClockPos1; set => SetValue(ref _OBS_ClockPos1, value, "OBS_ClockPos1"); }
        private int? _OBS_ClockPos1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_ClockPos2 { get => _OBS_ClockPos2; set => SetValue(ref _OBS_ClockPos2, value, "OBS_ClockPos2"); }
        private int? _OBS_ClockPos2;

        /// <summary>
        /// The characterisation and quantification columns come in sets. OBS_Char1 and OBS_Char2
        /// are strings, OBS_C1_Value and OBS_C2_Value are decimal?, and the Q, U and O triples are
        /// strings. Each is stored on its own with no cross-check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Char1 { get => _OBS_Char1; set => SetValue(ref _OBS_Char1, value, "OBS_Char1"); }
        private string _OBS_Char1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Char2 { get => _OBS_Char2; set => SetValue(ref _OBS_Char2, value, "OBS_Char2"); }
        private string _OBS_Char2;

        /// <summary>
        /// This is a decimal?, so values keep their exact decimal digits instead of being rounded
        /// as binary floating point would be.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_C1_Value { get => _OBS_C1_Value; set => SetValue(ref _OBS_C1_Value, value, "OBS_C1_Value"); }
        private decimal? _OBS_C1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_C2_Value { get => _OBS_C2_Value; set => SetValue(ref _OBS_C2_Value, value, "OBS_C2_Value"); }
        private decimal? _OBS_C2_Value;

        /// <summary>
        /// The Q, U and O value columns are strings, not numbers, so comparing them numerically
        /// needs a parse.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Q1_Value { get => _OBS_Q1_Value; set => SetValue(ref _OBS_Q1_Value, value, "OBS_Q1_Value"); }
        private string _OBS_Q1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Q2_Value { get => _OBS_Q2_Value; set => SetValue(ref _OBS_Q2_Value, value, "OBS_Q2_Value"); }
        private string _OBS_Q2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Q3_Value { get => _OBS_Q3_Value; set => SetValue(ref _OBS_Q3_Value, value, "OBS_Q3_Value"); }
        private string _OBS_Q3_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_U1_Value { get => _OBS_U1_Value; set => SetValue(ref _OBS_U1_Value, value, "OBS_U1_Value"); }
        private string _OBS_U1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_U2_Value { get => _OBS_U2_Value; set => SetValue(ref _OBS_U2_Value, value, "OBS_U2_Value"); }
        private string _OBS_U2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_U3_Value { get => _OBS_U3_Value; set => SetValue(ref _OBS_U3_Value, value, "OBS_U3_Value"); }
        private string _OBS_U3_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_O1_Value { get => _OBS_O1_Value; set => SetValue(ref _OBS_O1_Value, value, "OBS_O1_Value"); }
        private string _OBS_O1_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_O2_Value { get => _OBS_O2_Value; set => SetValue(ref _OBS_O2_Value, value, "OBS_O2_Value"); }
        private string _OBS_O2_Value;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_O3_Value { get => _OBS_O3_Value; set => SetValue(ref _OBS_O3_Value, value, "OBS_O3_Value"); }
        private string _OBS_O3_Value;

        /// <summary>
        /// These two code strings and OBS_ContDefectLength below are mapped columns. In contrast,
        /// V_OBS_OpenContDefect has no EdmScalarProperty and is therefore not persisted with them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_CD_Code1 { get => _OBS_CD_Code1; set => SetValue(ref _OBS_CD_Code1, value, "OBS_CD_Code1"); }
        private string _OBS_CD_Code1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_CD_Code2 { get => _OBS_CD_Code2; set => SetValue(ref _OBS_CD_Code2, value, "OBS_CD_Code2"); }
        private string _OBS_CD_Code2;

        /// <summary>
        /// This length is a decimal? that is kept independently of OBS_Distance and
        /// OBS_DistanceToGo. Nothing here computes it from them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ContDefectLength { get => _OBS_ContDefectLength; set => SetValue(ref _OBS_ContDefectLength, value, "OBS_ContDefectLength"); }
        private decimal? _OBS_ContDefectLength;

        /// <summary>
        /// OBS_Control and OBS_CodeTypeFlags are the only long? columns. They hold 64-bit values,
        /// so narrowing them to int can overflow.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBS_Control { get => _OBS_Control; set => SetValue(ref _OBS_Control, value, "OBS_Control"); }
        private long? _OBS_Control;

        /// <summary>
        /// The bool? columns (OBS_AtJoint, OBS_AtLining, OBS_SoilVisible and OBS_InRoofSlab) have
        /// three states: true, false and null for unset. OBS_JointVisible, despite the similar
        /// name, is a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_AtJoint { get => _OBS_AtJoint; set => SetValue(ref _OBS_AtJoint, value, "OBS_AtJoint"); }
        private bool? _OBS_AtJoint;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_AtLining { get => _OBS_AtLining; set => SetValue(ref _OBS_AtLining, value, "OBS_AtLining"); }
        private bool? _OBS_AtLining;

        /// <summary>
        /// The altitude, bend, angle and water-level columns are all decimal?. Null means no value,
        /// and this class applies no units or range.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_Altitude { get => _OBS_Altitude; set => SetValue(ref _OBS_Altitude, value, "OBS_Altitude"); }
        private decimal? _OBS_Altitude;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_BendClkH { get => _OBS_BendClkH; set => SetValue(ref _OBS_BendClkH, value, "OBS_BendClkH"); }
        private decimal? _OBS_BendClkH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_JointAngle { get => _OBS_JointAngle; set => SetValue(ref _OBS_JointAngle, value, "OBS_JointAngle"); }
        private decimal? _OBS_JointAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_TangentAngle { get => _OBS_TangentAngle; set => SetValue(ref _OBS_TangentAngle, value, "OBS_TangentAngle"); }
        private decimal? _OBS_TangentAngle;

        /// <summary>
        /// This geometry is kept as a plain string. No parsing or validation of its text happens in
        /// this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Shape_WKT { get => _OBS_Shape_WKT; set => SetValue(ref _OBS_Shape_WKT, value, "OBS_Shape_WKT"); }
        private string _OBS_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_WaterLevel { get => _OBS_WaterLevel; set => SetValue(ref _OBS_WaterLevel, value, "OBS_WaterLevel"); }
        private decimal? _OBS_WaterLevel;

        /// <summary>
        /// The material, shape and dimension change columns are free strings, with nothing here
        /// limiting their content.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_MaterialChange { get => _OBS_MaterialChange; set => SetValue(ref _OBS_MaterialChange, value, "OBS_MaterialChange"); }
        private string _OBS_MaterialChange;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ShapeChange { get => _OBS_ShapeChange; set => SetValue(ref _OBS_ShapeChange, value, "OBS_ShapeChange"); }
        private string _OBS_ShapeChange;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_DimChange { get => _OBS_DimChange; set => SetValue(ref _OBS_DimChange, value, "OBS_DimChange"); }
        private string _OBS_DimChange;

        /// <summary>
        /// The report, lateral-section, entry and connected-node references are Guid? columns, so
        /// each may be absent independently.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Report_REF { get => _OBS_Report_REF; set => SetValue(ref _OBS_Report_REF, value, "OBS_Report_REF"); }
        private Guid? _OBS_Report_REF;

        /// <summary>
        /// ConnectToLateral sets this column to the lateral section's OBJ_PK. That method also
        /// points the lateral's OBJ_Section_REF at the loaded inspection's INS_Section_FK, unless
        /// the inspection is missing or that key equals the lateral's own key. Assigning this
        /// property directly skips that second step. For example, inspection section A and lateral
        /// B give a lateral that refers to A, while a lateral equal to A is left unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_LateralSection_REF { get => _OBS_LateralSection_REF; set => SetValue(ref _OBS_LateralSection_REF, value, "OBS_LateralSection_REF"); }
        private Guid? _OBS_LateralSection_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Entry_REF { get => _OBS_Entry_REF; set => SetValue(ref _OBS_Entry_REF, value, "OBS_Entry_REF"); }
        private Guid? _OBS_Entry_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_ConnectedNode_REF { get => _OBS_ConnectedNode_REF; set => SetValue(ref _OBS_ConnectedNode_REF, value, "OBS_ConnectedNode_REF"); }
        private Guid? _OBS_ConnectedNode_REF;

        /// <summary>
        /// The rating group mixes types: OBS_Severity, OBS_RateText and OBS_RateVisa are strings,
        /// OBS_RateValue is a decimal?, and OBS_RateDate is a DateTime?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Severity { get => _OBS_Severity; set => SetValue(ref _OBS_Severity, value, "OBS_Severity"); }
        private string _OBS_Severity;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_RateValue { get => _OBS_RateValue; set => SetValue(ref _OBS_RateValue, value, "OBS_RateValue"); }
        private decimal? _OBS_RateValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_RateText { get => _OBS_RateText; set => SetValue(ref _OBS_RateText, value, "OBS_RateText"); }
        private string _OBS_RateText;

        /// <summary>
        /// This date column is stored as given, with no time-zone conversion in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_RateDate { get => _OBS_RateDate; set => SetValue(ref _OBS_RateDate, value, "OBS_RateDate"); }
        private DateTime? _OBS_RateDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_RateVisa { get => _OBS_RateVisa; set => SetValue(ref _OBS_RateVisa, value, "OBS_RateVisa"); }
        private string _OBS_RateVisa;

        /// <summary>
        /// The priority and demand columns are strings, and the demand date is a separate
        /// DateTime?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Priority { get => _OBS_Priority; set => SetValue(ref _OBS_Priority, value, "OBS_Priority"); }
        private string _OBS_Priority;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Demand { get => _OBS_Demand; set => SetValue(ref _OBS_Demand, value, "OBS_Demand"); }
        private string _OBS_Demand;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_DemandDate { get => _OBS_DemandDate; set => SetValue(ref _OBS_DemandDate, value, "OBS_DemandDate"); }
        private DateTime? _OBS_DemandDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Observer { get => _OBS_Observer; set => SetValue(ref _OBS_Observer, value, "OBS_Observer"); }
        private string _OBS_Observer;

        /// <summary>
        /// The H, S and O groups repeat the same four-column pattern: a decimal? grade and score
        /// plus a string text for each. Nothing here derives a text from its number, so changing a
        /// number leaves its text as it was.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_GradeH { get => _OBS_GradeH; set => SetValue(ref _OBS_GradeH, value, "OBS_GradeH"); }
        private decimal? _OBS_GradeH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ScoreH { get => _OBS_ScoreH; set => SetValue(ref _OBS_ScoreH, value, "OBS_ScoreH"); }
        private decimal? _OBS_ScoreH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GradeHText { get => _OBS_GradeHText; set => SetValue(ref _OBS_GradeHText, value, "OBS_GradeHText"); }
        private string _OBS_GradeHText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoreHText { get => _OBS_ScoreHText; set => SetValue(ref _OBS_ScoreHText, value, "OBS_ScoreHText"); }
        private string _OBS_ScoreHText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_GradeS { get => _OBS_GradeS; set => SetValue(ref _OBS_GradeS, value, "OBS_GradeS"); }
        private decimal? _OBS_GradeS;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ScoreS { get => _OBS_ScoreS; set => SetValue(ref _OBS_ScoreS, value, "OBS_ScoreS"); }
        private decimal? _OBS_ScoreS;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GradeSText { get => _OBS_GradeSText; set => SetValue(ref _OBS_GradeSText, value, "OBS_GradeSText"); }
        private string _OBS_GradeSText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoreSText { get => _OBS_ScoreSText; set => SetValue(ref _OBS_ScoreSText, value, "OBS_ScoreSText"); }
        private string _OBS_ScoreSText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_GradeO { get => _OBS_GradeO; set => SetValue(ref _OBS_GradeO, value, "OBS_GradeO"); }
        private decimal? _OBS_GradeO;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_ScoreO { get => _OBS_ScoreO; set => SetValue(ref _OBS_ScoreO, value, "OBS_ScoreO"); }
        private decimal? _OBS_ScoreO;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GradeOText { get => _OBS_GradeOText; set => SetValue(ref _OBS_GradeOText, value, "OBS_GradeOText"); }
        private string _OBS_GradeOText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoreOText { get => _OBS_ScoreOText; set => SetValue(ref _OBS_ScoreOText, value, "OBS_ScoreOText"); }
        private string _OBS_ScoreOText;

        /// <summary>
        /// These are Guid? references, separate from the string OBS_Class and OBS_OpCode columns
        /// above.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Class_REF { get => _OBS_Class_REF; set => SetValue(ref _OBS_Class_REF, value, "OBS_Class_REF"); }
        private Guid? _OBS_Class_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? OBS_Code_REF { get => _OBS_Code_REF; set => SetValue(ref _OBS_Code_REF, value, "OBS_Code_REF"); }
        private Guid? _OBS_Code_REF;

        /// <summary>
        /// This is a long?, so the value spans 64 bits. It is stored as a whole, and no individual
        /// bit is interpreted in this class.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? OBS_CodeTypeFlags { get => _OBS_CodeTypeFlags; set => SetValue(ref _OBS_CodeTypeFlags, value, "OBS_CodeTypeFlags"); }
        private long? _OBS_CodeTypeFlags;

        /// <summary>
        /// OBS_Spare1 to OBS_Spare10 are ten string columns with identical mappings. Nothing else
        /// in this class reads or writes them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare1 { get => _OBS_Spare1; set => SetValue(ref _OBS_Spare1, value, "OBS_Spare1"); }
        private string _OBS_Spare1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare2 { get => _OBS_Spare2; set => SetValue(ref _OBS_Spare2, value, "OBS_Spare2"); }
        private string _OBS_Spare2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare3 { get => _OBS_Spare3; set => SetValue(ref _OBS_Spare3, value, "OBS_Spare3"); }
        private string _OBS_Spare3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare4 { get => _OBS_Spare4; set => SetValue(ref _OBS_Spare4, value, "OBS_Spare4"); }
        private string _OBS_Spare4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare5 { get => _OBS_Spare5; set => SetValue(ref _OBS_Spare5, value, "OBS_Spare5"); }
        private string _OBS_Spare5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare6 { get => _OBS_Spare6; set => SetValue(ref _OBS_Spare6, value, "OBS_Spare6"); }
        private string _OBS_Spare6;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare7 { get => _OBS_Spare7; set => SetValue(ref _OBS_Spare7, value, "OBS_Spare7"); }
        private string _OBS_Spare7;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare8 { get => _OBS_Spare8; set => SetValue(ref _OBS_Spare8, value, "OBS_Spare8"); }
        private string _OBS_Spare8;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare9 { get => _OBS_Spare9; set => SetValue(ref _OBS_Spare9, value, "OBS_Spare9"); }
        private string _OBS_Spare9;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Spare10 { get => _OBS_Spare10; set => SetValue(ref _OBS_Spare10, value, "OBS_Spare10"); }
        private string _OBS_Spare10;

        /// <summary>
        /// The three status columns are free strings with no set of allowed values here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_GAEBStatus { get => _OBS_GAEBStatus; set => SetValue(ref _OBS_GAEBStatus, value, "OBS_GAEBStatus"); }
        private string _OBS_GAEBStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_MERGEStatus { get => _OBS_MERGEStatus; set => SetValue(ref _OBS_MERGEStatus, value, "OBS_MERGEStatus"); }
        private string _OBS_MERGEStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_WORKStatus { get => _OBS_WORKStatus; set => SetValue(ref _OBS_WORKStatus, value, "OBS_WORKStatus"); }
        private string _OBS_WORKStatus;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_OtherRef { get => _OBS_OtherRef; set => SetValue(ref _OBS_OtherRef, value, "OBS_OtherRef"); }
        private string _OBS_OtherRef;

        /// <summary>
        /// OBS_ID is a string distinct from the key OBS_PK. Nothing in this mapping makes it unique
        /// or required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ID { get => _OBS_ID; set => SetValue(ref _OBS_ID, value, "OBS_ID"); }
        private string _OBS_ID;

        /// <summary>
        /// Unlike the Guid? columns whose names end in _REF, this one is a string.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Foreign_REF { get => _OBS_Foreign_REF; set => SetValue(ref _OBS_Foreign_REF, value, "OBS_Foreign_REF"); }
        private string _OBS_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Memo { get => _OBS_Memo; set => SetValue(ref _OBS_Memo, value, "OBS_Memo"); }
        private string _OBS_Memo;

        /// <summary>
        /// The sort order is an int? where null means unset, so any ordering by it has to decide
        /// where null rows go.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? OBS_SortOrder { get => _OBS_SortOrder; set => SetValue(ref _OBS_SortOrder, value, "OBS_SortOrder"); }
        private int? _OBS_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? OBS_SysData { get => _OBS_SysData; set => SetValue(ref _OBS_SysData, value, "OBS_SysData"); }
        private decimal? _OBS_SysData;

        /// <summary>
        /// OBS_Deleted and OBS_TimeStamp are both nullable dates that are stored as given. This
        /// class does not filter rows on them or fill them in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_Deleted { get => _OBS_Deleted; set => SetValue(ref _OBS_Deleted, value, "OBS_Deleted"); }
        private DateTime? _OBS_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? OBS_TimeStamp { get => _OBS_TimeStamp; set => SetValue(ref _OBS_TimeStamp, value, "OBS_TimeStamp"); }
        private DateTime? _OBS_TimeStamp;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_SoilVisible { get => _OBS_SoilVisible; set => SetValue(ref _OBS_SoilVisible, value, "OBS_SoilVisible"); }
        private bool? _OBS_SoilVisible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? OBS_InRoofSlab { get => _OBS_InRoofSlab; set => SetValue(ref _OBS_InRoofSlab, value, "OBS_InRoofSlab"); }
        private bool? _OBS_InRoofSlab;

        /// <summary>
        /// This scoring value is a string, not one of the decimal? score columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_ScoringValue { get => _OBS_ScoringValue; set => SetValue(ref _OBS_ScoringValue, value, "OBS_ScoringValue"); }
        private string _OBS_ScoringValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_JointVisible { get => _OBS_JointVisible; set => SetValue(ref _OBS_JointVisible, value, "OBS_JointVisible"); }
        private string _OBS_JointVisible;

        /// <summary>
        /// This is the last scalar column. The members after it are navigation properties that go
        /// through the relationship manager rather than through SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string OBS_Component { get => _OBS_Component; set => SetValue(ref _OBS_Component, value, "OBS_Component"); }
        private string _OBS_Component;

        /// <summary>
        /// This navigation uses the relationship FK_SECOBS_SECINSP in WCUSERModel with the target
        /// role SECINSP. Its code strings use the qualified form WCUSERModel.FK_SECOBS_SECINSP,
        /// which has to stay consistent with this attribute. ConnectToLateral and ParentInspection
        /// both read this property.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECOBS_SECINSP", "SECINSP")]
        public SECINSP SECINSP
        {
            // Each read looks up the EntityReference again; nothing is cached in this class. Value
            // is null when no inspection is attached or loaded, which is why ConnectToLateral
            // checks for null.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP").Value; }
            // Setting Value changes the related inspection through the same reference, and setting
            // null removes the link. The cast only succeeds because the object implements
            // IEntityWithRelationships.
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP").Value = value; }
        }

        /// <summary>
        /// This exposes the EntityReference itself rather than the inspection, so callers can use
        /// members of the reference such as Load and EntityKey.
        /// </summary>
        public EntityReference<SECINSP> SECINSPReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP"); }
            set
            {
                // A null assignment is ignored, so this setter can never clear the reference. A
                // non-null reference is handed to InitializeRelatedReference under the same
                // relationship and role names as the getter.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<SECINSP>("WCUSERModel.FK_SECOBS_SECINSP", "SECINSP", value);
                }
            }
        }

        /// <summary>
        /// This is the collection end of FK_SECOBSMM_SECOBS. The other end is SECOBSMM.SECOBS,
        /// which uses the same qualified relationship name with the role SECOBS.
        /// </summary>
        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_SECOBSMM_SECOBS", "SECOBSMM")]
        public EntityCollection<SECOBSMM> SECOBSMM
        {
            // This returns the live EntityCollection, so adding or removing media through it
            // changes the relationship. AssociatedMedia returns this same collection typed as
            // IEnumerable<IObservationMedia>.
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<SECOBSMM>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBSMM"); }
            set
            {
                // As with the inspection reference, null is ignored and a non-null collection is
                // passed to InitializeRelatedCollection.
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<SECOBSMM>("WCUSERModel.FK_SECOBSMM_SECOBS", "SECOBSMM", value);
                }
            }
        }
    }
}
