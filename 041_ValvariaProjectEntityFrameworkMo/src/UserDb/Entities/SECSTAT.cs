/*
 * Carries one SECSTAT row for the SECSTAT table, keyed by STA_PK, with no relationships
 * configured. Most columns are nullable decimals with the decimal(18, 6) type. Each score or grade
 * can therefore be absent on its own, and none keeps more than six decimal places.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy SECSTAT table: one property a column.</summary>
public class SECSTAT
{
    public Guid STA_PK { get; set; }
    public Guid? STA_TechAsst_REF { get; set; }
    public Guid? STA_Section_REF { get; set; }
    /// <summary>
    /// Required Guid whose middle part, Inspection, names no entity in the context.
    /// ConfigureProperties therefore links it to nothing, and the model does not check its value.
    /// </summary>
    public Guid STA_Inspection_FK { get; set; }
    public string STA_Type { get; set; }
    public Guid? STA_Catalog_REF { get; set; }
    public Guid? STA_Profile_REF { get; set; }
    public Guid? STA_Template_REF { get; set; }
    public Guid? STA_Valuator_REF { get; set; }
    public string STA_ValuationMethod { get; set; }
    public string STA_ValuationText { get; set; }
    public DateTime? STA_ValuationDate { get; set; }
    public string STA_LeadingDefect { get; set; }
    public decimal? STA_LeadingFactor { get; set; }
    public decimal? STA_SurveyLength { get; set; }
    public decimal? STA_SurveyLengthScore { get; set; }
    /// <summary>
    /// There are five numbered columns rather than a child table, so reading every grade score
    /// means touching STA_GradeScore1 through STA_GradeScore5 one by one.
    /// </summary>
    public decimal? STA_GradeScore1 { get; set; }
    public decimal? STA_GradeScore2 { get; set; }
    public decimal? STA_GradeScore3 { get; set; }
    public decimal? STA_GradeScore4 { get; set; }
    public decimal? STA_GradeScore5 { get; set; }
    /// <summary>
    /// Each Manu/Auto pair is two independent columns. The model keeps no rule between them, so
    /// code that reads such a value decides which of the two it uses.
    /// </summary>
    public decimal? STA_InterimScoreManu { get; set; }
    public decimal? STA_InterimScoreAuto { get; set; }
    public decimal? STA_InterimGradeManu { get; set; }
    public decimal? STA_InterimGradeAuto { get; set; }
    public decimal? STA_ScoreFactor { get; set; }
    public decimal? STA_ScoreFactorValue { get; set; }
    public decimal? STA_AdditionScore { get; set; }
    public decimal? STA_FinalScoreManu { get; set; }
    public decimal? STA_FinalScoreAuto { get; set; }
    public decimal? STA_FinalGradeManu { get; set; }
    public decimal? STA_FinalGradeAuto { get; set; }
    public string STA_FinalQuickScore { get; set; }
    public decimal? STA_DefectGrade { get; set; }
    public decimal? STA_HighestScore { get; set; }
    public decimal? STA_HighestGrade { get; set; }
    public decimal? STA_AverageGrade { get; set; }
    public decimal? STA_ManualGrade { get; set; }
    public decimal? STA_TotalScore { get; set; }
    public decimal? STA_PeakScore { get; set; }
    public decimal? STA_MeanScore { get; set; }
    public int? STA_DefectCount { get; set; }
    public decimal? STA_DefectLength { get; set; }
    public string STA_QuickScore { get; set; }
    public decimal? STA_OverallScore { get; set; }
    public decimal? STA_OverallGrade { get; set; }
    public decimal? STA_RatingIndex { get; set; }
    public decimal? STA_OverallIndex { get; set; }
    public decimal? STA_LoF { get; set; }
    public decimal? STA_CoF { get; set; }
    public long? STA_Control { get; set; }
    public string STA_Memo { get; set; }
    public int? STA_SortOrder { get; set; }
    public decimal? STA_SysData { get; set; }
    public DateTime? STA_Deleted { get; set; }
    public DateTime? STA_TimeStamp { get; set; }
}
