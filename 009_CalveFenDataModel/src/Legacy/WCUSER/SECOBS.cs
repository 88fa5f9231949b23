/*
 * Holds one observation record as a flat set of typed properties, each of which reads and writes
 * its value through the GetPropertyValue and SetPropertyValue methods inherited from
 * DataModelBase, passing the property's own name from nameof as the key. The properties do not
 * call each other and share no fields declared here, so they can be set in any order. OBS_PK and
 * OBS_Inspection_FK are the only members declared with a non-nullable type, both Guid. Every other
 * property is nullable, so null is a valid stored value for each of them.
 */
using System;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER;

/// <summary>
/// NS-BW observation
/// </summary>
public class SECOBS : DataModelBase
{
	/// <inheritdoc/>
	public Guid OBS_PK
	{
		// The type argument of GetPropertyValue is kept equal to the declared property type in
		// every getter of this class. Guid here has no '?', unlike most properties below, so if
		// the declared type changes, this argument must change with it.
		get => GetPropertyValue<Guid>(nameof(OBS_PK));
		// nameof produces the exact string "OBS_PK", so the getter and setter always use the same
		// key. Renaming the property with a refactoring tool updates both calls together, which a
		// hand-typed string would not.
		set => SetPropertyValue(value, nameof(OBS_PK));
	}
	/// <inheritdoc/>
	public Guid OBS_Inspection_FK
	{
		// OBS_Inspection_FK is the second of the two non-nullable properties, alongside OBS_PK.
		// Both are Guid, so nothing in this class lets them hold null.
		get => GetPropertyValue<Guid>(nameof(OBS_Inspection_FK));
		set => SetPropertyValue(value, nameof(OBS_Inspection_FK));
	}
	/// <inheritdoc/>
	public Guid? OBS_StartPoint_REF
	{
		// OBS_StartPoint_REF and OBS_EndPoint_REF are independent Guid? values. This class does
		// not require both or neither to be set, and it does not check that they differ.
		get => GetPropertyValue<Guid?>(nameof(OBS_StartPoint_REF));
		set => SetPropertyValue(value, nameof(OBS_StartPoint_REF));
	}
	/// <inheritdoc/>
	public Guid? OBS_EndPoint_REF
	{
		get => GetPropertyValue<Guid?>(nameof(OBS_EndPoint_REF));
		set => SetPropertyValue(value, nameof(OBS_EndPoint_REF));
	}
	/// <inheritdoc/>
	public int? OBS_ReverseInsp
	{
		// OBS_ReverseInsp is declared int? rather than bool. The setter accepts any int or null,
		// including values other than 0 and 1.
		get => GetPropertyValue<int?>(nameof(OBS_ReverseInsp));
		set => SetPropertyValue(value, nameof(OBS_ReverseInsp));
	}
	/// <inheritdoc/>
	public decimal? OBS_Distance
	{
		// OBS_Distance and OBS_DistanceToGo are separate decimal? values. No code in this class
		// derives one from the other, so changing one leaves the other as it was.
		get => GetPropertyValue<decimal?>(nameof(OBS_Distance));
		set => SetPropertyValue(value, nameof(OBS_Distance));
	}
	/// <inheritdoc/>
	public decimal? OBS_DistanceToGo
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_DistanceToGo));
		set => SetPropertyValue(value, nameof(OBS_DistanceToGo));
	}
	/// <inheritdoc/>
	public string? OBS_Class
	{
		// For string? properties, null and "" are distinct values to the setter. This class
		// neither rejects, trims nor normalises either one.
		get => GetPropertyValue<string?>(nameof(OBS_Class));
		set => SetPropertyValue(value, nameof(OBS_Class));
	}
	/// <inheritdoc/>
	public string? OBS_OpCode
	{
		get => GetPropertyValue<string?>(nameof(OBS_OpCode));
		set => SetPropertyValue(value, nameof(OBS_OpCode));
	}
	/// <inheritdoc/>
	public string? OBS_Observation
	{
		get => GetPropertyValue<string?>(nameof(OBS_Observation));
		set => SetPropertyValue(value, nameof(OBS_Observation));
	}
	/// <inheritdoc/>
	public int? OBS_VideoCtr
	{
		// OBS_VideoCtr, OBS_FrameRate and OBS_TimeFrame are int?, while OBS_TimeCtr further down
		// is string?. This class does no conversion between the numeric properties and the text
		// one.
		get => GetPropertyValue<int?>(nameof(OBS_VideoCtr));
		set => SetPropertyValue(value, nameof(OBS_VideoCtr));
	}
	/// <inheritdoc/>
	public int? OBS_FrameRate
	{
		get => GetPropertyValue<int?>(nameof(OBS_FrameRate));
		set => SetPropertyValue(value, nameof(OBS_FrameRate));
	}
	/// <inheritdoc/>
	public int? OBS_TimeFrame
	{
		get => GetPropertyValue<int?>(nameof(OBS_TimeFrame));
		set => SetPropertyValue(value, nameof(OBS_TimeFrame));
	}
	/// <inheritdoc/>
	public string? OBS_TimeCtr
	{
		get => GetPropertyValue<string?>(nameof(OBS_TimeCtr));
		set => SetPropertyValue(value, nameof(OBS_TimeCtr));
	}
	/// <inheritdoc/>
	public int? OBS_ClockPos1
	{
		// OBS_ClockPos1 and OBS_ClockPos2 are int? with no range check here. Any int, negative or
		// large, is stored as given.
		get => GetPropertyValue<int?>(nameof(OBS_ClockPos1));
		set => SetPropertyValue(value, nameof(OBS_ClockPos1));
	}
	/// <inheritdoc/>
	public int? OBS_ClockPos2
	{
		get => GetPropertyValue<int?>(nameof(OBS_ClockPos2));
		set => SetPropertyValue(value, nameof(OBS_ClockPos2));
	}
	/// <inheritdoc/>
	public string? OBS_Char1
	{
		// OBS_Char1 and OBS_Char2 are stored apart from OBS_C1_Value and OBS_C2_Value. Setting one
		// of them leaves its numbered decimal companion unchanged.
		get => GetPropertyValue<string?>(nameof(OBS_Char1));
		set => SetPropertyValue(value, nameof(OBS_Char1));
	}
	/// <inheritdoc/>
	public string? OBS_Char2
	{
		get => GetPropertyValue<string?>(nameof(OBS_Char2));
		set => SetPropertyValue(value, nameof(OBS_Char2));
	}
	/// <inheritdoc/>
	public decimal? OBS_C1_Value
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_C1_Value));
		set => SetPropertyValue(value, nameof(OBS_C1_Value));
	}
	/// <inheritdoc/>
	public decimal? OBS_C2_Value
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_C2_Value));
		set => SetPropertyValue(value, nameof(OBS_C2_Value));
	}
	/// <inheritdoc/>
	public string? OBS_Q1_Value
	{
		// The Q, U and O groups each have three string? slots numbered 1 to 3, each under its own
		// name key, so writing OBS_Q1_Value never affects OBS_U1_Value or OBS_O1_Value.
		get => GetPropertyValue<string?>(nameof(OBS_Q1_Value));
		set => SetPropertyValue(value, nameof(OBS_Q1_Value));
	}
	/// <inheritdoc/>
	public string? OBS_Q2_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_Q2_Value));
		set => SetPropertyValue(value, nameof(OBS_Q2_Value));
	}
	/// <inheritdoc/>
	public string? OBS_Q3_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_Q3_Value));
		set => SetPropertyValue(value, nameof(OBS_Q3_Value));
	}
	/// <inheritdoc/>
	public string? OBS_U1_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_U1_Value));
		set => SetPropertyValue(value, nameof(OBS_U1_Value));
	}
	/// <inheritdoc/>
	public string? OBS_U2_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_U2_Value));
		set => SetPropertyValue(value, nameof(OBS_U2_Value));
	}
	/// <inheritdoc/>
	public string? OBS_U3_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_U3_Value));
		set => SetPropertyValue(value, nameof(OBS_U3_Value));
	}
	/// <inheritdoc/>
	public string? OBS_O1_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_O1_Value));
		set => SetPropertyValue(value, nameof(OBS_O1_Value));
	}
	/// <inheritdoc/>
	public string? OBS_O2_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_O2_Value));
		set => SetPropertyValue(value, nameof(OBS_O2_Value));
	}
	/// <inheritdoc/>
	public string? OBS_O3_Value
	{
		get => GetPropertyValue<string?>(nameof(OBS_O3_Value));
		set => SetPropertyValue(value, nameof(OBS_O3_Value));
	}
	/// <inheritdoc/>
	public string? OBS_CD_Code1
	{
		// OBS_CD_Code1 and OBS_CD_Code2 are independent string? values with no pairing rule
		// enforced in this class.
		get => GetPropertyValue<string?>(nameof(OBS_CD_Code1));
		set => SetPropertyValue(value, nameof(OBS_CD_Code1));
	}
	/// <inheritdoc/>
	public string? OBS_CD_Code2
	{
		get => GetPropertyValue<string?>(nameof(OBS_CD_Code2));
		set => SetPropertyValue(value, nameof(OBS_CD_Code2));
	}
	/// <inheritdoc/>
	public decimal? OBS_ContDefectLength
	{
		// OBS_ContDefectLength is decimal? and carries no unit or range check in this class. A
		// negative value or 0 is stored as given.
		get => GetPropertyValue<decimal?>(nameof(OBS_ContDefectLength));
		set => SetPropertyValue(value, nameof(OBS_ContDefectLength));
	}
	/// <inheritdoc/>
	public long? OBS_Control
	{
		// OBS_Control is long?, which gives a 64-bit range. A value such as 3,000,000,000 fits
		// here but would overflow the int? properties, whose maximum is 2,147,483,647.
		get => GetPropertyValue<long?>(nameof(OBS_Control));
		set => SetPropertyValue(value, nameof(OBS_Control));
	}
	/// <inheritdoc/>
	public bool? OBS_AtJoint
	{
		// bool? has three states: true, false and null. Code reading OBS_AtJoint or OBS_AtLining
		// has to handle null separately from false.
		get => GetPropertyValue<bool?>(nameof(OBS_AtJoint));
		set => SetPropertyValue(value, nameof(OBS_AtJoint));
	}
	/// <inheritdoc/>
	public bool? OBS_AtLining
	{
		get => GetPropertyValue<bool?>(nameof(OBS_AtLining));
		set => SetPropertyValue(value, nameof(OBS_AtLining));
	}
	/// <inheritdoc/>
	public decimal? OBS_Altitude
	{
		// OBS_Altitude, OBS_BendClkH, OBS_JointAngle and OBS_TangentAngle are plain decimal?
		// values. This class does no unit conversion and does not wrap angles into a range.
		get => GetPropertyValue<decimal?>(nameof(OBS_Altitude));
		set => SetPropertyValue(value, nameof(OBS_Altitude));
	}
	/// <inheritdoc/>
	public decimal? OBS_BendClkH
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_BendClkH));
		set => SetPropertyValue(value, nameof(OBS_BendClkH));
	}
	/// <inheritdoc/>
	public decimal? OBS_JointAngle
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_JointAngle));
		set => SetPropertyValue(value, nameof(OBS_JointAngle));
	}
	/// <inheritdoc/>
	public decimal? OBS_TangentAngle
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_TangentAngle));
		set => SetPropertyValue(value, nameof(OBS_TangentAngle));
	}
	/// <inheritdoc/>
	public string? OBS_Shape_WKT
	{
		// OBS_Shape_WKT is held as an ordinary string?. Nothing here parses or validates its
		// content before it is stored.
		get => GetPropertyValue<string?>(nameof(OBS_Shape_WKT));
		set => SetPropertyValue(value, nameof(OBS_Shape_WKT));
	}
	/// <inheritdoc/>
	public decimal? OBS_WaterLevel
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_WaterLevel));
		set => SetPropertyValue(value, nameof(OBS_WaterLevel));
	}
	/// <inheritdoc/>
	public string? OBS_MaterialChange
	{
		// OBS_MaterialChange, OBS_ShapeChange and OBS_DimChange are free string? values. Setting
		// one has no effect on the others.
		get => GetPropertyValue<string?>(nameof(OBS_MaterialChange));
		set => SetPropertyValue(value, nameof(OBS_MaterialChange));
	}
	/// <inheritdoc/>
	public string? OBS_ShapeChange
	{
		get => GetPropertyValue<string?>(nameof(OBS_ShapeChange));
		set => SetPropertyValue(value, nameof(OBS_ShapeChange));
	}
	/// <inheritdoc/>
	public string? OBS_DimChange
	{
		get => GetPropertyValue<string?>(nameof(OBS_DimChange));
		set => SetPropertyValue(value, nameof(OBS_DimChange));
	}
	/// <inheritdoc/>
	public Guid? OBS_Report_REF
	{
		// Each *_REF property from here to OBS_ConnectedNode_REF is a separate Guid?. Null stands
		// for no reference, and no cross-checking happens in this class.
		get => GetPropertyValue<Guid?>(nameof(OBS_Report_REF));
		set => SetPropertyValue(value, nameof(OBS_Report_REF));
	}
	/// <inheritdoc/>
	public Guid? OBS_LateralSection_REF
	{
		get => GetPropertyValue<Guid?>(nameof(OBS_LateralSection_REF));
		set => SetPropertyValue(value, nameof(OBS_LateralSection_REF));
	}
	/// <inheritdoc/>
	public Guid? OBS_Entry_REF
	{
		get => GetPropertyValue<Guid?>(nameof(OBS_Entry_REF));
		set => SetPropertyValue(value, nameof(OBS_Entry_REF));
	}
	/// <inheritdoc/>
	public Guid? OBS_ConnectedNode_REF
	{
		get => GetPropertyValue<Guid?>(nameof(OBS_ConnectedNode_REF));
		set => SetPropertyValue(value, nameof(OBS_ConnectedNode_REF));
	}
	/// <inheritdoc/>
	public string? OBS_Severity
	{
		get => GetPropertyValue<string?>(nameof(OBS_Severity));
		set => SetPropertyValue(value, nameof(OBS_Severity));
	}
	/// <inheritdoc/>
	public decimal? OBS_RateValue
	{
		// OBS_RateValue is decimal? while OBS_RateText is string?. The class keeps the two apart,
		// so a caller that needs them to agree must set both.
		get => GetPropertyValue<decimal?>(nameof(OBS_RateValue));
		set => SetPropertyValue(value, nameof(OBS_RateValue));
	}
	/// <inheritdoc/>
	public string? OBS_RateText
	{
		get => GetPropertyValue<string?>(nameof(OBS_RateText));
		set => SetPropertyValue(value, nameof(OBS_RateText));
	}
	/// <inheritdoc/>
	public DateTime? OBS_RateDate
	{
		// DateTime? properties such as OBS_RateDate and OBS_DemandDate are not defaulted to the
		// current time. They stay null until a caller assigns them.
		get => GetPropertyValue<DateTime?>(nameof(OBS_RateDate));
		set => SetPropertyValue(value, nameof(OBS_RateDate));
	}
	/// <inheritdoc/>
	public string? OBS_RateVisa
	{
		get => GetPropertyValue<string?>(nameof(OBS_RateVisa));
		set => SetPropertyValue(value, nameof(OBS_RateVisa));
	}
	/// <inheritdoc/>
	public string? OBS_Priority
	{
		get => GetPropertyValue<string?>(nameof(OBS_Priority));
		set => SetPropertyValue(value, nameof(OBS_Priority));
	}
	/// <inheritdoc/>
	public string? OBS_Demand
	{
		get => GetPropertyValue<string?>(nameof(OBS_Demand));
		set => SetPropertyValue(value, nameof(OBS_Demand));
	}
	/// <inheritdoc/>
	public DateTime? OBS_DemandDate
	{
		get => GetPropertyValue<DateTime?>(nameof(OBS_DemandDate));
		set => SetPropertyValue(value, nameof(OBS_DemandDate));
	}
	/// <inheritdoc/>
	public string? OBS_Observer
	{
		get => GetPropertyValue<string?>(nameof(OBS_Observer));
		set => SetPropertyValue(value, nameof(OBS_Observer));
	}
	/// <inheritdoc/>
	public decimal? OBS_GradeH
	{
		// Each of the H, S and O groups pairs a decimal? grade and score with string? text forms.
		// Setting OBS_GradeH to 3, for example, leaves OBS_GradeHText exactly as it was, because
		// no code in this class links them.
		get => GetPropertyValue<decimal?>(nameof(OBS_GradeH));
		set => SetPropertyValue(value, nameof(OBS_GradeH));
	}
	/// <inheritdoc/>
	public decimal? OBS_ScoreH
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_ScoreH));
		set => SetPropertyValue(value, nameof(OBS_ScoreH));
	}
	/// <inheritdoc/>
	public string? OBS_GradeHText
	{
		get => GetPropertyValue<string?>(nameof(OBS_GradeHText));
		set => SetPropertyValue(value, nameof(OBS_GradeHText));
	}
	/// <inheritdoc/>
	public string? OBS_ScoreHText
	{
		get => GetPropertyValue<string?>(nameof(OBS_ScoreHText));
		set => SetPropertyValue(value, nameof(OBS_ScoreHText));
	}
	/// <inheritdoc/>
	public decimal? OBS_GradeS
	{
		// OBS_GradeS and OBS_ScoreS follow the same pattern as the H group above, and each value
		// sits under its own key.
		get => GetPropertyValue<decimal?>(nameof(OBS_GradeS));
		set => SetPropertyValue(value, nameof(OBS_GradeS));
	}
	/// <inheritdoc/>
	public decimal? OBS_ScoreS
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_ScoreS));
		set => SetPropertyValue(value, nameof(OBS_ScoreS));
	}
	/// <inheritdoc/>
	public string? OBS_GradeSText
	{
		get => GetPropertyValue<string?>(nameof(OBS_GradeSText));
		set => SetPropertyValue(value, nameof(OBS_GradeSText));
	}
	/// <inheritdoc/>
	public string? OBS_ScoreSText
	{
		get => GetPropertyValue<string?>(nameof(OBS_ScoreSText));
		set => SetPropertyValue(value, nameof(OBS_ScoreSText));
	}
	/// <inheritdoc/>
	public decimal? OBS_GradeO
	{
		// OBS_GradeO and OBS_ScoreO complete the third group. No combined grade or score is
		// computed from the three groups in this class.
		get => GetPropertyValue<decimal?>(nameof(OBS_GradeO));
		set => SetPropertyValue(value, nameof(OBS_GradeO));
	}
	/// <inheritdoc/>
	public decimal? OBS_ScoreO
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_ScoreO));
		set => SetPropertyValue(value, nameof(OBS_ScoreO));
	}
	/// <inheritdoc/>
	public string? OBS_GradeOText
	{
		get => GetPropertyValue<string?>(nameof(OBS_GradeOText));
		set => SetPropertyValue(value, nameof(OBS_GradeOText));
	}
	/// <inheritdoc/>
	public string? OBS_ScoreOText
	{
		get => GetPropertyValue<string?>(nameof(OBS_ScoreOText));
		set => SetPropertyValue(value, nameof(OBS_ScoreOText));
	}
	/// <inheritdoc/>
	public Guid? OBS_Class_REF
	{
		// OBS_Class_REF is a Guid?, separate from the string? property OBS_Class declared earlier.
		// Changing either one leaves the other untouched.
		get => GetPropertyValue<Guid?>(nameof(OBS_Class_REF));
		set => SetPropertyValue(value, nameof(OBS_Class_REF));
	}
	/// <inheritdoc/>
	public Guid? OBS_Code_REF
	{
		get => GetPropertyValue<Guid?>(nameof(OBS_Code_REF));
		set => SetPropertyValue(value, nameof(OBS_Code_REF));
	}
	/// <inheritdoc/>
	public long? OBS_CodeTypeFlags
	{
		// OBS_CodeTypeFlags is long?, so it can hold any 64-bit value. This class defines no named
		// bits and does no masking.
		get => GetPropertyValue<long?>(nameof(OBS_CodeTypeFlags));
		set => SetPropertyValue(value, nameof(OBS_CodeTypeFlags));
	}
	/// <inheritdoc/>
	public string? OBS_Spare1
	{
		// OBS_Spare1 to OBS_Spare10 are ten string? slots handled the same way. Each nameof key is
		// distinct, so OBS_Spare1 and OBS_Spare10 never share storage despite the common prefix.
		get => GetPropertyValue<string?>(nameof(OBS_Spare1));
		set => SetPropertyValue(value, nameof(OBS_Spare1));
	}
	/// <inheritdoc/>
	public string? OBS_Spare2
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare2));
		set => SetPropertyValue(value, nameof(OBS_Spare2));
	}
	/// <inheritdoc/>
	public string? OBS_Spare3
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare3));
		set => SetPropertyValue(value, nameof(OBS_Spare3));
	}
	/// <inheritdoc/>
	public string? OBS_Spare4
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare4));
		set => SetPropertyValue(value, nameof(OBS_Spare4));
	}
	/// <inheritdoc/>
	public string? OBS_Spare5
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare5));
		set => SetPropertyValue(value, nameof(OBS_Spare5));
	}
	/// <inheritdoc/>
	public string? OBS_Spare6
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare6));
		set => SetPropertyValue(value, nameof(OBS_Spare6));
	}
	/// <inheritdoc/>
	public string? OBS_Spare7
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare7));
		set => SetPropertyValue(value, nameof(OBS_Spare7));
	}
	/// <inheritdoc/>
	public string? OBS_Spare8
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare8));
		set => SetPropertyValue(value, nameof(OBS_Spare8));
	}
	/// <inheritdoc/>
	public string? OBS_Spare9
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare9));
		set => SetPropertyValue(value, nameof(OBS_Spare9));
	}
	/// <inheritdoc/>
	public string? OBS_Spare10
	{
		get => GetPropertyValue<string?>(nameof(OBS_Spare10));
		set => SetPropertyValue(value, nameof(OBS_Spare10));
	}
	/// <inheritdoc/>
	public string? OBS_GAEBStatus
	{
		// OBS_GAEBStatus, OBS_MERGEStatus and OBS_WORKStatus are unconstrained strings. No list of
		// allowed values is enforced here.
		get => GetPropertyValue<string?>(nameof(OBS_GAEBStatus));
		set => SetPropertyValue(value, nameof(OBS_GAEBStatus));
	}
	/// <inheritdoc/>
	public string? OBS_MERGEStatus
	{
		get => GetPropertyValue<string?>(nameof(OBS_MERGEStatus));
		set => SetPropertyValue(value, nameof(OBS_MERGEStatus));
	}
	/// <inheritdoc/>
	public string? OBS_WORKStatus
	{
		get => GetPropertyValue<string?>(nameof(OBS_WORKStatus));
		set => SetPropertyValue(value, nameof(OBS_WORKStatus));
	}
	/// <inheritdoc/>
	public string? OBS_OtherRef
	{
		get => GetPropertyValue<string?>(nameof(OBS_OtherRef));
		set => SetPropertyValue(value, nameof(OBS_OtherRef));
	}
	/// <inheritdoc/>
	public string? OBS_ID
	{
		// OBS_ID is a string? and sits apart from the Guid key OBS_PK. No code in this class keeps
		// the two consistent.
		get => GetPropertyValue<string?>(nameof(OBS_ID));
		set => SetPropertyValue(value, nameof(OBS_ID));
	}
	/// <inheritdoc/>
	public string? OBS_Foreign_REF
	{
		get => GetPropertyValue<string?>(nameof(OBS_Foreign_REF));
		set => SetPropertyValue(value, nameof(OBS_Foreign_REF));
	}
	/// <inheritdoc/>
	public string? OBS_Memo
	{
		get => GetPropertyValue<string?>(nameof(OBS_Memo));
		set => SetPropertyValue(value, nameof(OBS_Memo));
	}
	/// <inheritdoc/>
	public int? OBS_SortOrder
	{
		// OBS_SortOrder is int? with no default and no uniqueness check across records. Ordering
		// is left entirely to the caller.
		get => GetPropertyValue<int?>(nameof(OBS_SortOrder));
		set => SetPropertyValue(value, nameof(OBS_SortOrder));
	}
	/// <inheritdoc/>
	public decimal? OBS_SysData
	{
		get => GetPropertyValue<decimal?>(nameof(OBS_SysData));
		set => SetPropertyValue(value, nameof(OBS_SysData));
	}
	/// <inheritdoc/>
	public DateTime? OBS_Deleted
	{
		// OBS_Deleted is a nullable date, not a bool. Null and a date value are the only two kinds
		// of state it can hold.
		get => GetPropertyValue<DateTime?>(nameof(OBS_Deleted));
		set => SetPropertyValue(value, nameof(OBS_Deleted));
	}
	/// <inheritdoc/>
	public DateTime? OBS_TimeStamp
	{
		// No code in this class updates OBS_TimeStamp when another property is set.
		get => GetPropertyValue<DateTime?>(nameof(OBS_TimeStamp));
		set => SetPropertyValue(value, nameof(OBS_TimeStamp));
	}
	/// <inheritdoc/>
	public bool? OBS_SoilVisible
	{
		// OBS_SoilVisible and OBS_InRoofSlab are bool?, while OBS_JointVisible below is string?.
		// Callers must read these similarly named properties differently.
		get => GetPropertyValue<bool?>(nameof(OBS_SoilVisible));
		set => SetPropertyValue(value, nameof(OBS_SoilVisible));
	}
	/// <inheritdoc/>
	public bool? OBS_InRoofSlab
	{
		get => GetPropertyValue<bool?>(nameof(OBS_InRoofSlab));
		set => SetPropertyValue(value, nameof(OBS_InRoofSlab));
	}
	/// <inheritdoc/>
	public string? OBS_ScoringValue
	{
		get => GetPropertyValue<string?>(nameof(OBS_ScoringValue));
		set => SetPropertyValue(value, nameof(OBS_ScoringValue));
	}
	/// <inheritdoc/>
	public string? OBS_JointVisible
	{
		get => GetPropertyValue<string?>(nameof(OBS_JointVisible));
		set => SetPropertyValue(value, nameof(OBS_JointVisible));
	}
	/// <inheritdoc/>
	public string? OBS_Component
	{
		// OBS_Component is the last property and follows the same getter and setter pattern as the
		// rest of the class.
		get => GetPropertyValue<string?>(nameof(OBS_Component));
		set => SetPropertyValue(value, nameof(OBS_Component));
	}
}
