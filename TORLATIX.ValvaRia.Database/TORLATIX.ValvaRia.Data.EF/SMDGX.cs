// Generated from the SMDGX table columns of 009's Legacy/WCMETA classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>SMDGX row of the meta database.</summary>
    [EdmEntityType(NamespaceName = "WCMETAModel", Name = "SMDGX")]
    [Serializable]
    public partial class SMDGX : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid SDX_PK
        {
            get { return _SDX_PK; }
            set
            {
                if (_SDX_PK != value)
                {
                    ReportPropertyChanging("SDX_PK");
                    _SDX_PK = value;
                    ReportPropertyChanged("SDX_PK");
                }
            }
        }
        private Guid _SDX_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_Rehab_FK
        {
            get { return _SDX_Rehab_FK; }
            set
            {
                if (_SDX_Rehab_FK != value)
                {
                    ReportPropertyChanging("SDX_Rehab_FK");
                    _SDX_Rehab_FK = value;
                    ReportPropertyChanged("SDX_Rehab_FK");
                }
            }
        }
        private Guid? _SDX_Rehab_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Key
        {
            get { return _SDX_Key; }
            set
            {
                if (_SDX_Key != value)
                {
                    ReportPropertyChanging("SDX_Key");
                    _SDX_Key = value;
                    ReportPropertyChanged("SDX_Key");
                }
            }
        }
        private string _SDX_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Type
        {
            get { return _SDX_Type; }
            set
            {
                if (_SDX_Type != value)
                {
                    ReportPropertyChanging("SDX_Type");
                    _SDX_Type = value;
                    ReportPropertyChanged("SDX_Type");
                }
            }
        }
        private string _SDX_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_MethodGroup_FK
        {
            get { return _SDX_MethodGroup_FK; }
            set
            {
                if (_SDX_MethodGroup_FK != value)
                {
                    ReportPropertyChanging("SDX_MethodGroup_FK");
                    _SDX_MethodGroup_FK = value;
                    ReportPropertyChanged("SDX_MethodGroup_FK");
                }
            }
        }
        private Guid? _SDX_MethodGroup_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_SingleMethod_FK
        {
            get { return _SDX_SingleMethod_FK; }
            set
            {
                if (_SDX_SingleMethod_FK != value)
                {
                    ReportPropertyChanging("SDX_SingleMethod_FK");
                    _SDX_SingleMethod_FK = value;
                    ReportPropertyChanged("SDX_SingleMethod_FK");
                }
            }
        }
        private Guid? _SDX_SingleMethod_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid SDX_Catalog_REF
        {
            get { return _SDX_Catalog_REF; }
            set
            {
                if (_SDX_Catalog_REF != value)
                {
                    ReportPropertyChanging("SDX_Catalog_REF");
                    _SDX_Catalog_REF = value;
                    ReportPropertyChanged("SDX_Catalog_REF");
                }
            }
        }
        private Guid _SDX_Catalog_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_BaseCode_REF
        {
            get { return _SDX_BaseCode_REF; }
            set
            {
                if (_SDX_BaseCode_REF != value)
                {
                    ReportPropertyChanging("SDX_BaseCode_REF");
                    _SDX_BaseCode_REF = value;
                    ReportPropertyChanged("SDX_BaseCode_REF");
                }
            }
        }
        private Guid? _SDX_BaseCode_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? SDX_CharExt_REF
        {
            get { return _SDX_CharExt_REF; }
            set
            {
                if (_SDX_CharExt_REF != value)
                {
                    ReportPropertyChanging("SDX_CharExt_REF");
                    _SDX_CharExt_REF = value;
                    ReportPropertyChanged("SDX_CharExt_REF");
                }
            }
        }
        private Guid? _SDX_CharExt_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_DefectMask
        {
            get { return _SDX_DefectMask; }
            set
            {
                if (_SDX_DefectMask != value)
                {
                    ReportPropertyChanging("SDX_DefectMask");
                    _SDX_DefectMask = value;
                    ReportPropertyChanged("SDX_DefectMask");
                }
            }
        }
        private string _SDX_DefectMask;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_DefectCode
        {
            get { return _SDX_DefectCode; }
            set
            {
                if (_SDX_DefectCode != value)
                {
                    ReportPropertyChanging("SDX_DefectCode");
                    _SDX_DefectCode = value;
                    ReportPropertyChanged("SDX_DefectCode");
                }
            }
        }
        private string _SDX_DefectCode;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Observation
        {
            get { return _SDX_Observation; }
            set
            {
                if (_SDX_Observation != value)
                {
                    ReportPropertyChanging("SDX_Observation");
                    _SDX_Observation = value;
                    ReportPropertyChanged("SDX_Observation");
                }
            }
        }
        private string _SDX_Observation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Material
        {
            get { return _SDX_Material; }
            set
            {
                if (_SDX_Material != value)
                {
                    ReportPropertyChanging("SDX_Material");
                    _SDX_Material = value;
                    ReportPropertyChanged("SDX_Material");
                }
            }
        }
        private string _SDX_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Shape
        {
            get { return _SDX_Shape; }
            set
            {
                if (_SDX_Shape != value)
                {
                    ReportPropertyChanging("SDX_Shape");
                    _SDX_Shape = value;
                    ReportPropertyChanged("SDX_Shape");
                }
            }
        }
        private string _SDX_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_Size1
        {
            get { return _SDX_Size1; }
            set
            {
                if (_SDX_Size1 != value)
                {
                    ReportPropertyChanging("SDX_Size1");
                    _SDX_Size1 = value;
                    ReportPropertyChanged("SDX_Size1");
                }
            }
        }
        private decimal? _SDX_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_Size2
        {
            get { return _SDX_Size2; }
            set
            {
                if (_SDX_Size2 != value)
                {
                    ReportPropertyChanging("SDX_Size2");
                    _SDX_Size2 = value;
                    ReportPropertyChanged("SDX_Size2");
                }
            }
        }
        private decimal? _SDX_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SDX_Construction
        {
            get { return _SDX_Construction; }
            set
            {
                if (_SDX_Construction != value)
                {
                    ReportPropertyChanging("SDX_Construction");
                    _SDX_Construction = value;
                    ReportPropertyChanged("SDX_Construction");
                }
            }
        }
        private int? _SDX_Construction;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? SDX_ObjectType
        {
            get { return _SDX_ObjectType; }
            set
            {
                if (_SDX_ObjectType != value)
                {
                    ReportPropertyChanging("SDX_ObjectType");
                    _SDX_ObjectType = value;
                    ReportPropertyChanged("SDX_ObjectType");
                }
            }
        }
        private long? _SDX_ObjectType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? SDX_WholeLength
        {
            get { return _SDX_WholeLength; }
            set
            {
                if (_SDX_WholeLength != value)
                {
                    ReportPropertyChanging("SDX_WholeLength");
                    _SDX_WholeLength = value;
                    ReportPropertyChanged("SDX_WholeLength");
                }
            }
        }
        private bool? _SDX_WholeLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_DefaultLength
        {
            get { return _SDX_DefaultLength; }
            set
            {
                if (_SDX_DefaultLength != value)
                {
                    ReportPropertyChanging("SDX_DefaultLength");
                    _SDX_DefaultLength = value;
                    ReportPropertyChanged("SDX_DefaultLength");
                }
            }
        }
        private decimal? _SDX_DefaultLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_AttributeLimit
        {
            get { return _SDX_AttributeLimit; }
            set
            {
                if (_SDX_AttributeLimit != value)
                {
                    ReportPropertyChanging("SDX_AttributeLimit");
                    _SDX_AttributeLimit = value;
                    ReportPropertyChanged("SDX_AttributeLimit");
                }
            }
        }
        private decimal? _SDX_AttributeLimit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Accessible
        {
            get { return _SDX_Accessible; }
            set
            {
                if (_SDX_Accessible != value)
                {
                    ReportPropertyChanging("SDX_Accessible");
                    _SDX_Accessible = value;
                    ReportPropertyChanged("SDX_Accessible");
                }
            }
        }
        private string _SDX_Accessible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Standard
        {
            get { return _SDX_Standard; }
            set
            {
                if (_SDX_Standard != value)
                {
                    ReportPropertyChanging("SDX_Standard");
                    _SDX_Standard = value;
                    ReportPropertyChanged("SDX_Standard");
                }
            }
        }
        private string _SDX_Standard;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Memo
        {
            get { return _SDX_Memo; }
            set
            {
                if (_SDX_Memo != value)
                {
                    ReportPropertyChanging("SDX_Memo");
                    _SDX_Memo = value;
                    ReportPropertyChanged("SDX_Memo");
                }
            }
        }
        private string _SDX_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public long? SDX_Control
        {
            get { return _SDX_Control; }
            set
            {
                if (_SDX_Control != value)
                {
                    ReportPropertyChanging("SDX_Control");
                    _SDX_Control = value;
                    ReportPropertyChanged("SDX_Control");
                }
            }
        }
        private long? _SDX_Control;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_EvalGroup
        {
            get { return _SDX_EvalGroup; }
            set
            {
                if (_SDX_EvalGroup != value)
                {
                    ReportPropertyChanging("SDX_EvalGroup");
                    _SDX_EvalGroup = value;
                    ReportPropertyChanged("SDX_EvalGroup");
                }
            }
        }
        private string _SDX_EvalGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_DefectGroup
        {
            get { return _SDX_DefectGroup; }
            set
            {
                if (_SDX_DefectGroup != value)
                {
                    ReportPropertyChanging("SDX_DefectGroup");
                    _SDX_DefectGroup = value;
                    ReportPropertyChanged("SDX_DefectGroup");
                }
            }
        }
        private string _SDX_DefectGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_TiffanyGroup
        {
            get { return _SDX_TiffanyGroup; }
            set
            {
                if (_SDX_TiffanyGroup != value)
                {
                    ReportPropertyChanging("SDX_TiffanyGroup");
                    _SDX_TiffanyGroup = value;
                    ReportPropertyChanged("SDX_TiffanyGroup");
                }
            }
        }
        private string _SDX_TiffanyGroup;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SDX_Priority
        {
            get { return _SDX_Priority; }
            set
            {
                if (_SDX_Priority != value)
                {
                    ReportPropertyChanging("SDX_Priority");
                    _SDX_Priority = value;
                    ReportPropertyChanged("SDX_Priority");
                }
            }
        }
        private int? _SDX_Priority;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Action1
        {
            get { return _SDX_Action1; }
            set
            {
                if (_SDX_Action1 != value)
                {
                    ReportPropertyChanging("SDX_Action1");
                    _SDX_Action1 = value;
                    ReportPropertyChanged("SDX_Action1");
                }
            }
        }
        private string _SDX_Action1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Action2
        {
            get { return _SDX_Action2; }
            set
            {
                if (_SDX_Action2 != value)
                {
                    ReportPropertyChanging("SDX_Action2");
                    _SDX_Action2 = value;
                    ReportPropertyChanged("SDX_Action2");
                }
            }
        }
        private string _SDX_Action2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string SDX_Action3
        {
            get { return _SDX_Action3; }
            set
            {
                if (_SDX_Action3 != value)
                {
                    ReportPropertyChanging("SDX_Action3");
                    _SDX_Action3 = value;
                    ReportPropertyChanged("SDX_Action3");
                }
            }
        }
        private string _SDX_Action3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? SDX_SortOrder
        {
            get { return _SDX_SortOrder; }
            set
            {
                if (_SDX_SortOrder != value)
                {
                    ReportPropertyChanging("SDX_SortOrder");
                    _SDX_SortOrder = value;
                    ReportPropertyChanged("SDX_SortOrder");
                }
            }
        }
        private int? _SDX_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? SDX_SysData
        {
            get { return _SDX_SysData; }
            set
            {
                if (_SDX_SysData != value)
                {
                    ReportPropertyChanging("SDX_SysData");
                    _SDX_SysData = value;
                    ReportPropertyChanged("SDX_SysData");
                }
            }
        }
        private decimal? _SDX_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SDX_Deleted
        {
            get { return _SDX_Deleted; }
            set
            {
                if (_SDX_Deleted != value)
                {
                    ReportPropertyChanging("SDX_Deleted");
                    _SDX_Deleted = value;
                    ReportPropertyChanged("SDX_Deleted");
                }
            }
        }
        private DateTime? _SDX_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? SDX_TimeStamp
        {
            get { return _SDX_TimeStamp; }
            set
            {
                if (_SDX_TimeStamp != value)
                {
                    ReportPropertyChanging("SDX_TimeStamp");
                    _SDX_TimeStamp = value;
                    ReportPropertyChanged("SDX_TimeStamp");
                }
            }
        }
        private DateTime? _SDX_TimeStamp;
    }
}
