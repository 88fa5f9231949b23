// Generated from the NODENTRY table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>NODENTRY row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "NODENTRY")]
    [Serializable]
    public partial class NODENTRY : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid NOE_PK
        {
            get { return _NOE_PK; }
            set
            {
                if (_NOE_PK != value)
                {
                    ReportPropertyChanging("NOE_PK");
                    _NOE_PK = value;
                    ReportPropertyChanged("NOE_PK");
                }
            }
        }
        private Guid _NOE_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid NOE_Node_FK
        {
            get { return _NOE_Node_FK; }
            set
            {
                if (_NOE_Node_FK != value)
                {
                    ReportPropertyChanging("NOE_Node_FK");
                    _NOE_Node_FK = value;
                    ReportPropertyChanged("NOE_Node_FK");
                }
            }
        }
        private Guid _NOE_Node_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Key
        {
            get { return _NOE_Key; }
            set
            {
                if (_NOE_Key != value)
                {
                    ReportPropertyChanging("NOE_Key");
                    _NOE_Key = value;
                    ReportPropertyChanged("NOE_Key");
                }
            }
        }
        private string _NOE_Key;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Type
        {
            get { return _NOE_Type; }
            set
            {
                if (_NOE_Type != value)
                {
                    ReportPropertyChanging("NOE_Type");
                    _NOE_Type = value;
                    ReportPropertyChanged("NOE_Type");
                }
            }
        }
        private string _NOE_Type;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Tee
        {
            get { return _NOE_Tee; }
            set
            {
                if (_NOE_Tee != value)
                {
                    ReportPropertyChanging("NOE_Tee");
                    _NOE_Tee = value;
                    ReportPropertyChanged("NOE_Tee");
                }
            }
        }
        private string _NOE_Tee;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_State
        {
            get { return _NOE_State; }
            set
            {
                if (_NOE_State != value)
                {
                    ReportPropertyChanging("NOE_State");
                    _NOE_State = value;
                    ReportPropertyChanged("NOE_State");
                }
            }
        }
        private string _NOE_State;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOE_ClockPosition
        {
            get { return _NOE_ClockPosition; }
            set
            {
                if (_NOE_ClockPosition != value)
                {
                    ReportPropertyChanging("NOE_ClockPosition");
                    _NOE_ClockPosition = value;
                    ReportPropertyChanged("NOE_ClockPosition");
                }
            }
        }
        private int? _NOE_ClockPosition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Observation
        {
            get { return _NOE_Observation; }
            set
            {
                if (_NOE_Observation != value)
                {
                    ReportPropertyChanging("NOE_Observation");
                    _NOE_Observation = value;
                    ReportPropertyChanged("NOE_Observation");
                }
            }
        }
        private string _NOE_Observation;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Shape
        {
            get { return _NOE_Shape; }
            set
            {
                if (_NOE_Shape != value)
                {
                    ReportPropertyChanging("NOE_Shape");
                    _NOE_Shape = value;
                    ReportPropertyChanged("NOE_Shape");
                }
            }
        }
        private string _NOE_Shape;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Size1
        {
            get { return _NOE_Size1; }
            set
            {
                if (_NOE_Size1 != value)
                {
                    ReportPropertyChanging("NOE_Size1");
                    _NOE_Size1 = value;
                    ReportPropertyChanged("NOE_Size1");
                }
            }
        }
        private decimal? _NOE_Size1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Size2
        {
            get { return _NOE_Size2; }
            set
            {
                if (_NOE_Size2 != value)
                {
                    ReportPropertyChanging("NOE_Size2");
                    _NOE_Size2 = value;
                    ReportPropertyChanged("NOE_Size2");
                }
            }
        }
        private decimal? _NOE_Size2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Height
        {
            get { return _NOE_Height; }
            set
            {
                if (_NOE_Height != value)
                {
                    ReportPropertyChanging("NOE_Height");
                    _NOE_Height = value;
                    ReportPropertyChanged("NOE_Height");
                }
            }
        }
        private decimal? _NOE_Height;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Material
        {
            get { return _NOE_Material; }
            set
            {
                if (_NOE_Material != value)
                {
                    ReportPropertyChanging("NOE_Material");
                    _NOE_Material = value;
                    ReportPropertyChanged("NOE_Material");
                }
            }
        }
        private string _NOE_Material;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_Drop
        {
            get { return _NOE_Drop; }
            set
            {
                if (_NOE_Drop != value)
                {
                    ReportPropertyChanging("NOE_Drop");
                    _NOE_Drop = value;
                    ReportPropertyChanged("NOE_Drop");
                }
            }
        }
        private decimal? _NOE_Drop;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_BackDrop
        {
            get { return _NOE_BackDrop; }
            set
            {
                if (_NOE_BackDrop != value)
                {
                    ReportPropertyChanging("NOE_BackDrop");
                    _NOE_BackDrop = value;
                    ReportPropertyChanged("NOE_BackDrop");
                }
            }
        }
        private decimal? _NOE_BackDrop;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_BendClkH
        {
            get { return _NOE_BendClkH; }
            set
            {
                if (_NOE_BendClkH != value)
                {
                    ReportPropertyChanging("NOE_BendClkH");
                    _NOE_BendClkH = value;
                    ReportPropertyChanged("NOE_BendClkH");
                }
            }
        }
        private decimal? _NOE_BendClkH;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_JointAngle
        {
            get { return _NOE_JointAngle; }
            set
            {
                if (_NOE_JointAngle != value)
                {
                    ReportPropertyChanging("NOE_JointAngle");
                    _NOE_JointAngle = value;
                    ReportPropertyChanged("NOE_JointAngle");
                }
            }
        }
        private decimal? _NOE_JointAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_TangentAngle
        {
            get { return _NOE_TangentAngle; }
            set
            {
                if (_NOE_TangentAngle != value)
                {
                    ReportPropertyChanging("NOE_TangentAngle");
                    _NOE_TangentAngle = value;
                    ReportPropertyChanged("NOE_TangentAngle");
                }
            }
        }
        private decimal? _NOE_TangentAngle;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_ConnectionVector_WKT
        {
            get { return _NOE_ConnectionVector_WKT; }
            set
            {
                if (_NOE_ConnectionVector_WKT != value)
                {
                    ReportPropertyChanging("NOE_ConnectionVector_WKT");
                    _NOE_ConnectionVector_WKT = value;
                    ReportPropertyChanged("NOE_ConnectionVector_WKT");
                }
            }
        }
        private string _NOE_ConnectionVector_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Fixing
        {
            get { return _NOE_Fixing; }
            set
            {
                if (_NOE_Fixing != value)
                {
                    ReportPropertyChanging("NOE_Fixing");
                    _NOE_Fixing = value;
                    ReportPropertyChanged("NOE_Fixing");
                }
            }
        }
        private string _NOE_Fixing;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? NOE_Section_REF
        {
            get { return _NOE_Section_REF; }
            set
            {
                if (_NOE_Section_REF != value)
                {
                    ReportPropertyChanging("NOE_Section_REF");
                    _NOE_Section_REF = value;
                    ReportPropertyChanged("NOE_Section_REF");
                }
            }
        }
        private Guid? _NOE_Section_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_SectionType
        {
            get { return _NOE_SectionType; }
            set
            {
                if (_NOE_SectionType != value)
                {
                    ReportPropertyChanging("NOE_SectionType");
                    _NOE_SectionType = value;
                    ReportPropertyChanged("NOE_SectionType");
                }
            }
        }
        private string _NOE_SectionType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_FlowFrom
        {
            get { return _NOE_FlowFrom; }
            set
            {
                if (_NOE_FlowFrom != value)
                {
                    ReportPropertyChanging("NOE_FlowFrom");
                    _NOE_FlowFrom = value;
                    ReportPropertyChanged("NOE_FlowFrom");
                }
            }
        }
        private string _NOE_FlowFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_FlowTo
        {
            get { return _NOE_FlowTo; }
            set
            {
                if (_NOE_FlowTo != value)
                {
                    ReportPropertyChanging("NOE_FlowTo");
                    _NOE_FlowTo = value;
                    ReportPropertyChanged("NOE_FlowTo");
                }
            }
        }
        private string _NOE_FlowTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_PipeCondition
        {
            get { return _NOE_PipeCondition; }
            set
            {
                if (_NOE_PipeCondition != value)
                {
                    ReportPropertyChanging("NOE_PipeCondition");
                    _NOE_PipeCondition = value;
                    ReportPropertyChanged("NOE_PipeCondition");
                }
            }
        }
        private string _NOE_PipeCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_SealCondition
        {
            get { return _NOE_SealCondition; }
            set
            {
                if (_NOE_SealCondition != value)
                {
                    ReportPropertyChanging("NOE_SealCondition");
                    _NOE_SealCondition = value;
                    ReportPropertyChanged("NOE_SealCondition");
                }
            }
        }
        private string _NOE_SealCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_SpecialCondition
        {
            get { return _NOE_SpecialCondition; }
            set
            {
                if (_NOE_SpecialCondition != value)
                {
                    ReportPropertyChanging("NOE_SpecialCondition");
                    _NOE_SpecialCondition = value;
                    ReportPropertyChanged("NOE_SpecialCondition");
                }
            }
        }
        private string _NOE_SpecialCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_StructureID
        {
            get { return _NOE_StructureID; }
            set
            {
                if (_NOE_StructureID != value)
                {
                    ReportPropertyChanging("NOE_StructureID");
                    _NOE_StructureID = value;
                    ReportPropertyChanged("NOE_StructureID");
                }
            }
        }
        private string _NOE_StructureID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Shape_WKT
        {
            get { return _NOE_Shape_WKT; }
            set
            {
                if (_NOE_Shape_WKT != value)
                {
                    ReportPropertyChanging("NOE_Shape_WKT");
                    _NOE_Shape_WKT = value;
                    ReportPropertyChanged("NOE_Shape_WKT");
                }
            }
        }
        private string _NOE_Shape_WKT;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Memo
        {
            get { return _NOE_Memo; }
            set
            {
                if (_NOE_Memo != value)
                {
                    ReportPropertyChanging("NOE_Memo");
                    _NOE_Memo = value;
                    ReportPropertyChanged("NOE_Memo");
                }
            }
        }
        private string _NOE_Memo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_DepthToInvert
        {
            get { return _NOE_DepthToInvert; }
            set
            {
                if (_NOE_DepthToInvert != value)
                {
                    ReportPropertyChanging("NOE_DepthToInvert");
                    _NOE_DepthToInvert = value;
                    ReportPropertyChanged("NOE_DepthToInvert");
                }
            }
        }
        private decimal? _NOE_DepthToInvert;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_InvertLevel
        {
            get { return _NOE_InvertLevel; }
            set
            {
                if (_NOE_InvertLevel != value)
                {
                    ReportPropertyChanging("NOE_InvertLevel");
                    _NOE_InvertLevel = value;
                    ReportPropertyChanged("NOE_InvertLevel");
                }
            }
        }
        private decimal? _NOE_InvertLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Lining
        {
            get { return _NOE_Lining; }
            set
            {
                if (_NOE_Lining != value)
                {
                    ReportPropertyChanging("NOE_Lining");
                    _NOE_Lining = value;
                    ReportPropertyChanged("NOE_Lining");
                }
            }
        }
        private string _NOE_Lining;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_LiningMaterial
        {
            get { return _NOE_LiningMaterial; }
            set
            {
                if (_NOE_LiningMaterial != value)
                {
                    ReportPropertyChanging("NOE_LiningMaterial");
                    _NOE_LiningMaterial = value;
                    ReportPropertyChanged("NOE_LiningMaterial");
                }
            }
        }
        private string _NOE_LiningMaterial;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_LiningType
        {
            get { return _NOE_LiningType; }
            set
            {
                if (_NOE_LiningType != value)
                {
                    ReportPropertyChanging("NOE_LiningType");
                    _NOE_LiningType = value;
                    ReportPropertyChanged("NOE_LiningType");
                }
            }
        }
        private string _NOE_LiningType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_BackdropDia
        {
            get { return _NOE_BackdropDia; }
            set
            {
                if (_NOE_BackdropDia != value)
                {
                    ReportPropertyChanging("NOE_BackdropDia");
                    _NOE_BackdropDia = value;
                    ReportPropertyChanged("NOE_BackdropDia");
                }
            }
        }
        private decimal? _NOE_BackdropDia;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Importance
        {
            get { return _NOE_Importance; }
            set
            {
                if (_NOE_Importance != value)
                {
                    ReportPropertyChanging("NOE_Importance");
                    _NOE_Importance = value;
                    ReportPropertyChanged("NOE_Importance");
                }
            }
        }
        private string _NOE_Importance;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOE_Grade
        {
            get { return _NOE_Grade; }
            set
            {
                if (_NOE_Grade != value)
                {
                    ReportPropertyChanging("NOE_Grade");
                    _NOE_Grade = value;
                    ReportPropertyChanged("NOE_Grade");
                }
            }
        }
        private int? _NOE_Grade;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_GradeType
        {
            get { return _NOE_GradeType; }
            set
            {
                if (_NOE_GradeType != value)
                {
                    ReportPropertyChanging("NOE_GradeType");
                    _NOE_GradeType = value;
                    ReportPropertyChanged("NOE_GradeType");
                }
            }
        }
        private string _NOE_GradeType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_DepthFlow
        {
            get { return _NOE_DepthFlow; }
            set
            {
                if (_NOE_DepthFlow != value)
                {
                    ReportPropertyChanging("NOE_DepthFlow");
                    _NOE_DepthFlow = value;
                    ReportPropertyChanged("NOE_DepthFlow");
                }
            }
        }
        private decimal? _NOE_DepthFlow;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_RequiresAttention
        {
            get { return _NOE_RequiresAttention; }
            set
            {
                if (_NOE_RequiresAttention != value)
                {
                    ReportPropertyChanging("NOE_RequiresAttention");
                    _NOE_RequiresAttention = value;
                    ReportPropertyChanged("NOE_RequiresAttention");
                }
            }
        }
        private string _NOE_RequiresAttention;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string NOE_Foreign_REF
        {
            get { return _NOE_Foreign_REF; }
            set
            {
                if (_NOE_Foreign_REF != value)
                {
                    ReportPropertyChanging("NOE_Foreign_REF");
                    _NOE_Foreign_REF = value;
                    ReportPropertyChanged("NOE_Foreign_REF");
                }
            }
        }
        private string _NOE_Foreign_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? NOE_SortOrder
        {
            get { return _NOE_SortOrder; }
            set
            {
                if (_NOE_SortOrder != value)
                {
                    ReportPropertyChanging("NOE_SortOrder");
                    _NOE_SortOrder = value;
                    ReportPropertyChanged("NOE_SortOrder");
                }
            }
        }
        private int? _NOE_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? NOE_SysData
        {
            get { return _NOE_SysData; }
            set
            {
                if (_NOE_SysData != value)
                {
                    ReportPropertyChanging("NOE_SysData");
                    _NOE_SysData = value;
                    ReportPropertyChanged("NOE_SysData");
                }
            }
        }
        private decimal? _NOE_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOE_Deleted
        {
            get { return _NOE_Deleted; }
            set
            {
                if (_NOE_Deleted != value)
                {
                    ReportPropertyChanging("NOE_Deleted");
                    _NOE_Deleted = value;
                    ReportPropertyChanged("NOE_Deleted");
                }
            }
        }
        private DateTime? _NOE_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? NOE_TimeStamp
        {
            get { return _NOE_TimeStamp; }
            set
            {
                if (_NOE_TimeStamp != value)
                {
                    ReportPropertyChanging("NOE_TimeStamp");
                    _NOE_TimeStamp = value;
                    ReportPropertyChanged("NOE_TimeStamp");
                }
            }
        }
        private DateTime? _NOE_TimeStamp;

        [EdmRelationshipNavigationProperty("WCUSERModel", "FK_NODENTRY_NODE", "NODE")]
        public NODE NODE
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE").Value; }
            set { ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE").Value = value; }
        }

        public EntityReference<NODE> NODEReference
        {
            get { return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE"); }
            set
            {
                if (value != null)
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<NODE>("WCUSERModel.FK_NODENTRY_NODE", "NODE", value);
                }
            }
        }
    }
}
