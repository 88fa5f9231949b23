// Generated from the USRCOL table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRCOL row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRCOL")]
    [Serializable]
    public partial class USRCOL : EntityObject
    {
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COL_PK
        {
            get { return _COL_PK; }
            set
            {
                if (_COL_PK != value)
                {
                    ReportPropertyChanging("COL_PK");
                    _COL_PK = value;
                    ReportPropertyChanged("COL_PK");
                }
            }
        }
        private Guid _COL_PK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COL_Template_FK
        {
            get { return _COL_Template_FK; }
            set
            {
                if (_COL_Template_FK != value)
                {
                    ReportPropertyChanging("COL_Template_FK");
                    _COL_Template_FK = value;
                    ReportPropertyChanged("COL_Template_FK");
                }
            }
        }
        private Guid _COL_Template_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_ProgView_FK
        {
            get { return _COL_ProgView_FK; }
            set
            {
                if (_COL_ProgView_FK != value)
                {
                    ReportPropertyChanging("COL_ProgView_FK");
                    _COL_ProgView_FK = value;
                    ReportPropertyChanged("COL_ProgView_FK");
                }
            }
        }
        private Guid? _COL_ProgView_FK;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_Column_REF
        {
            get { return _COL_Column_REF; }
            set
            {
                if (_COL_Column_REF != value)
                {
                    ReportPropertyChanging("COL_Column_REF");
                    _COL_Column_REF = value;
                    ReportPropertyChanged("COL_Column_REF");
                }
            }
        }
        private Guid? _COL_Column_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_BasedOn_REF
        {
            get { return _COL_BasedOn_REF; }
            set
            {
                if (_COL_BasedOn_REF != value)
                {
                    ReportPropertyChanging("COL_BasedOn_REF");
                    _COL_BasedOn_REF = value;
                    ReportPropertyChanged("COL_BasedOn_REF");
                }
            }
        }
        private Guid? _COL_BasedOn_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_Bound_TableDir_REF
        {
            get { return _COL_Bound_TableDir_REF; }
            set
            {
                if (_COL_Bound_TableDir_REF != value)
                {
                    ReportPropertyChanging("COL_Bound_TableDir_REF");
                    _COL_Bound_TableDir_REF = value;
                    ReportPropertyChanged("COL_Bound_TableDir_REF");
                }
            }
        }
        private Guid? _COL_Bound_TableDir_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Bound_Column
        {
            get { return _COL_Bound_Column; }
            set
            {
                if (_COL_Bound_Column != value)
                {
                    ReportPropertyChanging("COL_Bound_Column");
                    _COL_Bound_Column = value;
                    ReportPropertyChanged("COL_Bound_Column");
                }
            }
        }
        private string _COL_Bound_Column;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Caption
        {
            get { return _COL_Caption; }
            set
            {
                if (_COL_Caption != value)
                {
                    ReportPropertyChanging("COL_Caption");
                    _COL_Caption = value;
                    ReportPropertyChanged("COL_Caption");
                }
            }
        }
        private string _COL_Caption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ToolTip
        {
            get { return _COL_ToolTip; }
            set
            {
                if (_COL_ToolTip != value)
                {
                    ReportPropertyChanging("COL_ToolTip");
                    _COL_ToolTip = value;
                    ReportPropertyChanged("COL_ToolTip");
                }
            }
        }
        private string _COL_ToolTip;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_SubViewOrField
        {
            get { return _COL_SubViewOrField; }
            set
            {
                if (_COL_SubViewOrField != value)
                {
                    ReportPropertyChanging("COL_SubViewOrField");
                    _COL_SubViewOrField = value;
                    ReportPropertyChanged("COL_SubViewOrField");
                }
            }
        }
        private Guid? _COL_SubViewOrField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_VirtualExpression
        {
            get { return _COL_VirtualExpression; }
            set
            {
                if (_COL_VirtualExpression != value)
                {
                    ReportPropertyChanging("COL_VirtualExpression");
                    _COL_VirtualExpression = value;
                    ReportPropertyChanged("COL_VirtualExpression");
                }
            }
        }
        private string _COL_VirtualExpression;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Mapping_ID
        {
            get { return _COL_Mapping_ID; }
            set
            {
                if (_COL_Mapping_ID != value)
                {
                    ReportPropertyChanging("COL_Mapping_ID");
                    _COL_Mapping_ID = value;
                    ReportPropertyChanged("COL_Mapping_ID");
                }
            }
        }
        private string _COL_Mapping_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Export_ID
        {
            get { return _COL_Export_ID; }
            set
            {
                if (_COL_Export_ID != value)
                {
                    ReportPropertyChanging("COL_Export_ID");
                    _COL_Export_ID = value;
                    ReportPropertyChanged("COL_Export_ID");
                }
            }
        }
        private string _COL_Export_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Category
        {
            get { return _COL_Category; }
            set
            {
                if (_COL_Category != value)
                {
                    ReportPropertyChanging("COL_Category");
                    _COL_Category = value;
                    ReportPropertyChanged("COL_Category");
                }
            }
        }
        private int? _COL_Category;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_GroupLevel
        {
            get { return _COL_GroupLevel; }
            set
            {
                if (_COL_GroupLevel != value)
                {
                    ReportPropertyChanging("COL_GroupLevel");
                    _COL_GroupLevel = value;
                    ReportPropertyChanged("COL_GroupLevel");
                }
            }
        }
        private int? _COL_GroupLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_AccessLevel
        {
            get { return _COL_AccessLevel; }
            set
            {
                if (_COL_AccessLevel != value)
                {
                    ReportPropertyChanging("COL_AccessLevel");
                    _COL_AccessLevel = value;
                    ReportPropertyChanged("COL_AccessLevel");
                }
            }
        }
        private int? _COL_AccessLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataType
        {
            get { return _COL_DataType; }
            set
            {
                if (_COL_DataType != value)
                {
                    ReportPropertyChanging("COL_DataType");
                    _COL_DataType = value;
                    ReportPropertyChanged("COL_DataType");
                }
            }
        }
        private string _COL_DataType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Length
        {
            get { return _COL_Length; }
            set
            {
                if (_COL_Length != value)
                {
                    ReportPropertyChanging("COL_Length");
                    _COL_Length = value;
                    ReportPropertyChanged("COL_Length");
                }
            }
        }
        private int? _COL_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_MinLength
        {
            get { return _COL_MinLength; }
            set
            {
                if (_COL_MinLength != value)
                {
                    ReportPropertyChanging("COL_MinLength");
                    _COL_MinLength = value;
                    ReportPropertyChanged("COL_MinLength");
                }
            }
        }
        private int? _COL_MinLength;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_TextRange
        {
            get { return _COL_TextRange; }
            set
            {
                if (_COL_TextRange != value)
                {
                    ReportPropertyChanging("COL_TextRange");
                    _COL_TextRange = value;
                    ReportPropertyChanged("COL_TextRange");
                }
            }
        }
        private string _COL_TextRange;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_RangeFrom
        {
            get { return _COL_RangeFrom; }
            set
            {
                if (_COL_RangeFrom != value)
                {
                    ReportPropertyChanging("COL_RangeFrom");
                    _COL_RangeFrom = value;
                    ReportPropertyChanged("COL_RangeFrom");
                }
            }
        }
        private decimal? _COL_RangeFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_RangeTo
        {
            get { return _COL_RangeTo; }
            set
            {
                if (_COL_RangeTo != value)
                {
                    ReportPropertyChanging("COL_RangeTo");
                    _COL_RangeTo = value;
                    ReportPropertyChanged("COL_RangeTo");
                }
            }
        }
        private decimal? _COL_RangeTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_Steps
        {
            get { return _COL_Steps; }
            set
            {
                if (_COL_Steps != value)
                {
                    ReportPropertyChanging("COL_Steps");
                    _COL_Steps = value;
                    ReportPropertyChanged("COL_Steps");
                }
            }
        }
        private decimal? _COL_Steps;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Precision
        {
            get { return _COL_Precision; }
            set
            {
                if (_COL_Precision != value)
                {
                    ReportPropertyChanging("COL_Precision");
                    _COL_Precision = value;
                    ReportPropertyChanged("COL_Precision");
                }
            }
        }
        private int? _COL_Precision;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Unit
        {
            get { return _COL_Unit; }
            set
            {
                if (_COL_Unit != value)
                {
                    ReportPropertyChanging("COL_Unit");
                    _COL_Unit = value;
                    ReportPropertyChanged("COL_Unit");
                }
            }
        }
        private string _COL_Unit;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_Multiplier
        {
            get { return _COL_Multiplier; }
            set
            {
                if (_COL_Multiplier != value)
                {
                    ReportPropertyChanging("COL_Multiplier");
                    _COL_Multiplier = value;
                    ReportPropertyChanged("COL_Multiplier");
                }
            }
        }
        private decimal? _COL_Multiplier;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_StateBits
        {
            get { return _COL_StateBits; }
            set
            {
                if (_COL_StateBits != value)
                {
                    ReportPropertyChanging("COL_StateBits");
                    _COL_StateBits = value;
                    ReportPropertyChanged("COL_StateBits");
                }
            }
        }
        private int? _COL_StateBits;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Visible
        {
            get { return _COL_Visible; }
            set
            {
                if (_COL_Visible != value)
                {
                    ReportPropertyChanging("COL_Visible");
                    _COL_Visible = value;
                    ReportPropertyChanged("COL_Visible");
                }
            }
        }
        private bool? _COL_Visible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_ReadOnly
        {
            get { return _COL_ReadOnly; }
            set
            {
                if (_COL_ReadOnly != value)
                {
                    ReportPropertyChanging("COL_ReadOnly");
                    _COL_ReadOnly = value;
                    ReportPropertyChanged("COL_ReadOnly");
                }
            }
        }
        private bool? _COL_ReadOnly;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Mandatory
        {
            get { return _COL_Mandatory; }
            set
            {
                if (_COL_Mandatory != value)
                {
                    ReportPropertyChanging("COL_Mandatory");
                    _COL_Mandatory = value;
                    ReportPropertyChanged("COL_Mandatory");
                }
            }
        }
        private bool? _COL_Mandatory;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Virtual
        {
            get { return _COL_Virtual; }
            set
            {
                if (_COL_Virtual != value)
                {
                    ReportPropertyChanging("COL_Virtual");
                    _COL_Virtual = value;
                    ReportPropertyChanged("COL_Virtual");
                }
            }
        }
        private bool? _COL_Virtual;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_ValueTransfer
        {
            get { return _COL_ValueTransfer; }
            set
            {
                if (_COL_ValueTransfer != value)
                {
                    ReportPropertyChanging("COL_ValueTransfer");
                    _COL_ValueTransfer = value;
                    ReportPropertyChanged("COL_ValueTransfer");
                }
            }
        }
        private bool? _COL_ValueTransfer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_TransferTo
        {
            get { return _COL_TransferTo; }
            set
            {
                if (_COL_TransferTo != value)
                {
                    ReportPropertyChanging("COL_TransferTo");
                    _COL_TransferTo = value;
                    ReportPropertyChanged("COL_TransferTo");
                }
            }
        }
        private string _COL_TransferTo;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_HasExtended
        {
            get { return _COL_HasExtended; }
            set
            {
                if (_COL_HasExtended != value)
                {
                    ReportPropertyChanging("COL_HasExtended");
                    _COL_HasExtended = value;
                    ReportPropertyChanged("COL_HasExtended");
                }
            }
        }
        private bool? _COL_HasExtended;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Default
        {
            get { return _COL_Default; }
            set
            {
                if (_COL_Default != value)
                {
                    ReportPropertyChanging("COL_Default");
                    _COL_Default = value;
                    ReportPropertyChanged("COL_Default");
                }
            }
        }
        private string _COL_Default;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_InputFmt
        {
            get { return _COL_InputFmt; }
            set
            {
                if (_COL_InputFmt != value)
                {
                    ReportPropertyChanging("COL_InputFmt");
                    _COL_InputFmt = value;
                    ReportPropertyChanged("COL_InputFmt");
                }
            }
        }
        private string _COL_InputFmt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DisplayFmt
        {
            get { return _COL_DisplayFmt; }
            set
            {
                if (_COL_DisplayFmt != value)
                {
                    ReportPropertyChanging("COL_DisplayFmt");
                    _COL_DisplayFmt = value;
                    ReportPropertyChanged("COL_DisplayFmt");
                }
            }
        }
        private string _COL_DisplayFmt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_PasswordChar
        {
            get { return _COL_PasswordChar; }
            set
            {
                if (_COL_PasswordChar != value)
                {
                    ReportPropertyChanging("COL_PasswordChar");
                    _COL_PasswordChar = value;
                    ReportPropertyChanged("COL_PasswordChar");
                }
            }
        }
        private string _COL_PasswordChar;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_EvalObjSymbol
        {
            get { return _COL_EvalObjSymbol; }
            set
            {
                if (_COL_EvalObjSymbol != value)
                {
                    ReportPropertyChanging("COL_EvalObjSymbol");
                    _COL_EvalObjSymbol = value;
                    ReportPropertyChanged("COL_EvalObjSymbol");
                }
            }
        }
        private bool? _COL_EvalObjSymbol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_EvalObjColor
        {
            get { return _COL_EvalObjColor; }
            set
            {
                if (_COL_EvalObjColor != value)
                {
                    ReportPropertyChanging("COL_EvalObjColor");
                    _COL_EvalObjColor = value;
                    ReportPropertyChanged("COL_EvalObjColor");
                }
            }
        }
        private bool? _COL_EvalObjColor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_DataSourceType
        {
            get { return _COL_DataSourceType; }
            set
            {
                if (_COL_DataSourceType != value)
                {
                    ReportPropertyChanging("COL_DataSourceType");
                    _COL_DataSourceType = value;
                    ReportPropertyChanged("COL_DataSourceType");
                }
            }
        }
        private int? _COL_DataSourceType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSource
        {
            get { return _COL_DataSource; }
            set
            {
                if (_COL_DataSource != value)
                {
                    ReportPropertyChanging("COL_DataSource");
                    _COL_DataSource = value;
                    ReportPropertyChanged("COL_DataSource");
                }
            }
        }
        private string _COL_DataSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceDisplay
        {
            get { return _COL_DataSourceDisplay; }
            set
            {
                if (_COL_DataSourceDisplay != value)
                {
                    ReportPropertyChanging("COL_DataSourceDisplay");
                    _COL_DataSourceDisplay = value;
                    ReportPropertyChanged("COL_DataSourceDisplay");
                }
            }
        }
        private string _COL_DataSourceDisplay;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceField
        {
            get { return _COL_DataSourceField; }
            set
            {
                if (_COL_DataSourceField != value)
                {
                    ReportPropertyChanging("COL_DataSourceField");
                    _COL_DataSourceField = value;
                    ReportPropertyChanged("COL_DataSourceField");
                }
            }
        }
        private string _COL_DataSourceField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceFilter
        {
            get { return _COL_DataSourceFilter; }
            set
            {
                if (_COL_DataSourceFilter != value)
                {
                    ReportPropertyChanging("COL_DataSourceFilter");
                    _COL_DataSourceFilter = value;
                    ReportPropertyChanged("COL_DataSourceFilter");
                }
            }
        }
        private string _COL_DataSourceFilter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceSortField
        {
            get { return _COL_DataSourceSortField; }
            set
            {
                if (_COL_DataSourceSortField != value)
                {
                    ReportPropertyChanging("COL_DataSourceSortField");
                    _COL_DataSourceSortField = value;
                    ReportPropertyChanged("COL_DataSourceSortField");
                }
            }
        }
        private string _COL_DataSourceSortField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceVariant
        {
            get { return _COL_DataSourceVariant; }
            set
            {
                if (_COL_DataSourceVariant != value)
                {
                    ReportPropertyChanging("COL_DataSourceVariant");
                    _COL_DataSourceVariant = value;
                    ReportPropertyChanged("COL_DataSourceVariant");
                }
            }
        }
        private string _COL_DataSourceVariant;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ImportMap
        {
            get { return _COL_ImportMap; }
            set
            {
                if (_COL_ImportMap != value)
                {
                    ReportPropertyChanging("COL_ImportMap");
                    _COL_ImportMap = value;
                    ReportPropertyChanged("COL_ImportMap");
                }
            }
        }
        private string _COL_ImportMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ExportMap
        {
            get { return _COL_ExportMap; }
            set
            {
                if (_COL_ExportMap != value)
                {
                    ReportPropertyChanging("COL_ExportMap");
                    _COL_ExportMap = value;
                    ReportPropertyChanged("COL_ExportMap");
                }
            }
        }
        private string _COL_ExportMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_TabIndex
        {
            get { return _COL_TabIndex; }
            set
            {
                if (_COL_TabIndex != value)
                {
                    ReportPropertyChanging("COL_TabIndex");
                    _COL_TabIndex = value;
                    ReportPropertyChanged("COL_TabIndex");
                }
            }
        }
        private int? _COL_TabIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_RowIndex
        {
            get { return _COL_RowIndex; }
            set
            {
                if (_COL_RowIndex != value)
                {
                    ReportPropertyChanging("COL_RowIndex");
                    _COL_RowIndex = value;
                    ReportPropertyChanged("COL_RowIndex");
                }
            }
        }
        private int? _COL_RowIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_ColIndex
        {
            get { return _COL_ColIndex; }
            set
            {
                if (_COL_ColIndex != value)
                {
                    ReportPropertyChanging("COL_ColIndex");
                    _COL_ColIndex = value;
                    ReportPropertyChanged("COL_ColIndex");
                }
            }
        }
        private int? _COL_ColIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_ControlType
        {
            get { return _COL_ControlType; }
            set
            {
                if (_COL_ControlType != value)
                {
                    ReportPropertyChanging("COL_ControlType");
                    _COL_ControlType = value;
                    ReportPropertyChanged("COL_ControlType");
                }
            }
        }
        private int? _COL_ControlType;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ControlInitValue1
        {
            get { return _COL_ControlInitValue1; }
            set
            {
                if (_COL_ControlInitValue1 != value)
                {
                    ReportPropertyChanging("COL_ControlInitValue1");
                    _COL_ControlInitValue1 = value;
                    ReportPropertyChanged("COL_ControlInitValue1");
                }
            }
        }
        private string _COL_ControlInitValue1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ControlInitValue2
        {
            get { return _COL_ControlInitValue2; }
            set
            {
                if (_COL_ControlInitValue2 != value)
                {
                    ReportPropertyChanging("COL_ControlInitValue2");
                    _COL_ControlInitValue2 = value;
                    ReportPropertyChanged("COL_ControlInitValue2");
                }
            }
        }
        private string _COL_ControlInitValue2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ControlInitValue3
        {
            get { return _COL_ControlInitValue3; }
            set
            {
                if (_COL_ControlInitValue3 != value)
                {
                    ReportPropertyChanging("COL_ControlInitValue3");
                    _COL_ControlInitValue3 = value;
                    ReportPropertyChanged("COL_ControlInitValue3");
                }
            }
        }
        private string _COL_ControlInitValue3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_TextAlign
        {
            get { return _COL_TextAlign; }
            set
            {
                if (_COL_TextAlign != value)
                {
                    ReportPropertyChanging("COL_TextAlign");
                    _COL_TextAlign = value;
                    ReportPropertyChanged("COL_TextAlign");
                }
            }
        }
        private int? _COL_TextAlign;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Left
        {
            get { return _COL_Left; }
            set
            {
                if (_COL_Left != value)
                {
                    ReportPropertyChanging("COL_Left");
                    _COL_Left = value;
                    ReportPropertyChanged("COL_Left");
                }
            }
        }
        private int? _COL_Left;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Top
        {
            get { return _COL_Top; }
            set
            {
                if (_COL_Top != value)
                {
                    ReportPropertyChanging("COL_Top");
                    _COL_Top = value;
                    ReportPropertyChanged("COL_Top");
                }
            }
        }
        private int? _COL_Top;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Width
        {
            get { return _COL_Width; }
            set
            {
                if (_COL_Width != value)
                {
                    ReportPropertyChanging("COL_Width");
                    _COL_Width = value;
                    ReportPropertyChanged("COL_Width");
                }
            }
        }
        private int? _COL_Width;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Height
        {
            get { return _COL_Height; }
            set
            {
                if (_COL_Height != value)
                {
                    ReportPropertyChanging("COL_Height");
                    _COL_Height = value;
                    ReportPropertyChanged("COL_Height");
                }
            }
        }
        private int? _COL_Height;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Font1
        {
            get { return _COL_Font1; }
            set
            {
                if (_COL_Font1 != value)
                {
                    ReportPropertyChanging("COL_Font1");
                    _COL_Font1 = value;
                    ReportPropertyChanged("COL_Font1");
                }
            }
        }
        private string _COL_Font1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Font2
        {
            get { return _COL_Font2; }
            set
            {
                if (_COL_Font2 != value)
                {
                    ReportPropertyChanging("COL_Font2");
                    _COL_Font2 = value;
                    ReportPropertyChanged("COL_Font2");
                }
            }
        }
        private string _COL_Font2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Font3
        {
            get { return _COL_Font3; }
            set
            {
                if (_COL_Font3 != value)
                {
                    ReportPropertyChanging("COL_Font3");
                    _COL_Font3 = value;
                    ReportPropertyChanged("COL_Font3");
                }
            }
        }
        private string _COL_Font3;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_ForeColor
        {
            get { return _COL_ForeColor; }
            set
            {
                if (_COL_ForeColor != value)
                {
                    ReportPropertyChanging("COL_ForeColor");
                    _COL_ForeColor = value;
                    ReportPropertyChanged("COL_ForeColor");
                }
            }
        }
        private int? _COL_ForeColor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_BackColor
        {
            get { return _COL_BackColor; }
            set
            {
                if (_COL_BackColor != value)
                {
                    ReportPropertyChanging("COL_BackColor");
                    _COL_BackColor = value;
                    ReportPropertyChanged("COL_BackColor");
                }
            }
        }
        private int? _COL_BackColor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Condition
        {
            get { return _COL_Condition; }
            set
            {
                if (_COL_Condition != value)
                {
                    ReportPropertyChanging("COL_Condition");
                    _COL_Condition = value;
                    ReportPropertyChanged("COL_Condition");
                }
            }
        }
        private string _COL_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ColorCondition
        {
            get { return _COL_ColorCondition; }
            set
            {
                if (_COL_ColorCondition != value)
                {
                    ReportPropertyChanging("COL_ColorCondition");
                    _COL_ColorCondition = value;
                    ReportPropertyChanged("COL_ColorCondition");
                }
            }
        }
        private string _COL_ColorCondition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Modified
        {
            get { return _COL_Modified; }
            set
            {
                if (_COL_Modified != value)
                {
                    ReportPropertyChanging("COL_Modified");
                    _COL_Modified = value;
                    ReportPropertyChanged("COL_Modified");
                }
            }
        }
        private bool? _COL_Modified;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_SortOrder
        {
            get { return _COL_SortOrder; }
            set
            {
                if (_COL_SortOrder != value)
                {
                    ReportPropertyChanging("COL_SortOrder");
                    _COL_SortOrder = value;
                    ReportPropertyChanged("COL_SortOrder");
                }
            }
        }
        private int? _COL_SortOrder;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_SysData
        {
            get { return _COL_SysData; }
            set
            {
                if (_COL_SysData != value)
                {
                    ReportPropertyChanging("COL_SysData");
                    _COL_SysData = value;
                    ReportPropertyChanged("COL_SysData");
                }
            }
        }
        private decimal? _COL_SysData;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COL_Deleted
        {
            get { return _COL_Deleted; }
            set
            {
                if (_COL_Deleted != value)
                {
                    ReportPropertyChanging("COL_Deleted");
                    _COL_Deleted = value;
                    ReportPropertyChanged("COL_Deleted");
                }
            }
        }
        private DateTime? _COL_Deleted;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COL_TimeStamp
        {
            get { return _COL_TimeStamp; }
            set
            {
                if (_COL_TimeStamp != value)
                {
                    ReportPropertyChanging("COL_TimeStamp");
                    _COL_TimeStamp = value;
                    ReportPropertyChanged("COL_TimeStamp");
                }
            }
        }
        private DateTime? _COL_TimeStamp;
    }
}
