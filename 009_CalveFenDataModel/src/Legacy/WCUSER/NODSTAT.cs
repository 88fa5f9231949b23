/*
 * Exposes one NODSTAT record as typed properties backed by the DataModelBase helpers. Each getter
 * calls GetPropertyValue and each setter calls SetPropertyValue with a hand-written column-name
 * key, so the class keeps no fields and computes nothing. The many score, grade and index columns
 * are stored side by side, and no accessor derives one from another. STA_PK and STA_Inspection_FK
 * are the only non-nullable value types. Every other Guid, number and date may be null.
 */
using System;

using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Model for 'NODSTAT' table
    /// </summary>
    public class NODSTAT : DataModelBase
    {
        /// <summary>
        /// STA_PK is a plain Guid. As in the other models, the key string is repeated in get and
        /// set and must be changed in both places on any rename.
        /// </summary>
        public Guid STA_PK { get { return GetPropertyValue<Guid>("STA_PK"); } set { SetPropertyValue<Guid>(value, "STA_PK"); } }
        /// <summary>
        /// The _REF Guids (TechAsst, Node, Catalog, Profile, Template, Valuator) are all nullable,
        /// so each of these links is optional at the type level.
        /// </summary>
        public Guid? STA_TechAsst_REF { get { return GetPropertyValue<Guid?>("STA_TechAsst_REF"); } set { SetPropertyValue<Guid?>(value, "STA_TechAsst_REF"); } }
        public Guid? STA_Node_REF { get { return GetPropertyValue<Guid?>("STA_Node_REF"); } set { SetPropertyValue<Guid?>(value, "STA_Node_REF"); } }
        /// <summary>
        /// STA_Inspection_FK is non-nullable, so its type cannot express a record without an
        /// inspection link, unlike every _REF column here.
        /// </summary>
        public Guid STA_Inspection_FK { get { return GetPropertyValue<Guid>("STA_Inspection_FK"); } set { SetPropertyValue<Guid>(value, "STA_Inspection_FK"); } }
        public String STA_Type { get { return GetPropertyValue<String>("STA_Type"); } set { SetPropertyValue<String>(value, "STA_Type"); } }
        public Guid? STA_Catalog_REF { get { return GetPropertyValue<Guid?>("STA_Catalog_REF"); } set { SetPropertyValue<Guid?>(value, "STA_Catalog_REF"); } }
        public Guid? STA_Profile_REF { get { return GetPropertyValue<Guid?>("STA_Profile_REF"); } set { SetPropertyValue<Guid?>(value, "STA_Profile_REF"); } }
        public Guid? STA_Template_REF { get { return GetPropertyValue<Guid?>("STA_Template_REF"); } set { SetPropertyValue<Guid?>(value, "STA_Template_REF"); } }
        public Guid? STA_Valuator_REF { get { return GetPropertyValue<Guid?>("STA_Valuator_REF"); } set { SetPropertyValue<Guid?>(value, "STA_Valuator_REF"); } }
        /// <summary>
        /// The valuation method and text are free strings and the valuation date is a nullable
        /// DateTime. Nothing here checks that they are set together.
        /// </summary>
        public String STA_ValuationMethod { get { return GetPropertyValue<String>("STA_ValuationMethod"); } set { SetPropertyValue<String>(value, "STA_ValuationMethod"); } }
        public String STA_ValuationText { get { return GetPropertyValue<String>("STA_ValuationText"); } set { SetPropertyValue<String>(value, "STA_ValuationText"); } }
        public DateTime? STA_ValuationDate { get { return GetPropertyValue<DateTime?>("STA_ValuationDate"); } set { SetPropertyValue<DateTime?>(value, "STA_ValuationDate"); } }
        /// <summary>
        /// STA_LeadingDefect is text while STA_LeadingFactor is a nullable Decimal. They are
        /// separate keys, so setting one leaves the accessor for the other untouched.
        /// </summary>
        public String STA_LeadingDefect { get { return GetPropertyValue<String>("STA_LeadingDefect"); } set { SetPropertyValue<String>(value, "STA_LeadingDefect"); } }
        public Decimal? STA_LeadingFactor { get { return GetPropertyValue<Decimal?>("STA_LeadingFactor"); } set { SetPropertyValue<Decimal?>(value, "STA_LeadingFactor"); } }
        public Decimal? STA_SurveyLength { get { return GetPropertyValue<Decimal?>("STA_SurveyLength"); } set { SetPropertyValue<Decimal?>(value, "STA_SurveyLength"); } }
        public Decimal? STA_SurveyLengthScore { get { return GetPropertyValue<Decimal?>("STA_SurveyLengthScore"); } set { SetPropertyValue<Decimal?>(value, "STA_SurveyLengthScore"); } }
        /// <summary>
        /// The five grade scores are separate properties, not a collection. Code that loops over
        /// them must name each property or key string explicitly, and adding a sixth means adding a
        /// new accessor pair.
        /// </summary>
        public Decimal? STA_GradeScore1 { get { return GetPropertyValue<Decimal?>("STA_GradeScore1"); } set { SetPropertyValue<Decimal?>(value, "STA_GradeScore1"); } }
        public Decimal? STA_GradeScore2 { get { return GetPropertyValue<Decimal?>("STA_GradeScore2"); } set { SetPropertyValue<Decimal?>(value, "STA_GradeScore2"); } }
        public Decimal? STA_GradeScore3 { get { return GetPropertyValue<Decimal?>("STA_GradeScore3"); } set { SetPropertyValue<Decimal?>(value, "STA_GradeScore3"); } }
        public Decimal? STA_GradeScore4 { get { return GetPropertyValue<Decimal?>("STA_GradeScore4"); } set { SetPropertyValue<Decimal?>(value, "STA_GradeScore4"); } }
        public Decimal? STA_GradeScore5 { get { return GetPropertyValue<Decimal?>("STA_GradeScore5"); } set { SetPropertyValue<Decimal?>(value, "STA_GradeScore5"); } }
        /// <summary>
        /// Interim and final scores and grades come in Manu/Auto pairs stored under separate keys.
        /// No accessor here reads or writes its partner, so any rule that picks or reconciles the
        /// manual and automatic value lives outside this class.
        /// </summary>
        public Decimal? STA_InterimScoreManu { get { return GetPropertyValue<Decimal?>("STA_InterimScoreManu"); } set { SetPropertyValue<Decimal?>(value, "STA_InterimScoreManu"); } }
        public Decimal? STA_InterimScoreAuto { get { return GetPropertyValue<Decimal?>("STA_InterimScoreAuto"); } set { SetPropertyValue<Decimal?>(value, "STA_InterimScoreAuto"); } }
        public Decimal? STA_InterimGradeManu { get { return GetPropertyValue<Decimal?>("STA_InterimGradeManu"); } set { SetPropertyValue<Decimal?>(value, "STA_InterimGradeManu"); } }
        public Decimal? STA_InterimGradeAuto { get { return GetPropertyValue<Decimal?>("STA_InterimGradeAuto"); } set { SetPropertyValue<Decimal?>(value, "STA_InterimGradeAuto"); } }
        public Decimal? STA_ScoreFactor { get { return GetPropertyValue<Decimal?>("STA_ScoreFactor"); } set { SetPropertyValue<Decimal?>(value, "STA_ScoreFactor"); } }
        public Decimal? STA_ScoreFactorValue { get { return GetPropertyValue<Decimal?>("STA_ScoreFactorValue"); } set { SetPropertyValue<Decimal?>(value, "STA_ScoreFactorValue"); } }
        public Decimal? STA_AdditionScore { get { return GetPropertyValue<Decimal?>("STA_AdditionScore"); } set { SetPropertyValue<Decimal?>(value, "STA_AdditionScore"); } }
        public Decimal? STA_FinalScoreManu { get { return GetPropertyValue<Decimal?>("STA_FinalScoreManu"); } set { SetPropertyValue<Decimal?>(value, "STA_FinalScoreManu"); } }
        public Decimal? STA_FinalScoreAuto { get { return GetPropertyValue<Decimal?>("STA_FinalScoreAuto"); } set { SetPropertyValue<Decimal?>(value, "STA_FinalScoreAuto"); } }
        public Decimal? STA_FinalGradeManu { get { return GetPropertyValue<Decimal?>("STA_FinalGradeManu"); } set { SetPropertyValue<Decimal?>(value, "STA_FinalGradeManu"); } }
        public Decimal? STA_FinalGradeAuto { get { return GetPropertyValue<Decimal?>("STA_FinalGradeAuto"); } set { SetPropertyValue<Decimal?>(value, "STA_FinalGradeAuto"); } }
        /// <summary>
        /// STA_FinalQuickScore, like STA_QuickScore below, is typed as String, unlike the Decimal?
        /// scores around it, so it cannot be compared numerically without parsing.
        /// </summary>
        public String STA_FinalQuickScore { get { return GetPropertyValue<String>("STA_FinalQuickScore"); } set { SetPropertyValue<String>(value, "STA_FinalQuickScore"); } }
        public Decimal? STA_DefectGrade { get { return GetPropertyValue<Decimal?>("STA_DefectGrade"); } set { SetPropertyValue<Decimal?>(value, "STA_DefectGrade"); } }
        /// <summary>
        /// The highest, average, total, peak and mean values are stored columns, not computed here
        /// from the grade scores. They can disagree with those scores unless the code that sets
        /// them keeps them in step.
        /// </summary>
        public Decimal? STA_HighestScore { get { return GetPropertyValue<Decimal?>("STA_HighestScore"); } set { SetPropertyValue<Decimal?>(value, "STA_HighestScore"); } }
        public Decimal? STA_HighestGrade { get { return GetPropertyValue<Decimal?>("STA_HighestGrade"); } set { SetPropertyValue<Decimal?>(value, "STA_HighestGrade"); } }
        public Decimal? STA_AverageGrade { get { return GetPropertyValue<Decimal?>("STA_AverageGrade"); } set { SetPropertyValue<Decimal?>(value, "STA_AverageGrade"); } }
        public Decimal? STA_ManualGrade { get { return GetPropertyValue<Decimal?>("STA_ManualGrade"); } set { SetPropertyValue<Decimal?>(value, "STA_ManualGrade"); } }
        public Decimal? STA_TotalScore { get { return GetPropertyValue<Decimal?>("STA_TotalScore"); } set { SetPropertyValue<Decimal?>(value, "STA_TotalScore"); } }
        public Decimal? STA_PeakScore { get { return GetPropertyValue<Decimal?>("STA_PeakScore"); } set { SetPropertyValue<Decimal?>(value, "STA_PeakScore"); } }
        public Decimal? STA_MeanScore { get { return GetPropertyValue<Decimal?>("STA_MeanScore"); } set { SetPropertyValue<Decimal?>(value, "STA_MeanScore"); } }
        /// <summary>
        /// STA_DefectCount is a nullable Int32, while STA_DefectLength is a nullable Decimal, so
        /// averaging length per defect must handle a null or zero count.
        /// </summary>
        public Int32? STA_DefectCount { get { return GetPropertyValue<Int32?>("STA_DefectCount"); } set { SetPropertyValue<Int32?>(value, "STA_DefectCount"); } }
        public Decimal? STA_DefectLength { get { return GetPropertyValue<Decimal?>("STA_DefectLength"); } set { SetPropertyValue<Decimal?>(value, "STA_DefectLength"); } }
        public String STA_QuickScore { get { return GetPropertyValue<String>("STA_QuickScore"); } set { SetPropertyValue<String>(value, "STA_QuickScore"); } }
        public Decimal? STA_OverallGrade { get { return GetPropertyValue<Decimal?>("STA_OverallGrade"); } set { SetPropertyValue<Decimal?>(value, "STA_OverallGrade"); } }
        public Decimal? STA_OverallScore { get { return GetPropertyValue<Decimal?>("STA_OverallScore"); } set { SetPropertyValue<Decimal?>(value, "STA_OverallScore"); } }
        public Decimal? STA_RatingIndex { get { return GetPropertyValue<Decimal?>("STA_RatingIndex"); } set { SetPropertyValue<Decimal?>(value, "STA_RatingIndex"); } }
        public Decimal? STA_OverallIndex { get { return GetPropertyValue<Decimal?>("STA_OverallIndex"); } set { SetPropertyValue<Decimal?>(value, "STA_OverallIndex"); } }
        public Decimal? STA_LoF { get { return GetPropertyValue<Decimal?>("STA_LoF"); } set { SetPropertyValue<Decimal?>(value, "STA_LoF"); } }
        public Decimal? STA_CoF { get { return GetPropertyValue<Decimal?>("STA_CoF"); } set { SetPropertyValue<Decimal?>(value, "STA_CoF"); } }
        /// <summary>
        /// STA_Control is the only Int64? property in this class. Assigning it to an Int32 would
        /// need an explicit, possibly overflowing, conversion.
        /// </summary>
        public Int64? STA_Control { get { return GetPropertyValue<Int64?>("STA_Control"); } set { SetPropertyValue<Int64?>(value, "STA_Control"); } }
        public String STA_Memo { get { return GetPropertyValue<String>("STA_Memo"); } set { SetPropertyValue<String>(value, "STA_Memo"); } }
        /// <summary>
        /// STA_SortOrder is nullable, so any ordering by it must decide where records without a
        /// value fall.
        /// </summary>
        public Int32? STA_SortOrder { get { return GetPropertyValue<Int32?>("STA_SortOrder"); } set { SetPropertyValue<Int32?>(value, "STA_SortOrder"); } }
        public Decimal? STA_SysData { get { return GetPropertyValue<Decimal?>("STA_SysData"); } set { SetPropertyValue<Decimal?>(value, "STA_SysData"); } }
        /// <summary>
        /// Both dates are nullable DateTime values, so callers must test for null before comparing
        /// them.
        /// </summary>
        public DateTime? STA_Deleted { get { return GetPropertyValue<DateTime?>("STA_Deleted"); } set { SetPropertyValue<DateTime?>(value, "STA_Deleted"); } }
        public DateTime? STA_TimeStamp { get { return GetPropertyValue<DateTime?>("STA_TimeStamp"); } set { SetPropertyValue<DateTime?>(value, "STA_TimeStamp"); } }
    }
}
