// Generated from the NODSTAT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODSTAT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODSTAT")]
    [Serializable]
    public partial class NODSTAT : TrackedEntity
    {
        /// <summary>
        /// Holds one row of the NODSTAT table of the WCUSERModel entity model, with one property
        /// for each column, most of them decimal? score and grade values. Getters return the
        /// private backing fields directly. Setters pass the field by reference, the new value and
        /// the column name as a literal string to the inherited SetValue. STA_PK is the only key,
        /// and STA_PK and STA_Inspection_FK are the only non-nullable columns. No property computes
        /// another, so scores, grades and totals hold only what callers assign.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid STA_PK { get => _STA_PK; set => SetValue(ref _STA_PK, value, "STA_PK"); }
        private Guid _STA_PK;

        /// <summary>
        /// STA_TechAsst_REF and STA_Node_REF are both nullable, so a row may carry neither. Among
        /// the Guid references, only STA_Inspection_FK below is required.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_TechAsst_REF { get => _STA_TechAsst_REF; set => SetValue(ref _STA_TechAsst_REF, value, "STA_TechAsst_REF"); }
        private Guid? _STA_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Node_REF { get => _STA_Node_REF; set => SetValue(ref _STA_Node_REF, value, "STA_Node_REF"); }
        private Guid? _STA_Node_REF;

        /// <summary>
        /// STA_Inspection_FK is a non-nullable Guid marked IsNullable = false, so every row carries
        /// a value for it, whereas the _REF columns around it may be null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid STA_Inspection_FK { get => _STA_Inspection_FK; set => SetValue(ref _STA_Inspection_FK, value, "STA_Inspection_FK"); }
        private Guid _STA_Inspection_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_Type { get => _STA_Type; set => SetValue(ref _STA_Type, value, "STA_Type"); }
        private string _STA_Type;

        /// <summary>
        /// The catalog, profile, template and valuator references are four independent Guid?
        /// columns. In this class, setting one has no effect on the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Catalog_REF { get => _STA_Catalog_REF; set => SetValue(ref _STA_Catalog_REF, value, "STA_Catalog_REF"); }
        private Guid? _STA_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Profile_REF { get => _STA_Profile_REF; set => SetValue(ref _STA_Profile_REF, value, "STA_Profile_REF"); }
        private Guid? _STA_Profile_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Template_REF { get => _STA_Template_REF; set => SetValue(ref _STA_Template_REF, value, "STA_Template_REF"); }
        private Guid? _STA_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Valuator_REF { get => _STA_Valuator_REF; set => SetValue(ref _STA_Valuator_REF, value, "STA_Valuator_REF"); }
        private Guid? _STA_Valuator_REF;

        /// <summary>
        /// STA_ValuationMethod and STA_ValuationText are nullable strings stored as assigned, with
        /// STA_ValuationDate alongside as a separate DateTime?.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_ValuationMethod { get => _STA_ValuationMethod; set => SetValue(ref _STA_ValuationMethod, value, "STA_ValuationMethod"); }
        private string _STA_ValuationMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_ValuationText { get => _STA_ValuationText; set => SetValue(ref _STA_ValuationText, value, "STA_ValuationText"); }
        private string _STA_ValuationText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? STA_ValuationDate { get => _STA_ValuationDate; set => SetValue(ref _STA_ValuationDate, value, "STA_ValuationDate"); }
        private DateTime? _STA_ValuationDate;

        /// <summary>
        /// STA_LeadingDefect is text while STA_LeadingFactor below is decimal?. They are separate
        /// columns with no link kept here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_LeadingDefect { get => _STA_LeadingDefect; set => SetValue(ref _STA_LeadingDefect, value, "STA_LeadingDefect"); }
        private string _STA_LeadingDefect;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_LeadingFactor { get => _STA_LeadingFactor; set => SetValue(ref _STA_LeadingFactor, value, "STA_LeadingFactor"); }
        private decimal? _STA_LeadingFactor;

        /// <summary>
        /// STA_SurveyLength and STA_SurveyLengthScore are separate decimal? columns. This class
        /// stores the score and does not derive it from the length.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_SurveyLength { get => _STA_SurveyLength; set => SetValue(ref _STA_SurveyLength, value, "STA_SurveyLength"); }
        private decimal? _STA_SurveyLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_SurveyLengthScore { get => _STA_SurveyLengthScore; set => SetValue(ref _STA_SurveyLengthScore, value, "STA_SurveyLengthScore"); }
        private decimal? _STA_SurveyLengthScore;

        /// <summary>
        /// The five GradeScore columns are separate properties rather than a collection, so code
        /// that loops over them must list STA_GradeScore1 to STA_GradeScore5 by name. Each may be
        /// null on its own.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore1 { get => _STA_GradeScore1; set => SetValue(ref _STA_GradeScore1, value, "STA_GradeScore1"); }
        private decimal? _STA_GradeScore1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore2 { get => _STA_GradeScore2; set => SetValue(ref _STA_GradeScore2, value, "STA_GradeScore2"); }
        private decimal? _STA_GradeScore2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore3 { get => _STA_GradeScore3; set => SetValue(ref _STA_GradeScore3, value, "STA_GradeScore3"); }
        private decimal? _STA_GradeScore3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore4 { get => _STA_GradeScore4; set => SetValue(ref _STA_GradeScore4, value, "STA_GradeScore4"); }
        private decimal? _STA_GradeScore4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore5 { get => _STA_GradeScore5; set => SetValue(ref _STA_GradeScore5, value, "STA_GradeScore5"); }
        private decimal? _STA_GradeScore5;

        /// <summary>
        /// Interim and final values come in Manu and Auto pairs, each a separate decimal?. This
        /// class neither chooses between them nor copies one into the other, so a reader must pick
        /// the column it wants and handle a null in either.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimScoreManu { get => _STA_InterimScoreManu; set => SetValue(ref _STA_InterimScoreManu, value, "STA_InterimScoreManu"); }
        private decimal? _STA_InterimScoreManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimScoreAuto { get => _STA_InterimScoreAuto; set => SetValue(ref _STA_InterimScoreAuto, value, "STA_InterimScoreAuto"); }
        private decimal? _STA_InterimScoreAuto;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimGradeManu { get => _STA_InterimGradeManu; set => SetValue(ref _STA_InterimGradeManu, value, "STA_InterimGradeManu"); }
        private decimal? _STA_InterimGradeManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimGradeAuto { get => _STA_InterimGradeAuto; set => SetValue(ref _STA_InterimGradeAuto, value, "STA_InterimGradeAuto"); }
        private decimal? _STA_InterimGradeAuto;

        /// <summary>
        /// STA_ScoreFactor and STA_ScoreFactorValue are both decimal? and are stored as given. No
        /// product or relation between them is computed here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_ScoreFactor { get => _STA_ScoreFactor; set => SetValue(ref _STA_ScoreFactor, value, "STA_ScoreFactor"); }
        private decimal? _STA_ScoreFactor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_ScoreFactorValue { get => _STA_ScoreFactorValue; set => SetValue(ref _STA_ScoreFactorValue, value, "STA_ScoreFactorValue"); }
        private decimal? _STA_ScoreFactorValue;

        /// <summary>
        /// STA_AdditionScore is stored on its own, and the final score columns below are plain
        /// stored values that do not take it in.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_AdditionScore { get => _STA_AdditionScore; set => SetValue(ref _STA_AdditionScore, value, "STA_AdditionScore"); }
        private decimal? _STA_AdditionScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalScoreManu { get => _STA_FinalScoreManu; set => SetValue(ref _STA_FinalScoreManu, value, "STA_FinalScoreManu"); }
        private decimal? _STA_FinalScoreManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalScoreAuto { get => _STA_FinalScoreAuto; set => SetValue(ref _STA_FinalScoreAuto, value, "STA_FinalScoreAuto"); }
        private decimal? _STA_FinalScoreAuto;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalGradeManu { get => _STA_FinalGradeManu; set => SetValue(ref _STA_FinalGradeManu, value, "STA_FinalGradeManu"); }
        private decimal? _STA_FinalGradeManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalGradeAuto { get => _STA_FinalGradeAuto; set => SetValue(ref _STA_FinalGradeAuto, value, "STA_FinalGradeAuto"); }
        private decimal? _STA_FinalGradeAuto;

        /// <summary>
        /// STA_FinalQuickScore is typed string, unlike the decimal? score columns around it, so it
        /// cannot be compared numerically without parsing. STA_QuickScore below is a string too.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_FinalQuickScore { get => _STA_FinalQuickScore; set => SetValue(ref _STA_FinalQuickScore, value, "STA_FinalQuickScore"); }
        private string _STA_FinalQuickScore;

        /// <summary>
        /// STA_DefectGrade is a decimal? like the other grade columns, so null stays distinct from
        /// 0.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_DefectGrade { get => _STA_DefectGrade; set => SetValue(ref _STA_DefectGrade, value, "STA_DefectGrade"); }
        private decimal? _STA_DefectGrade;

        /// <summary>
        /// STA_HighestScore and STA_HighestGrade hold whatever is assigned. This class does not
        /// keep them as the maximum of the GradeScore or any other columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_HighestScore { get => _STA_HighestScore; set => SetValue(ref _STA_HighestScore, value, "STA_HighestScore"); }
        private decimal? _STA_HighestScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_HighestGrade { get => _STA_HighestGrade; set => SetValue(ref _STA_HighestGrade, value, "STA_HighestGrade"); }
        private decimal? _STA_HighestGrade;

        /// <summary>
        /// STA_AverageGrade and STA_ManualGrade are likewise independent stored values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_AverageGrade { get => _STA_AverageGrade; set => SetValue(ref _STA_AverageGrade, value, "STA_AverageGrade"); }
        private decimal? _STA_AverageGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_ManualGrade { get => _STA_ManualGrade; set => SetValue(ref _STA_ManualGrade, value, "STA_ManualGrade"); }
        private decimal? _STA_ManualGrade;

        /// <summary>
        /// STA_TotalScore, STA_PeakScore and STA_MeanScore are stored columns, not sums or means
        /// computed from other properties.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_TotalScore { get => _STA_TotalScore; set => SetValue(ref _STA_TotalScore, value, "STA_TotalScore"); }
        private decimal? _STA_TotalScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_PeakScore { get => _STA_PeakScore; set => SetValue(ref _STA_PeakScore, value, "STA_PeakScore"); }
        private decimal? _STA_PeakScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_MeanScore { get => _STA_MeanScore; set => SetValue(ref _STA_MeanScore, value, "STA_MeanScore"); }
        private decimal? _STA_MeanScore;

        /// <summary>
        /// STA_DefectCount is int? while STA_DefectLength is decimal?, and in both a null (no
        /// value) and 0 are different states.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? STA_DefectCount { get => _STA_DefectCount; set => SetValue(ref _STA_DefectCount, value, "STA_DefectCount"); }
        private int? _STA_DefectCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_DefectLength { get => _STA_DefectLength; set => SetValue(ref _STA_DefectLength, value, "STA_DefectLength"); }
        private decimal? _STA_DefectLength;

        /// <summary>
        /// STA_QuickScore, like STA_FinalQuickScore, is a nullable string rather than a number.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_QuickScore { get => _STA_QuickScore; set => SetValue(ref _STA_QuickScore, value, "STA_QuickScore"); }
        private string _STA_QuickScore;

        /// <summary>
        /// STA_OverallGrade, STA_OverallScore, STA_RatingIndex and STA_OverallIndex are separate
        /// decimal? columns, and none is derived from the others here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_OverallGrade { get => _STA_OverallGrade; set => SetValue(ref _STA_OverallGrade, value, "STA_OverallGrade"); }
        private decimal? _STA_OverallGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_OverallScore { get => _STA_OverallScore; set => SetValue(ref _STA_OverallScore, value, "STA_OverallScore"); }
        private decimal? _STA_OverallScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_RatingIndex { get => _STA_RatingIndex; set => SetValue(ref _STA_RatingIndex, value, "STA_RatingIndex"); }
        private decimal? _STA_RatingIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_OverallIndex { get => _STA_OverallIndex; set => SetValue(ref _STA_OverallIndex, value, "STA_OverallIndex"); }
        private decimal? _STA_OverallIndex;

        /// <summary>
        /// STA_LoF and STA_CoF are separate decimal? columns, each set independently through
        /// SetValue.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_LoF { get => _STA_LoF; set => SetValue(ref _STA_LoF, value, "STA_LoF"); }
        private decimal? _STA_LoF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_CoF { get => _STA_CoF; set => SetValue(ref _STA_CoF, value, "STA_CoF"); }
        private decimal? _STA_CoF;

        /// <summary>
        /// STA_Control is the only long? column in these row types, so reading it into an int can
        /// overflow.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? STA_Control { get => _STA_Control; set => SetValue(ref _STA_Control, value, "STA_Control"); }
        private long? _STA_Control;

        /// <summary>
        /// STA_Memo is a nullable string with no length limit given by its attribute.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_Memo { get => _STA_Memo; set => SetValue(ref _STA_Memo, value, "STA_Memo"); }
        private string _STA_Memo;

        /// <summary>
        /// STA_SortOrder is int?, so rows without a value hold null rather than 0, and code sorting
        /// by it must place nulls itself.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? STA_SortOrder { get => _STA_SortOrder; set => SetValue(ref _STA_SortOrder, value, "STA_SortOrder"); }
        private int? _STA_SortOrder;

        /// <summary>
        /// STA_SysData is decimal?, the same type used for the SysData column of NODREP and NODSOC.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_SysData { get => _STA_SysData; set => SetValue(ref _STA_SysData, value, "STA_SysData"); }
        private decimal? _STA_SysData;

        /// <summary>
        /// STA_Deleted is a nullable DateTime that this class never fills on its own. It changes
        /// only when assigned through its setter or its backing field.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? STA_Deleted { get => _STA_Deleted; set => SetValue(ref _STA_Deleted, value, "STA_Deleted"); }
        private DateTime? _STA_Deleted;

        /// <summary>
        /// STA_TimeStamp, the last column, is also a plain DateTime? written through SetValue with
        /// no special handling here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? STA_TimeStamp { get => _STA_TimeStamp; set => SetValue(ref _STA_TimeStamp, value, "STA_TimeStamp"); }
        private DateTime? _STA_TimeStamp;
    }
}
