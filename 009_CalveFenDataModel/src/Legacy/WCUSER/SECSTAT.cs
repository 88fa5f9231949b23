namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using CalveFen.Data.Model.Abstracts;


    /// <summary>
    /// Klasse für das Datenmodell
    /// </summary>
    public class SECSTAT : DataModelBase 
    {
        /// <summary>
        /// The primary key for a table
        /// </summary>
        public Guid STA_PK { get { return GetPropertyValue<Guid>("STA_PK"); } set { SetPropertyValue(value, "STA_PK"); } }
        /// <summary>
        /// Nullable reference, as on SECREP.REP_TechAsst_REF. A rating row may exist without a
        /// technical assistant, so check HasValue before use.
        /// </summary>
        public Guid? STA_TechAsst_REF { get { return GetPropertyValue<Guid?>("STA_TechAsst_REF"); } set { SetPropertyValue(value, "STA_TechAsst_REF"); } }
        /// <summary>
        /// Nullable section reference. Unlike STA_Inspection_FK, a rating does not always carry a
        /// section.
        /// </summary>
        public Guid? STA_Section_REF { get { return GetPropertyValue<Guid?>("STA_Section_REF"); } set { SetPropertyValue(value, "STA_Section_REF"); } }
        /// <summary>
        /// Non-nullable inspection key. This is the one parent link every rating row is typed to
        /// carry, which distinguishes it from the nullable _REF references in this class.
        /// </summary>
        public Guid STA_Inspection_FK { get { return GetPropertyValue<Guid>("STA_Inspection_FK"); } set { SetPropertyValue(value, "STA_Inspection_FK"); } }
        /// <summary>
        /// Type descriptions for zonal calculation A-G1-G4-G5-G6-I
        /// </summary>
        public string STA_Type { get { return GetPropertyValue<string>("STA_Type"); } set { SetPropertyValue(value, "STA_Type"); } }
        /// <summary>
        /// Nullable reference. It stays null when no catalog has been assigned, and consumers must
        /// handle that case.
        /// </summary>
        public Guid? STA_Catalog_REF { get { return GetPropertyValue<Guid?>("STA_Catalog_REF"); } set { SetPropertyValue(value, "STA_Catalog_REF"); } }
        /// <summary>
        /// Foreign key to table SECPRO
        /// </summary>
        public Guid? STA_Profile_REF { get { return GetPropertyValue<Guid?>("STA_Profile_REF"); } set { SetPropertyValue(value, "STA_Profile_REF"); } }
        /// <summary>
        /// Foreign key to table SECPRO
        /// </summary>
        public Guid? STA_Template_REF { get { return GetPropertyValue<Guid?>("STA_Template_REF"); } set { SetPropertyValue(value, "STA_Template_REF"); } }
        /// <summary>
        /// Workspaces for valuation
        /// </summary>
        public Guid? STA_Valuator_REF { get { return GetPropertyValue<Guid?>("STA_Valuator_REF"); } set { SetPropertyValue(value, "STA_Valuator_REF"); } }
        /// <summary>
        /// Valuation variant
        /// </summary>
        public string STA_ValuationMethod { get { return GetPropertyValue<string>("STA_ValuationMethod"); } set { SetPropertyValue(value, "STA_ValuationMethod"); } }
        /// <summary>
        /// Integration of description texts in the evaluation
        /// </summary>
        public string STA_ValuationText { get { return GetPropertyValue<string>("STA_ValuationText"); } set { SetPropertyValue(value, "STA_ValuationText"); } }
        /// <summary>
        /// Date of last evaluation
        /// </summary>
        public DateTime? STA_ValuationDate { get { return GetPropertyValue<DateTime?>("STA_ValuationDate"); } set { SetPropertyValue(value, "STA_ValuationDate"); } }
        /// <summary>
        /// Description shortcut of the leading defect
        /// </summary>
        public string STA_LeadingDefect { get { return GetPropertyValue<string>("STA_LeadingDefect"); } set { SetPropertyValue(value, "STA_LeadingDefect"); } }
        /// <summary>
        /// Share in overall evaluation
        /// </summary>
        public decimal? STA_LeadingFactor { get { return GetPropertyValue<decimal?>("STA_LeadingFactor"); } set { SetPropertyValue(value, "STA_LeadingFactor"); } }
        /// <summary>
        /// Length of the zone (m)
        /// </summary>
        public decimal? STA_SurveyLength { get { return GetPropertyValue<decimal?>("STA_SurveyLength"); } set { SetPropertyValue(value, "STA_SurveyLength"); } }
        /// <summary>
        /// Length-related points
        /// </summary>
        public decimal? STA_SurveyLengthScore { get { return GetPropertyValue<decimal?>("STA_SurveyLengthScore"); } set { SetPropertyValue(value, "STA_SurveyLengthScore"); } }
        /// <summary>
        /// Absolute score for construction score 1
        /// </summary>
        public decimal? STA_GradeScore1 { get { return GetPropertyValue<decimal?>("STA_GradeScore1"); } set { SetPropertyValue(value, "STA_GradeScore1"); } }
        /// <summary>
        /// Absolute score for construction score 2
        /// </summary>
        public decimal? STA_GradeScore2 { get { return GetPropertyValue<decimal?>("STA_GradeScore2"); } set { SetPropertyValue(value, "STA_GradeScore2"); } }
        /// <summary>
        /// Absolute score for construction score 3
        /// </summary>
        public decimal? STA_GradeScore3 { get { return GetPropertyValue<decimal?>("STA_GradeScore3"); } set { SetPropertyValue(value, "STA_GradeScore3"); } }
        /// <summary>
        /// Absolute score for construction score 4
        /// </summary>
        public decimal? STA_GradeScore4 { get { return GetPropertyValue<decimal?>("STA_GradeScore4"); } set { SetPropertyValue(value, "STA_GradeScore4"); } }
        /// <summary>
        /// Absolute score for construction score 5
        /// </summary>
        public decimal? STA_GradeScore5 { get { return GetPropertyValue<decimal?>("STA_GradeScore5"); } set { SetPropertyValue(value, "STA_GradeScore5"); } }
        /// <summary>
        /// Points definition by hand
        /// </summary>
        public decimal? STA_InterimScoreManu { get { return GetPropertyValue<decimal?>("STA_InterimScoreManu"); } set { SetPropertyValue(value, "STA_InterimScoreManu"); } }
        /// <summary>
        /// Score calculated by ValvaRia
        /// </summary>
        public decimal? STA_InterimScoreAuto { get { return GetPropertyValue<decimal?>("STA_InterimScoreAuto"); } set { SetPropertyValue(value, "STA_InterimScoreAuto"); } }
        /// <summary>
        /// Definition of construction state by hand
        /// </summary>
        public decimal? STA_InterimGradeManu { get { return GetPropertyValue<decimal?>("STA_InterimGradeManu"); } set { SetPropertyValue(value, "STA_InterimGradeManu"); } }
        /// <summary>
        /// Level of construction according to points
        /// </summary>
        public decimal? STA_InterimGradeAuto { get { return GetPropertyValue<decimal?>("STA_InterimGradeAuto"); } set { SetPropertyValue(value, "STA_InterimGradeAuto"); } }
        /// <summary>
        /// Factor for component specific score
        /// </summary>
        public decimal? STA_ScoreFactor { get { return GetPropertyValue<decimal?>("STA_ScoreFactor"); } set { SetPropertyValue(value, "STA_ScoreFactor"); } }
        /// <summary>
        /// Score of the current status before the correction factor
        /// </summary>
        public decimal? STA_ScoreFactorValue { get { return GetPropertyValue<decimal?>("STA_ScoreFactorValue"); } set { SetPropertyValue(value, "STA_ScoreFactorValue"); } }
        /// <summary>
        /// Detection of lead damage
        /// </summary>
        public decimal? STA_AdditionScore { get { return GetPropertyValue<decimal?>("STA_AdditionScore"); } set { SetPropertyValue(value, "STA_AdditionScore"); } }
        /// <summary>
        /// Definition of total score by hand
        /// </summary>
        public decimal? STA_FinalScoreManu { get { return GetPropertyValue<decimal?>("STA_FinalScoreManu"); } set { SetPropertyValue(value, "STA_FinalScoreManu"); } }
        /// <summary>
        /// Overall score according to ValvaRia
        /// </summary>
        public decimal? STA_FinalScoreAuto { get { return GetPropertyValue<decimal?>("STA_FinalScoreAuto"); } set { SetPropertyValue(value, "STA_FinalScoreAuto"); } }
        /// <summary>
        /// Definition of overall score by hand
        /// </summary>
        public decimal? STA_FinalGradeManu { get { return GetPropertyValue<decimal?>("STA_FinalGradeManu"); } set { SetPropertyValue(value, "STA_FinalGradeManu"); } }
        /// <summary>
        /// Overall level of condition according to ValvaRia
        /// </summary>
        public decimal? STA_FinalGradeAuto { get { return GetPropertyValue<decimal?>("STA_FinalGradeAuto"); } set { SetPropertyValue(value, "STA_FinalGradeAuto"); } }
        /// <summary>
        /// Shortcut without calculation
        /// </summary>
        public string STA_FinalQuickScore { get { return GetPropertyValue<string>("STA_FinalQuickScore"); } set { SetPropertyValue(value, "STA_FinalQuickScore"); } }
        /// <summary>
        /// Max. Level for StateGroup W for infiltration
        /// </summary>
        public decimal? STA_DefectGrade { get { return GetPropertyValue<decimal?>("STA_DefectGrade"); } set { SetPropertyValue(value, "STA_DefectGrade"); } }
        /// <summary>
        /// Maximum value of the points for the selected zone
        /// </summary>
        public decimal? STA_HighestScore { get { return GetPropertyValue<decimal?>("STA_HighestScore"); } set { SetPropertyValue(value, "STA_HighestScore"); } }
        /// <summary>
        /// Maximum condition evaluation for the selected zone
        /// </summary>
        public decimal? STA_HighestGrade { get { return GetPropertyValue<decimal?>("STA_HighestGrade"); } set { SetPropertyValue(value, "STA_HighestGrade"); } }
        /// <summary>
        /// Mean evaluation for selected zone
        /// </summary>
        public decimal? STA_AverageGrade { get { return GetPropertyValue<decimal?>("STA_AverageGrade"); } set { SetPropertyValue(value, "STA_AverageGrade"); } }
        /// <summary>
        /// Shortcutted evaluation for selected area
        /// </summary>
        public decimal? STA_ManualGrade { get { return GetPropertyValue<decimal?>("STA_ManualGrade"); } set { SetPropertyValue(value, "STA_ManualGrade"); } }
        /// <summary>
        /// Sum of points of instances in selected zone
        /// </summary>
        public decimal? STA_TotalScore { get { return GetPropertyValue<decimal?>("STA_TotalScore"); } set { SetPropertyValue(value, "STA_TotalScore"); } }
        /// <summary>
        /// Single score for missing inspection
        /// </summary>
        public decimal? STA_PeakScore { get { return GetPropertyValue<decimal?>("STA_PeakScore"); } set { SetPropertyValue(value, "STA_PeakScore"); } }
        /// <summary>
        /// Average of the point values of all findings (total points / number of findings)
        /// </summary>
        public decimal? STA_MeanScore { get { return GetPropertyValue<decimal?>("STA_MeanScore"); } set { SetPropertyValue(value, "STA_MeanScore"); } }
        /// <summary>
        /// Quantity of StateGroup findings W for infiltration
        /// </summary>
        public int? STA_DefectCount { get { return GetPropertyValue<int?>("STA_DefectCount"); } set { SetPropertyValue(value, "STA_DefectCount"); } }
        /// <summary>
        /// Longitudinal measurement of StateGroup W for infiltration
        /// </summary>
        public decimal? STA_DefectLength { get { return GetPropertyValue<decimal?>("STA_DefectLength"); } set { SetPropertyValue(value, "STA_DefectLength"); } }
        /// <summary>
        /// Abbreviated score for QuickView
        /// </summary>
        public string STA_QuickScore { get { return GetPropertyValue<string>("STA_QuickScore"); } set { SetPropertyValue(value, "STA_QuickScore"); } }
        /// <summary>
        /// Desolation of total final score
        /// </summary>
        public decimal? STA_OverallScore { get { return GetPropertyValue<decimal?>("STA_OverallScore"); } set { SetPropertyValue(value, "STA_OverallScore"); } }
        /// <summary>
        /// Overall level of the individual pipe section in the test series
        /// </summary>
        public decimal? STA_OverallGrade { get { return GetPropertyValue<decimal?>("STA_OverallGrade"); } set { SetPropertyValue(value, "STA_OverallGrade"); } }
        /// <summary>
        /// Rating index (KI) for pipe section (STA_UI)
        /// </summary>
        public decimal? STA_RatingIndex { get { return GetPropertyValue<decimal?>("STA_RatingIndex"); } set { SetPropertyValue(value, "STA_RatingIndex"); } }
        /// <summary>
        /// Overall index (GI) for pipe section
        /// </summary>
        public decimal? STA_OverallIndex { get { return GetPropertyValue<decimal?>("STA_OverallIndex"); } set { SetPropertyValue(value, "STA_OverallIndex"); } }
        /// <summary>
        /// Probability factor (Fw) for core
        /// </summary>
        public decimal? STA_LoF { get { return GetPropertyValue<decimal?>("STA_LoF"); } set { SetPropertyValue(value, "STA_LoF"); } }
        /// <summary>
        /// Consequence factor (Fe)
        /// </summary>
        public decimal? STA_CoF { get { return GetPropertyValue<decimal?>("STA_CoF"); } set { SetPropertyValue(value, "STA_CoF"); } }
        /// <summary>
        /// Rehabilitation trigger
        /// </summary>
        public long? STA_Control { get { return GetPropertyValue<long?>("STA_Control"); } set { SetPropertyValue(value, "STA_Control"); } }
        /// <summary>
        /// Memo field
        /// </summary>
        public string STA_Memo { get { return GetPropertyValue<string>("STA_Memo"); } set { SetPropertyValue(value, "STA_Memo"); } }
        /// <summary>
        /// User sort order number
        /// </summary>
        public int? STA_SortOrder { get { return GetPropertyValue<int?>("STA_SortOrder"); } set { SetPropertyValue(value, "STA_SortOrder"); } }
        /// <summary>
        /// For internal use only
        /// </summary>
        public decimal? STA_SysData { get { return GetPropertyValue<decimal?>("STA_SysData"); } set { SetPropertyValue(value, "STA_SysData"); } }
        /// <summary>
        /// Nullable deletion date. A non-null value flags the rating as deleted while it stays in
        /// the store, so queries for current ratings must test it for null.
        /// </summary>
        public DateTime? STA_Deleted { get { return GetPropertyValue<DateTime?>("STA_Deleted"); } set { SetPropertyValue(value, "STA_Deleted"); } }
        /// <summary>
        /// Nullable timestamp, separate from STA_ValuationDate and STA_Deleted. Setting any one of
        /// these three dates leaves the other two unchanged.
        /// </summary>
        public DateTime? STA_TimeStamp { get { return GetPropertyValue<DateTime?>("STA_TimeStamp"); } set { SetPropertyValue(value, "STA_TimeStamp"); } }
        
        /// <summary>
        /// Standardkonstruktor für die Klasse
        /// </summary>
        public SECSTAT() 
        {
        }
    }
}
