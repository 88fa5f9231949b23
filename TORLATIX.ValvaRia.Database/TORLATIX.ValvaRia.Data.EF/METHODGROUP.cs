// Generated from the METHODGROUP table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>METHODGROUP row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "METHODGROUP")]
    [Serializable]
    public partial class METHODGROUP : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid MG_PK
        {
            get { return _MG_PK; }
            set
            {
                if (_MG_PK != value)
                {
                    ReportPropertyChanging("MG_PK");
                    _MG_PK = value;
                    ReportPropertyChanged("MG_PK");
                }
            }
        }
        private Guid _MG_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MG_Rehab_FK
        {
            get { return _MG_Rehab_FK; }
            set
            {
                if (_MG_Rehab_FK != value)
                {
                    ReportPropertyChanging("MG_Rehab_FK");
                    _MG_Rehab_FK = value;
                    ReportPropertyChanged("MG_Rehab_FK");
                }
            }
        }
        private Guid? _MG_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MG_MethodGroup_REF
        {
            get { return _MG_MethodGroup_REF; }
            set
            {
                if (_MG_MethodGroup_REF != value)
                {
                    ReportPropertyChanging("MG_MethodGroup_REF");
                    _MG_MethodGroup_REF = value;
                    ReportPropertyChanged("MG_MethodGroup_REF");
                }
            }
        }
        private Guid? _MG_MethodGroup_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Key
        {
            get { return _MG_Key; }
            set
            {
                if (_MG_Key != value)
                {
                    ReportPropertyChanging("MG_Key");
                    _MG_Key = value;
                    ReportPropertyChanged("MG_Key");
                }
            }
        }
        private string _MG_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Type
        {
            get { return _MG_Type; }
            set
            {
                if (_MG_Type != value)
                {
                    ReportPropertyChanging("MG_Type");
                    _MG_Type = value;
                    ReportPropertyChanged("MG_Type");
                }
            }
        }
        private string _MG_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_CostType
        {
            get { return _MG_CostType; }
            set
            {
                if (_MG_CostType != value)
                {
                    ReportPropertyChanging("MG_CostType");
                    _MG_CostType = value;
                    ReportPropertyChanged("MG_CostType");
                }
            }
        }
        private string _MG_CostType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_EvalGroup
        {
            get { return _MG_EvalGroup; }
            set
            {
                if (_MG_EvalGroup != value)
                {
                    ReportPropertyChanging("MG_EvalGroup");
                    _MG_EvalGroup = value;
                    ReportPropertyChanged("MG_EvalGroup");
                }
            }
        }
        private string _MG_EvalGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_DefectGroup
        {
            get { return _MG_DefectGroup; }
            set
            {
                if (_MG_DefectGroup != value)
                {
                    ReportPropertyChanging("MG_DefectGroup");
                    _MG_DefectGroup = value;
                    ReportPropertyChanged("MG_DefectGroup");
                }
            }
        }
        private string _MG_DefectGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_Number
        {
            get { return _MG_Number; }
            set
            {
                if (_MG_Number != value)
                {
                    ReportPropertyChanging("MG_Number");
                    _MG_Number = value;
                    ReportPropertyChanged("MG_Number");
                }
            }
        }
        private int? _MG_Number;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Position
        {
            get { return _MG_Position; }
            set
            {
                if (_MG_Position != value)
                {
                    ReportPropertyChanging("MG_Position");
                    _MG_Position = value;
                    ReportPropertyChanged("MG_Position");
                }
            }
        }
        private string _MG_Position;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Text1
        {
            get { return _MG_Text1; }
            set
            {
                if (_MG_Text1 != value)
                {
                    ReportPropertyChanging("MG_Text1");
                    _MG_Text1 = value;
                    ReportPropertyChanged("MG_Text1");
                }
            }
        }
        private string _MG_Text1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Text2
        {
            get { return _MG_Text2; }
            set
            {
                if (_MG_Text2 != value)
                {
                    ReportPropertyChanging("MG_Text2");
                    _MG_Text2 = value;
                    ReportPropertyChanged("MG_Text2");
                }
            }
        }
        private string _MG_Text2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Text3
        {
            get { return _MG_Text3; }
            set
            {
                if (_MG_Text3 != value)
                {
                    ReportPropertyChanging("MG_Text3");
                    _MG_Text3 = value;
                    ReportPropertyChanged("MG_Text3");
                }
            }
        }
        private string _MG_Text3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MG_Lifetime
        {
            get { return _MG_Lifetime; }
            set
            {
                if (_MG_Lifetime != value)
                {
                    ReportPropertyChanging("MG_Lifetime");
                    _MG_Lifetime = value;
                    ReportPropertyChanged("MG_Lifetime");
                }
            }
        }
        private decimal? _MG_Lifetime;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_Level
        {
            get { return _MG_Level; }
            set
            {
                if (_MG_Level != value)
                {
                    ReportPropertyChanging("MG_Level");
                    _MG_Level = value;
                    ReportPropertyChanged("MG_Level");
                }
            }
        }
        private int? _MG_Level;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Standard
        {
            get { return _MG_Standard; }
            set
            {
                if (_MG_Standard != value)
                {
                    ReportPropertyChanging("MG_Standard");
                    _MG_Standard = value;
                    ReportPropertyChanged("MG_Standard");
                }
            }
        }
        private string _MG_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_Color
        {
            get { return _MG_Color; }
            set
            {
                if (_MG_Color != value)
                {
                    ReportPropertyChanging("MG_Color");
                    _MG_Color = value;
                    ReportPropertyChanged("MG_Color");
                }
            }
        }
        private int? _MG_Color;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Symbol
        {
            get { return _MG_Symbol; }
            set
            {
                if (_MG_Symbol != value)
                {
                    ReportPropertyChanging("MG_Symbol");
                    _MG_Symbol = value;
                    ReportPropertyChanged("MG_Symbol");
                }
            }
        }
        private string _MG_Symbol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string MG_Memo
        {
            get { return _MG_Memo; }
            set
            {
                if (_MG_Memo != value)
                {
                    ReportPropertyChanging("MG_Memo");
                    _MG_Memo = value;
                    ReportPropertyChanged("MG_Memo");
                }
            }
        }
        private string _MG_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? MG_SmDgX_REF
        {
            get { return _MG_SmDgX_REF; }
            set
            {
                if (_MG_SmDgX_REF != value)
                {
                    ReportPropertyChanging("MG_SmDgX_REF");
                    _MG_SmDgX_REF = value;
                    ReportPropertyChanged("MG_SmDgX_REF");
                }
            }
        }
        private Guid? _MG_SmDgX_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? MG_SortOrder
        {
            get { return _MG_SortOrder; }
            set
            {
                if (_MG_SortOrder != value)
                {
                    ReportPropertyChanging("MG_SortOrder");
                    _MG_SortOrder = value;
                    ReportPropertyChanged("MG_SortOrder");
                }
            }
        }
        private int? _MG_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? MG_SysData
        {
            get { return _MG_SysData; }
            set
            {
                if (_MG_SysData != value)
                {
                    ReportPropertyChanging("MG_SysData");
                    _MG_SysData = value;
                    ReportPropertyChanged("MG_SysData");
                }
            }
        }
        private decimal? _MG_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MG_Deleted
        {
            get { return _MG_Deleted; }
            set
            {
                if (_MG_Deleted != value)
                {
                    ReportPropertyChanging("MG_Deleted");
                    _MG_Deleted = value;
                    ReportPropertyChanged("MG_Deleted");
                }
            }
        }
        private DateTime? _MG_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? MG_TimeStamp
        {
            get { return _MG_TimeStamp; }
            set
            {
                if (_MG_TimeStamp != value)
                {
                    ReportPropertyChanging("MG_TimeStamp");
                    _MG_TimeStamp = value;
                    ReportPropertyChanged("MG_TimeStamp");
                }
            }
        }
        private DateTime? _MG_TimeStamp;
    }
}
