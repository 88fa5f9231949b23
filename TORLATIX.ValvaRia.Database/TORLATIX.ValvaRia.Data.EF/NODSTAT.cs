// Generated from the NODSTAT table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODSTAT row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODSTAT")]
    [Serializable]
    public partial class NODSTAT : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid STA_PK
        {
            get { return _STA_PK; }
            set
            {
                if (_STA_PK != value)
                {
                    ReportPropertyChanging("STA_PK");
                    _STA_PK = value;
                    ReportPropertyChanged("STA_PK");
                }
            }
        }
        private Guid _STA_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_TechAsst_REF
        {
            get { return _STA_TechAsst_REF; }
            set
            {
                if (_STA_TechAsst_REF != value)
                {
                    ReportPropertyChanging("STA_TechAsst_REF");
                    _STA_TechAsst_REF = value;
                    ReportPropertyChanged("STA_TechAsst_REF");
                }
            }
        }
        private Guid? _STA_TechAsst_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Node_REF
        {
            get { return _STA_Node_REF; }
            set
            {
                if (_STA_Node_REF != value)
                {
                    ReportPropertyChanging("STA_Node_REF");
                    _STA_Node_REF = value;
                    ReportPropertyChanged("STA_Node_REF");
                }
            }
        }
        private Guid? _STA_Node_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid STA_Inspection_FK
        {
            get { return _STA_Inspection_FK; }
            set
            {
                if (_STA_Inspection_FK != value)
                {
                    ReportPropertyChanging("STA_Inspection_FK");
                    _STA_Inspection_FK = value;
                    ReportPropertyChanged("STA_Inspection_FK");
                }
            }
        }
        private Guid _STA_Inspection_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_Type
        {
            get { return _STA_Type; }
            set
            {
                if (_STA_Type != value)
                {
                    ReportPropertyChanging("STA_Type");
                    _STA_Type = value;
                    ReportPropertyChanged("STA_Type");
                }
            }
        }
        private string _STA_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Catalog_REF
        {
            get { return _STA_Catalog_REF; }
            set
            {
                if (_STA_Catalog_REF != value)
                {
                    ReportPropertyChanging("STA_Catalog_REF");
                    _STA_Catalog_REF = value;
                    ReportPropertyChanged("STA_Catalog_REF");
                }
            }
        }
        private Guid? _STA_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Profile_REF
        {
            get { return _STA_Profile_REF; }
            set
            {
                if (_STA_Profile_REF != value)
                {
                    ReportPropertyChanging("STA_Profile_REF");
                    _STA_Profile_REF = value;
                    ReportPropertyChanged("STA_Profile_REF");
                }
            }
        }
        private Guid? _STA_Profile_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Template_REF
        {
            get { return _STA_Template_REF; }
            set
            {
                if (_STA_Template_REF != value)
                {
                    ReportPropertyChanging("STA_Template_REF");
                    _STA_Template_REF = value;
                    ReportPropertyChanged("STA_Template_REF");
                }
            }
        }
        private Guid? _STA_Template_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? STA_Valuator_REF
        {
            get { return _STA_Valuator_REF; }
            set
            {
                if (_STA_Valuator_REF != value)
                {
                    ReportPropertyChanging("STA_Valuator_REF");
                    _STA_Valuator_REF = value;
                    ReportPropertyChanged("STA_Valuator_REF");
                }
            }
        }
        private Guid? _STA_Valuator_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_ValuationMethod
        {
            get { return _STA_ValuationMethod; }
            set
            {
                if (_STA_ValuationMethod != value)
                {
                    ReportPropertyChanging("STA_ValuationMethod");
                    _STA_ValuationMethod = value;
                    ReportPropertyChanged("STA_ValuationMethod");
                }
            }
        }
        private string _STA_ValuationMethod;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_ValuationText
        {
            get { return _STA_ValuationText; }
            set
            {
                if (_STA_ValuationText != value)
                {
                    ReportPropertyChanging("STA_ValuationText");
                    _STA_ValuationText = value;
                    ReportPropertyChanged("STA_ValuationText");
                }
            }
        }
        private string _STA_ValuationText;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? STA_ValuationDate
        {
            get { return _STA_ValuationDate; }
            set
            {
                if (_STA_ValuationDate != value)
                {
                    ReportPropertyChanging("STA_ValuationDate");
                    _STA_ValuationDate = value;
                    ReportPropertyChanged("STA_ValuationDate");
                }
            }
        }
        private DateTime? _STA_ValuationDate;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_LeadingDefect
        {
            get { return _STA_LeadingDefect; }
            set
            {
                if (_STA_LeadingDefect != value)
                {
                    ReportPropertyChanging("STA_LeadingDefect");
                    _STA_LeadingDefect = value;
                    ReportPropertyChanged("STA_LeadingDefect");
                }
            }
        }
        private string _STA_LeadingDefect;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_LeadingFactor
        {
            get { return _STA_LeadingFactor; }
            set
            {
                if (_STA_LeadingFactor != value)
                {
                    ReportPropertyChanging("STA_LeadingFactor");
                    _STA_LeadingFactor = value;
                    ReportPropertyChanged("STA_LeadingFactor");
                }
            }
        }
        private decimal? _STA_LeadingFactor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_SurveyLength
        {
            get { return _STA_SurveyLength; }
            set
            {
                if (_STA_SurveyLength != value)
                {
                    ReportPropertyChanging("STA_SurveyLength");
                    _STA_SurveyLength = value;
                    ReportPropertyChanged("STA_SurveyLength");
                }
            }
        }
        private decimal? _STA_SurveyLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_SurveyLengthScore
        {
            get { return _STA_SurveyLengthScore; }
            set
            {
                if (_STA_SurveyLengthScore != value)
                {
                    ReportPropertyChanging("STA_SurveyLengthScore");
                    _STA_SurveyLengthScore = value;
                    ReportPropertyChanged("STA_SurveyLengthScore");
                }
            }
        }
        private decimal? _STA_SurveyLengthScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore1
        {
            get { return _STA_GradeScore1; }
            set
            {
                if (_STA_GradeScore1 != value)
                {
                    ReportPropertyChanging("STA_GradeScore1");
                    _STA_GradeScore1 = value;
                    ReportPropertyChanged("STA_GradeScore1");
                }
            }
        }
        private decimal? _STA_GradeScore1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore2
        {
            get { return _STA_GradeScore2; }
            set
            {
                if (_STA_GradeScore2 != value)
                {
                    ReportPropertyChanging("STA_GradeScore2");
                    _STA_GradeScore2 = value;
                    ReportPropertyChanged("STA_GradeScore2");
                }
            }
        }
        private decimal? _STA_GradeScore2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore3
        {
            get { return _STA_GradeScore3; }
            set
            {
                if (_STA_GradeScore3 != value)
                {
                    ReportPropertyChanging("STA_GradeScore3");
                    _STA_GradeScore3 = value;
                    ReportPropertyChanged("STA_GradeScore3");
                }
            }
        }
        private decimal? _STA_GradeScore3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore4
        {
            get { return _STA_GradeScore4; }
            set
            {
                if (_STA_GradeScore4 != value)
                {
                    ReportPropertyChanging("STA_GradeScore4");
                    _STA_GradeScore4 = value;
                    ReportPropertyChanged("STA_GradeScore4");
                }
            }
        }
        private decimal? _STA_GradeScore4;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_GradeScore5
        {
            get { return _STA_GradeScore5; }
            set
            {
                if (_STA_GradeScore5 != value)
                {
                    ReportPropertyChanging("STA_GradeScore5");
                    _STA_GradeScore5 = value;
                    ReportPropertyChanged("STA_GradeScore5");
                }
            }
        }
        private decimal? _STA_GradeScore5;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimScoreManu
        {
            get { return _STA_InterimScoreManu; }
            set
            {
                if (_STA_InterimScoreManu != value)
                {
                    ReportPropertyChanging("STA_InterimScoreManu");
                    _STA_InterimScoreManu = value;
                    ReportPropertyChanged("STA_InterimScoreManu");
                }
            }
        }
        private decimal? _STA_InterimScoreManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimScoreAuto
        {
            get { return _STA_InterimScoreAuto; }
            set
            {
                if (_STA_InterimScoreAuto != value)
                {
                    ReportPropertyChanging("STA_InterimScoreAuto");
                    _STA_InterimScoreAuto = value;
                    ReportPropertyChanged("STA_InterimScoreAuto");
                }
            }
        }
        private decimal? _STA_InterimScoreAuto;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimGradeManu
        {
            get { return _STA_InterimGradeManu; }
            set
            {
                if (_STA_InterimGradeManu != value)
                {
                    ReportPropertyChanging("STA_InterimGradeManu");
                    _STA_InterimGradeManu = value;
                    ReportPropertyChanged("STA_InterimGradeManu");
                }
            }
        }
        private decimal? _STA_InterimGradeManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_InterimGradeAuto
        {
            get { return _STA_InterimGradeAuto; }
            set
            {
                if (_STA_InterimGradeAuto != value)
                {
                    ReportPropertyChanging("STA_InterimGradeAuto");
                    _STA_InterimGradeAuto = value;
                    ReportPropertyChanged("STA_InterimGradeAuto");
                }
            }
        }
        private decimal? _STA_InterimGradeAuto;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_ScoreFactor
        {
            get { return _STA_ScoreFactor; }
            set
            {
                if (_STA_ScoreFactor != value)
                {
                    ReportPropertyChanging("STA_ScoreFactor");
                    _STA_ScoreFactor = value;
                    ReportPropertyChanged("STA_ScoreFactor");
                }
            }
        }
        private decimal? _STA_ScoreFactor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_ScoreFactorValue
        {
            get { return _STA_ScoreFactorValue; }
            set
            {
                if (_STA_ScoreFactorValue != value)
                {
                    ReportPropertyChanging("STA_ScoreFactorValue");
                    _STA_ScoreFactorValue = value;
                    ReportPropertyChanged("STA_ScoreFactorValue");
                }
            }
        }
        private decimal? _STA_ScoreFactorValue;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_AdditionScore
        {
            get { return _STA_AdditionScore; }
            set
            {
                if (_STA_AdditionScore != value)
                {
                    ReportPropertyChanging("STA_AdditionScore");
                    _STA_AdditionScore = value;
                    ReportPropertyChanged("STA_AdditionScore");
                }
            }
        }
        private decimal? _STA_AdditionScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalScoreManu
        {
            get { return _STA_FinalScoreManu; }
            set
            {
                if (_STA_FinalScoreManu != value)
                {
                    ReportPropertyChanging("STA_FinalScoreManu");
                    _STA_FinalScoreManu = value;
                    ReportPropertyChanged("STA_FinalScoreManu");
                }
            }
        }
        private decimal? _STA_FinalScoreManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalScoreAuto
        {
            get { return _STA_FinalScoreAuto; }
            set
            {
                if (_STA_FinalScoreAuto != value)
                {
                    ReportPropertyChanging("STA_FinalScoreAuto");
                    _STA_FinalScoreAuto = value;
                    ReportPropertyChanged("STA_FinalScoreAuto");
                }
            }
        }
        private decimal? _STA_FinalScoreAuto;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalGradeManu
        {
            get { return _STA_FinalGradeManu; }
            set
            {
                if (_STA_FinalGradeManu != value)
                {
                    ReportPropertyChanging("STA_FinalGradeManu");
                    _STA_FinalGradeManu = value;
                    ReportPropertyChanged("STA_FinalGradeManu");
                }
            }
        }
        private decimal? _STA_FinalGradeManu;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_FinalGradeAuto
        {
            get { return _STA_FinalGradeAuto; }
            set
            {
                if (_STA_FinalGradeAuto != value)
                {
                    ReportPropertyChanging("STA_FinalGradeAuto");
                    _STA_FinalGradeAuto = value;
                    ReportPropertyChanged("STA_FinalGradeAuto");
                }
            }
        }
        private decimal? _STA_FinalGradeAuto;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_FinalQuickScore
        {
            get { return _STA_FinalQuickScore; }
            set
            {
                if (_STA_FinalQuickScore != value)
                {
                    ReportPropertyChanging("STA_FinalQuickScore");
                    _STA_FinalQuickScore = value;
                    ReportPropertyChanged("STA_FinalQuickScore");
                }
            }
        }
        private string _STA_FinalQuickScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_DefectGrade
        {
            get { return _STA_DefectGrade; }
            set
            {
                if (_STA_DefectGrade != value)
                {
                    ReportPropertyChanging("STA_DefectGrade");
                    _STA_DefectGrade = value;
                    ReportPropertyChanged("STA_DefectGrade");
                }
            }
        }
        private decimal? _STA_DefectGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_HighestScore
        {
            get { return _STA_HighestScore; }
            set
            {
                if (_STA_HighestScore != value)
                {
                    ReportPropertyChanging("STA_HighestScore");
                    _STA_HighestScore = value;
                    ReportPropertyChanged("STA_HighestScore");
                }
            }
        }
        private decimal? _STA_HighestScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_HighestGrade
        {
            get { return _STA_HighestGrade; }
            set
            {
                if (_STA_HighestGrade != value)
                {
                    ReportPropertyChanging("STA_HighestGrade");
                    _STA_HighestGrade = value;
                    ReportPropertyChanged("STA_HighestGrade");
                }
            }
        }
        private decimal? _STA_HighestGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_AverageGrade
        {
            get { return _STA_AverageGrade; }
            set
            {
                if (_STA_AverageGrade != value)
                {
                    ReportPropertyChanging("STA_AverageGrade");
                    _STA_AverageGrade = value;
                    ReportPropertyChanged("STA_AverageGrade");
                }
            }
        }
        private decimal? _STA_AverageGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_ManualGrade
        {
            get { return _STA_ManualGrade; }
            set
            {
                if (_STA_ManualGrade != value)
                {
                    ReportPropertyChanging("STA_ManualGrade");
                    _STA_ManualGrade = value;
                    ReportPropertyChanged("STA_ManualGrade");
                }
            }
        }
        private decimal? _STA_ManualGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_TotalScore
        {
            get { return _STA_TotalScore; }
            set
            {
                if (_STA_TotalScore != value)
                {
                    ReportPropertyChanging("STA_TotalScore");
                    _STA_TotalScore = value;
                    ReportPropertyChanged("STA_TotalScore");
                }
            }
        }
        private decimal? _STA_TotalScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_PeakScore
        {
            get { return _STA_PeakScore; }
            set
            {
                if (_STA_PeakScore != value)
                {
                    ReportPropertyChanging("STA_PeakScore");
                    _STA_PeakScore = value;
                    ReportPropertyChanged("STA_PeakScore");
                }
            }
        }
        private decimal? _STA_PeakScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_MeanScore
        {
            get { return _STA_MeanScore; }
            set
            {
                if (_STA_MeanScore != value)
                {
                    ReportPropertyChanging("STA_MeanScore");
                    _STA_MeanScore = value;
                    ReportPropertyChanged("STA_MeanScore");
                }
            }
        }
        private decimal? _STA_MeanScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? STA_DefectCount
        {
            get { return _STA_DefectCount; }
            set
            {
                if (_STA_DefectCount != value)
                {
                    ReportPropertyChanging("STA_DefectCount");
                    _STA_DefectCount = value;
                    ReportPropertyChanged("STA_DefectCount");
                }
            }
        }
        private int? _STA_DefectCount;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_DefectLength
        {
            get { return _STA_DefectLength; }
            set
            {
                if (_STA_DefectLength != value)
                {
                    ReportPropertyChanging("STA_DefectLength");
                    _STA_DefectLength = value;
                    ReportPropertyChanged("STA_DefectLength");
                }
            }
        }
        private decimal? _STA_DefectLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_QuickScore
        {
            get { return _STA_QuickScore; }
            set
            {
                if (_STA_QuickScore != value)
                {
                    ReportPropertyChanging("STA_QuickScore");
                    _STA_QuickScore = value;
                    ReportPropertyChanged("STA_QuickScore");
                }
            }
        }
        private string _STA_QuickScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_OverallGrade
        {
            get { return _STA_OverallGrade; }
            set
            {
                if (_STA_OverallGrade != value)
                {
                    ReportPropertyChanging("STA_OverallGrade");
                    _STA_OverallGrade = value;
                    ReportPropertyChanged("STA_OverallGrade");
                }
            }
        }
        private decimal? _STA_OverallGrade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_OverallScore
        {
            get { return _STA_OverallScore; }
            set
            {
                if (_STA_OverallScore != value)
                {
                    ReportPropertyChanging("STA_OverallScore");
                    _STA_OverallScore = value;
                    ReportPropertyChanged("STA_OverallScore");
                }
            }
        }
        private decimal? _STA_OverallScore;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_RatingIndex
        {
            get { return _STA_RatingIndex; }
            set
            {
                if (_STA_RatingIndex != value)
                {
                    ReportPropertyChanging("STA_RatingIndex");
                    _STA_RatingIndex = value;
                    ReportPropertyChanged("STA_RatingIndex");
                }
            }
        }
        private decimal? _STA_RatingIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_OverallIndex
        {
            get { return _STA_OverallIndex; }
            set
            {
                if (_STA_OverallIndex != value)
                {
                    ReportPropertyChanging("STA_OverallIndex");
                    _STA_OverallIndex = value;
                    ReportPropertyChanged("STA_OverallIndex");
                }
            }
        }
        private decimal? _STA_OverallIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_LoF
        {
            get { return _STA_LoF; }
            set
            {
                if (_STA_LoF != value)
                {
                    ReportPropertyChanging("STA_LoF");
                    _STA_LoF = value;
                    ReportPropertyChanged("STA_LoF");
                }
            }
        }
        private decimal? _STA_LoF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_CoF
        {
            get { return _STA_CoF; }
            set
            {
                if (_STA_CoF != value)
                {
                    ReportPropertyChanging("STA_CoF");
                    _STA_CoF = value;
                    ReportPropertyChanged("STA_CoF");
                }
            }
        }
        private decimal? _STA_CoF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? STA_Control
        {
            get { return _STA_Control; }
            set
            {
                if (_STA_Control != value)
                {
                    ReportPropertyChanging("STA_Control");
                    _STA_Control = value;
                    ReportPropertyChanged("STA_Control");
                }
            }
        }
        private long? _STA_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string STA_Memo
        {
            get { return _STA_Memo; }
            set
            {
                if (_STA_Memo != value)
                {
                    ReportPropertyChanging("STA_Memo");
                    _STA_Memo = value;
                    ReportPropertyChanged("STA_Memo");
                }
            }
        }
        private string _STA_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? STA_SortOrder
        {
            get { return _STA_SortOrder; }
            set
            {
                if (_STA_SortOrder != value)
                {
                    ReportPropertyChanging("STA_SortOrder");
                    _STA_SortOrder = value;
                    ReportPropertyChanged("STA_SortOrder");
                }
            }
        }
        private int? _STA_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? STA_SysData
        {
            get { return _STA_SysData; }
            set
            {
                if (_STA_SysData != value)
                {
                    ReportPropertyChanging("STA_SysData");
                    _STA_SysData = value;
                    ReportPropertyChanged("STA_SysData");
                }
            }
        }
        private decimal? _STA_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? STA_Deleted
        {
            get { return _STA_Deleted; }
            set
            {
                if (_STA_Deleted != value)
                {
                    ReportPropertyChanging("STA_Deleted");
                    _STA_Deleted = value;
                    ReportPropertyChanged("STA_Deleted");
                }
            }
        }
        private DateTime? _STA_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? STA_TimeStamp
        {
            get { return _STA_TimeStamp; }
            set
            {
                if (_STA_TimeStamp != value)
                {
                    ReportPropertyChanging("STA_TimeStamp");
                    _STA_TimeStamp = value;
                    ReportPropertyChanged("STA_TimeStamp");
                }
            }
        }
        private DateTime? _STA_TimeStamp;
    }
}
