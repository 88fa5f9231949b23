/*
 * Models one record, keyed by OBS_PK, as a flat set of typed properties over DataModelBase. Each
 * getter calls the base class's GetPropertyValue and each setter calls SetPropertyValue, both with
 * a type argument equal to the property's declared type, so the class declares no fields and any
 * storage or change handling lives in the base. Only OBS_PK and OBS_Inspection_FK are non-nullable
 * value types. Every other Guid, number, flag and date is nullable, so callers must treat null as
 * a normal state.
 */
using CalveFen.Data.Model.Abstracts;
using System; 

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// When a property's type changes, the declared type and both generic arguments on that line
    /// must change together, or the getter and setter may fail to compile or convert implicitly.
    /// </summary>
    public class NODOBS : DataModelBase
    { 
        /// <summary>
        /// This is a non-nullable Guid, so it cannot return null. What it returns before any
        /// assignment is decided by GetPropertyValue in the base class.
        /// </summary>
        public Guid OBS_PK { get => GetPropertyValue<Guid>(); set => SetPropertyValue<Guid>(value); }
        /// <summary>
        /// Unlike the optional _REF Guids further down, this link is non-nullable, so every
        /// instance carries some Guid here.
        /// </summary>
        public Guid OBS_Inspection_FK { get => GetPropertyValue<Guid>(); set => SetPropertyValue<Guid>(value); }
        /// <summary>
        /// Depth values are decimal? rather than double. They keep exact decimal digits and stay
        /// null when no depth is given, instead of falling back to zero.
        /// </summary>
        public decimal? OBS_Depth { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_DepthToGo { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        /// <summary>
        /// The two clock positions are separate int? values, and nothing here checks their range or
        /// relates one to the other.
        /// </summary>
        public int? OBS_ClockPos1 { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        public int? OBS_ClockPos2 { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        /// <summary>
        /// Text properties are plain strings that may be null, and no length or format check is
        /// applied at this level.
        /// </summary>
        public string OBS_Class { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_OpCode { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Observation { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_VideoCtr, OBS_FrameRate and OBS_TimeFrame are int?, while OBS_TimeCtr below is a
        /// string, so its contents are neither parsed nor checked here.
        /// </summary>
        public int? OBS_VideoCtr { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        public int? OBS_FrameRate { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        public int? OBS_TimeFrame { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        public string OBS_TimeCtr { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Char1 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Char2 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_C1_Value and OBS_C2_Value are decimal?, while the Q, U and O value groups that
        /// follow are strings, so only these two hold numbers.
        /// </summary>
        public decimal? OBS_C1_Value { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_C2_Value { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        /// <summary>
        /// The nine Q, U and O value properties are all independent strings, and each one is set on
        /// its own.
        /// </summary>
        public string OBS_Q1_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Q2_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Q3_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_U1_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_U2_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_U3_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_O1_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_O2_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_O3_Value { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_CD_Code1 and OBS_CD_Code2 are strings, while the length below is decimal?, so either
        /// can be set without the other.
        /// </summary>
        public string OBS_CD_Code1 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
         public string OBS_CD_Code2 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public decimal? OBS_ContDefectLength { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        /// <summary>
        /// OBS_Control is long?, which gives a 64-bit range where the int? properties above are
        /// 32-bit.
        /// </summary>
        public long? OBS_Control { get => GetPropertyValue<long?>(); set => SetPropertyValue<long?>(value); }
        /// <summary>
        /// The three At flags are bool?, so each has three states: true, false and null.
        /// </summary>
        public bool? OBS_AtJoint { get => GetPropertyValue<bool?>(); set => SetPropertyValue<bool?>(value); }
        public bool? OBS_AtLining { get => GetPropertyValue<bool?>(); set => SetPropertyValue<bool?>(value); }
        public bool? OBS_AtStep { get => GetPropertyValue<bool?>(); set => SetPropertyValue<bool?>(value); }
        /// <summary>
        /// OBS_Altitude through OBS_TangentAngle are decimal?, and no unit or range is enforced
        /// here.
        /// </summary>
        public decimal? OBS_Altitude { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_BendClkH { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_JointAngle { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_TangentAngle { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        /// <summary>
        /// Shape is held as a string rather than a geometry type, so any parsing is left to the
        /// code that reads it.
        /// </summary>
        public string OBS_Shape_WKT { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public decimal? OBS_WaterLevel { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        /// <summary>
        /// The three change properties are strings, not bool? like the At flags above.
        /// </summary>
        public string OBS_MaterialChange { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_ShapeChange { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_DimChange { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// These _REF properties are Guid?, so unlike the _FK link they may be absent. OBS_PartType
        /// sits beside OBS_Part_REF, but nothing ties the two together.
        /// </summary>
        public Guid? OBS_Part_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue<Guid?>(value); }
        public string OBS_PartType { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public Guid? OBS_Report_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue<Guid?>(value); }
        public Guid? OBS_Entry_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue<Guid?>(value); }
        public string OBS_Severity { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_RateValue is decimal?, while OBS_RateText and OBS_RateVisa are strings, so the
        /// numeric and text forms are set independently and can disagree.
        /// </summary>
        public decimal? OBS_RateValue { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public string OBS_RateText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_RateDate and OBS_DemandDate are DateTime?, and no DateTimeKind is fixed here, so
        /// callers decide whether the values are local or UTC.
        /// </summary>
        public DateTime? OBS_RateDate { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
        public string OBS_RateVisa { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Priority { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Demand { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public DateTime? OBS_DemandDate { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
        public string OBS_Observer { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// Grades and scores come in three groups, by suffix H, S and O. Each group has a decimal?
        /// grade, a decimal? score and a string text form of each, which makes four per group and
        /// twelve in all.
        /// </summary>
        public decimal? OBS_GradeH { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_ScoreH { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public string OBS_GradeHText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_ScoreHText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public decimal? OBS_GradeS { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_ScoreS { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public string OBS_GradeSText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_ScoreSText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public decimal? OBS_GradeO { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public decimal? OBS_ScoreO { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public string OBS_GradeOText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_ScoreOText { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_Class_REF and OBS_Code_REF are optional Guids stored apart from string properties
        /// such as OBS_Class, and nothing keeps them in step.
        /// </summary>
        public Guid? OBS_Class_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue<Guid?>(value); }
        public Guid? OBS_Code_REF { get => GetPropertyValue<Guid?>(); set => SetPropertyValue<Guid?>(value); }
        /// <summary>
        /// OBS_CodeTypeFlags is long?, so 64 bits are available if it is used as a bit set. This
        /// class neither reads nor combines any bits.
        /// </summary>
        public long? OBS_CodeTypeFlags { get => GetPropertyValue<long?>(); set => SetPropertyValue<long?>(value); }
        /// <summary>
        /// OBS_Spare1 to OBS_Spare10 are ten strings with identical handling, and no code in this
        /// document reads or writes them.
        /// </summary>
        public string OBS_Spare1 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare2 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare3 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare4 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare5 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare6 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare7 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare8 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare9 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Spare10 { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// The three status properties are free strings, and no allowed values are defined here.
        /// </summary>
        public string OBS_GAEBStatus { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_MERGEStatus { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_WORKStatus { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public decimal? OBS_Distance { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        public string OBS_OtherRef { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_ID { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_Foreign_REF is a string, unlike every other _REF property here, which is Guid?.
        /// </summary>
        public string OBS_Foreign_REF { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Memo { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        /// <summary>
        /// OBS_SortOrder is int?, so an unset order is null rather than zero, and callers that sort
        /// must decide where nulls go.
        /// </summary>
        public int? OBS_SortOrder { get => GetPropertyValue<int?>(); set => SetPropertyValue<int?>(value); }
        public decimal? OBS_SysData { get => GetPropertyValue<decimal?>(); set => SetPropertyValue<decimal?>(value); }
        /// <summary>
        /// OBS_Deleted is a DateTime? rather than a bool, and this class itself neither removes nor
        /// filters anything by it.
        /// </summary>
        public DateTime? OBS_Deleted { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
        public DateTime? OBS_TimeStamp { get => GetPropertyValue<DateTime?>(); set => SetPropertyValue<DateTime?>(value); }
        /// <summary>
        /// OBS_SoilVisible and OBS_InRoofSlab are bool?, while OBS_JointVisible below is a string,
        /// so the visibility properties are not typed alike.
        /// </summary>
        public bool? OBS_SoilVisible { get => GetPropertyValue<bool?>(); set => SetPropertyValue<bool?>(value); }
        public bool? OBS_InRoofSlab { get => GetPropertyValue<bool?>(); set => SetPropertyValue<bool?>(value); }
        /// <summary>
        /// OBS_ScoringValue is a string, unlike the decimal? grade and score properties above.
        /// </summary>
        public string OBS_ScoringValue { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_JointVisible { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); }
        public string OBS_Component { get => GetPropertyValue<string>(); set => SetPropertyValue<string>(value); } 
    }
}
