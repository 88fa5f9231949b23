// Generated from the USRCOL table columns of 009's Legacy/WCUSER classes (one property a column).
using System;
using System.Data.Entity.Core.Objects.DataClasses;

namespace TORLATIX.ValvaRia.Data.EF
{
    /// <summary>USRCOL row of the user (project) database.</summary>
    [EdmEntityType(NamespaceName = "WCUSERModel", Name = "USRCOL")]
    [Serializable]
    public partial class USRCOL : TrackedEntity
    {
        /// <summary>
        /// Key column. It is a non-nullable Guid, and it is written through SetValue like every
        /// other column, so reassigning the current value is a no-op.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = true, IsNullable = false)]
        public Guid COL_PK { get => _COL_PK; set => SetValue(ref _COL_PK, value, "COL_PK"); }
        private Guid _COL_PK;

        /// <summary>
        /// A non-nullable Guid, so it cannot be null, whereas COL_ProgView_FK below is nullable.
        /// The two setters are independent.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = false)]
        public Guid COL_Template_FK { get => _COL_Template_FK; set => SetValue(ref _COL_Template_FK, value, "COL_Template_FK"); }
        private Guid _COL_Template_FK;

        /// <summary>
        /// A nullable Guid. Writing null over a Guid, or a Guid over null, reports a change. Equal
        /// Guids are skipped.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_ProgView_FK { get => _COL_ProgView_FK; set => SetValue(ref _COL_ProgView_FK, value, "COL_ProgView_FK"); }
        private Guid? _COL_ProgView_FK;

        /// <summary>
        /// COL_Column_REF, COL_BasedOn_REF and COL_Bound_TableDir_REF are independent nullable
        /// Guids held as plain values. No setter here checks that any other row carries them.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_Column_REF { get => _COL_Column_REF; set => SetValue(ref _COL_Column_REF, value, "COL_Column_REF"); }
        private Guid? _COL_Column_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_BasedOn_REF { get => _COL_BasedOn_REF; set => SetValue(ref _COL_BasedOn_REF, value, "COL_BasedOn_REF"); }
        private Guid? _COL_BasedOn_REF;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_Bound_TableDir_REF { get => _COL_Bound_TableDir_REF; set => SetValue(ref _COL_Bound_TableDir_REF, value, "COL_Bound_TableDir_REF"); }
        private Guid? _COL_Bound_TableDir_REF;

        /// <summary>
        /// A string stored separately from COL_Bound_TableDir_REF. Nothing here keeps the two
        /// consistent, so changing one leaves the other untouched.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Bound_Column { get => _COL_Bound_Column; set => SetValue(ref _COL_Bound_Column, value, "COL_Bound_Column"); }
        private string _COL_Bound_Column;

        /// <summary>
        /// COL_Caption and COL_ToolTip are strings compared ordinally. A change of letter case
        /// alone counts as a change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Caption { get => _COL_Caption; set => SetValue(ref _COL_Caption, value, "COL_Caption"); }
        private string _COL_Caption;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ToolTip { get => _COL_ToolTip; set => SetValue(ref _COL_ToolTip, value, "COL_ToolTip"); }
        private string _COL_ToolTip;

        /// <summary>
        /// Despite carrying no _REF or _FK suffix, this column is a nullable Guid and is compared
        /// as a Guid.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public Guid? COL_SubViewOrField { get => _COL_SubViewOrField; set => SetValue(ref _COL_SubViewOrField, value, "COL_SubViewOrField"); }
        private Guid? _COL_SubViewOrField;

        /// <summary>
        /// The expression text is stored as given. The setter neither parses nor evaluates it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_VirtualExpression { get => _COL_VirtualExpression; set => SetValue(ref _COL_VirtualExpression, value, "COL_VirtualExpression"); }
        private string _COL_VirtualExpression;

        /// <summary>
        /// COL_Mapping_ID and COL_Export_ID are strings, so they are compared as text rather than
        /// numerically: "7" and "07" differ.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Mapping_ID { get => _COL_Mapping_ID; set => SetValue(ref _COL_Mapping_ID, value, "COL_Mapping_ID"); }
        private string _COL_Mapping_ID;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Export_ID { get => _COL_Export_ID; set => SetValue(ref _COL_Export_ID, value, "COL_Export_ID"); }
        private string _COL_Export_ID;

        /// <summary>
        /// COL_Category, COL_GroupLevel and COL_AccessLevel are int? columns stored without range
        /// checks. null and 0 are different values.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Category { get => _COL_Category; set => SetValue(ref _COL_Category, value, "COL_Category"); }
        private int? _COL_Category;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_GroupLevel { get => _COL_GroupLevel; set => SetValue(ref _COL_GroupLevel, value, "COL_GroupLevel"); }
        private int? _COL_GroupLevel;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_AccessLevel { get => _COL_AccessLevel; set => SetValue(ref _COL_AccessLevel, value, "COL_AccessLevel"); }
        private int? _COL_AccessLevel;

        /// <summary>
        /// A free string. Nothing here checks it against COL_Length, COL_Precision or the other
        /// type-related columns.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataType { get => _COL_DataType; set => SetValue(ref _COL_DataType, value, "COL_DataType"); }
        private string _COL_DataType;

        /// <summary>
        /// COL_Length and COL_MinLength are independent int? columns. No check requires MinLength
        /// to be at most Length, and either may be negative or null.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Length { get => _COL_Length; set => SetValue(ref _COL_Length, value, "COL_Length"); }
        private int? _COL_Length;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_MinLength { get => _COL_MinLength; set => SetValue(ref _COL_MinLength, value, "COL_MinLength"); }
        private int? _COL_MinLength;

        /// <summary>
        /// Text stored as given. It is not related by any code here to COL_RangeFrom or
        /// COL_RangeTo.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_TextRange { get => _COL_TextRange; set => SetValue(ref _COL_TextRange, value, "COL_TextRange"); }
        private string _COL_TextRange;

        /// <summary>
        /// COL_RangeFrom and COL_RangeTo are independent decimal? columns with no ordering check.
        /// Equality ignores scale, so assigning 5.00m over 5m is skipped and the field keeps 5m.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_RangeFrom { get => _COL_RangeFrom; set => SetValue(ref _COL_RangeFrom, value, "COL_RangeFrom"); }
        private decimal? _COL_RangeFrom;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_RangeTo { get => _COL_RangeTo; set => SetValue(ref _COL_RangeTo, value, "COL_RangeTo"); }
        private decimal? _COL_RangeTo;

        /// <summary>
        /// The setter accepts any decimal, including 0m and negative values, and reports a change
        /// only when the numeric value differs.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_Steps { get => _COL_Steps; set => SetValue(ref _COL_Steps, value, "COL_Steps"); }
        private decimal? _COL_Steps;

        /// <summary>
        /// Stored only. The setter does not round COL_RangeFrom, COL_RangeTo or any other column to
        /// this number of digits.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Precision { get => _COL_Precision; set => SetValue(ref _COL_Precision, value, "COL_Precision"); }
        private int? _COL_Precision;

        /// <summary>
        /// A free string. It is not tied to COL_Multiplier by anything here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Unit { get => _COL_Unit; set => SetValue(ref _COL_Unit, value, "COL_Unit"); }
        private string _COL_Unit;

        /// <summary>
        /// Stored as given, so 0m and negative values are accepted. Writing 1.0m over 1m is not a
        /// change.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_Multiplier { get => _COL_Multiplier; set => SetValue(ref _COL_Multiplier, value, "COL_Multiplier"); }
        private decimal? _COL_Multiplier;

        /// <summary>
        /// A separate int? column. The bool? columns that follow are not computed from it, and
        /// setting either one leaves the other unchanged.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_StateBits { get => _COL_StateBits; set => SetValue(ref _COL_StateBits, value, "COL_StateBits"); }
        private int? _COL_StateBits;

        /// <summary>
        /// COL_Visible, COL_ReadOnly, COL_Mandatory and COL_Virtual are independent bool? columns.
        /// Each has three states, so false over null is a reported change, and any combination of
        /// them, including true for both ReadOnly and Mandatory, is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Visible { get => _COL_Visible; set => SetValue(ref _COL_Visible, value, "COL_Visible"); }
        private bool? _COL_Visible;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_ReadOnly { get => _COL_ReadOnly; set => SetValue(ref _COL_ReadOnly, value, "COL_ReadOnly"); }
        private bool? _COL_ReadOnly;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Mandatory { get => _COL_Mandatory; set => SetValue(ref _COL_Mandatory, value, "COL_Mandatory"); }
        private bool? _COL_Mandatory;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Virtual { get => _COL_Virtual; set => SetValue(ref _COL_Virtual, value, "COL_Virtual"); }
        private bool? _COL_Virtual;

        /// <summary>
        /// COL_ValueTransfer and COL_TransferTo are separate columns. Setting the flag does not
        /// require or clear the target text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_ValueTransfer { get => _COL_ValueTransfer; set => SetValue(ref _COL_ValueTransfer, value, "COL_ValueTransfer"); }
        private bool? _COL_ValueTransfer;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_TransferTo { get => _COL_TransferTo; set => SetValue(ref _COL_TransferTo, value, "COL_TransferTo"); }
        private string _COL_TransferTo;

        /// <summary>
        /// A bool? with three states. null and false differ to the comparer.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_HasExtended { get => _COL_HasExtended; set => SetValue(ref _COL_HasExtended, value, "COL_HasExtended"); }
        private bool? _COL_HasExtended;

        /// <summary>
        /// The default value is stored as a string whatever COL_DataType holds, and no conversion
        /// is done here.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Default { get => _COL_Default; set => SetValue(ref _COL_Default, value, "COL_Default"); }
        private string _COL_Default;

        /// <summary>
        /// COL_InputFmt and COL_DisplayFmt are independent strings stored without validation.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_InputFmt { get => _COL_InputFmt; set => SetValue(ref _COL_InputFmt, value, "COL_InputFmt"); }
        private string _COL_InputFmt;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DisplayFmt { get => _COL_DisplayFmt; set => SetValue(ref _COL_DisplayFmt, value, "COL_DisplayFmt"); }
        private string _COL_DisplayFmt;

        /// <summary>
        /// Although the name suggests a single character, this column is a string. The setter does
        /// not limit its length.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_PasswordChar { get => _COL_PasswordChar; set => SetValue(ref _COL_PasswordChar, value, "COL_PasswordChar"); }
        private string _COL_PasswordChar;

        /// <summary>
        /// COL_EvalObjSymbol and COL_EvalObjColor are independent bool? flags.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_EvalObjSymbol { get => _COL_EvalObjSymbol; set => SetValue(ref _COL_EvalObjSymbol, value, "COL_EvalObjSymbol"); }
        private bool? _COL_EvalObjSymbol;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_EvalObjColor { get => _COL_EvalObjColor; set => SetValue(ref _COL_EvalObjColor, value, "COL_EvalObjColor"); }
        private bool? _COL_EvalObjColor;

        /// <summary>
        /// An int? stored separately from the COL_DataSource strings. Nothing here checks that the
        /// strings fit the type value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_DataSourceType { get => _COL_DataSourceType; set => SetValue(ref _COL_DataSourceType, value, "COL_DataSourceType"); }
        private int? _COL_DataSourceType;

        /// <summary>
        /// COL_DataSource and the five COL_DataSource… columns after it are separate strings with
        /// separate setters. Changing one leaves the others as they were.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSource { get => _COL_DataSource; set => SetValue(ref _COL_DataSource, value, "COL_DataSource"); }
        private string _COL_DataSource;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceDisplay { get => _COL_DataSourceDisplay; set => SetValue(ref _COL_DataSourceDisplay, value, "COL_DataSourceDisplay"); }
        private string _COL_DataSourceDisplay;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceField { get => _COL_DataSourceField; set => SetValue(ref _COL_DataSourceField, value, "COL_DataSourceField"); }
        private string _COL_DataSourceField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceFilter { get => _COL_DataSourceFilter; set => SetValue(ref _COL_DataSourceFilter, value, "COL_DataSourceFilter"); }
        private string _COL_DataSourceFilter;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceSortField { get => _COL_DataSourceSortField; set => SetValue(ref _COL_DataSourceSortField, value, "COL_DataSourceSortField"); }
        private string _COL_DataSourceSortField;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_DataSourceVariant { get => _COL_DataSourceVariant; set => SetValue(ref _COL_DataSourceVariant, value, "COL_DataSourceVariant"); }
        private string _COL_DataSourceVariant;

        /// <summary>
        /// COL_ImportMap and COL_ExportMap are independent strings, stored and compared as text.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ImportMap { get => _COL_ImportMap; set => SetValue(ref _COL_ImportMap, value, "COL_ImportMap"); }
        private string _COL_ImportMap;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ExportMap { get => _COL_ExportMap; set => SetValue(ref _COL_ExportMap, value, "COL_ExportMap"); }
        private string _COL_ExportMap;

        /// <summary>
        /// COL_TabIndex, COL_RowIndex and COL_ColIndex are int? columns with no uniqueness or range
        /// check. Duplicates across rows, negative values and null are all accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_TabIndex { get => _COL_TabIndex; set => SetValue(ref _COL_TabIndex, value, "COL_TabIndex"); }
        private int? _COL_TabIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_RowIndex { get => _COL_RowIndex; set => SetValue(ref _COL_RowIndex, value, "COL_RowIndex"); }
        private int? _COL_RowIndex;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_ColIndex { get => _COL_ColIndex; set => SetValue(ref _COL_ColIndex, value, "COL_ColIndex"); }
        private int? _COL_ColIndex;

        /// <summary>
        /// An int? stored without validation, and not tied by any code here to the three
        /// COL_ControlInitValue strings.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_ControlType { get => _COL_ControlType; set => SetValue(ref _COL_ControlType, value, "COL_ControlType"); }
        private int? _COL_ControlType;

        /// <summary>
        /// COL_ControlInitValue1 to COL_ControlInitValue3 are independent strings. Setting one does
        /// not clear or shift the others.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ControlInitValue1 { get => _COL_ControlInitValue1; set => SetValue(ref _COL_ControlInitValue1, value, "COL_ControlInitValue1"); }
        private string _COL_ControlInitValue1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ControlInitValue2 { get => _COL_ControlInitValue2; set => SetValue(ref _COL_ControlInitValue2, value, "COL_ControlInitValue2"); }
        private string _COL_ControlInitValue2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ControlInitValue3 { get => _COL_ControlInitValue3; set => SetValue(ref _COL_ControlInitValue3, value, "COL_ControlInitValue3"); }
        private string _COL_ControlInitValue3;

        /// <summary>
        /// An int? stored as given, with no range check.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_TextAlign { get => _COL_TextAlign; set => SetValue(ref _COL_TextAlign, value, "COL_TextAlign"); }
        private int? _COL_TextAlign;

        /// <summary>
        /// COL_Left, COL_Top, COL_Width and COL_Height are independent int? columns. No setter
        /// rejects zero or negative sizes, so a width of -5 is written and reported like any other
        /// value.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Left { get => _COL_Left; set => SetValue(ref _COL_Left, value, "COL_Left"); }
        private int? _COL_Left;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Top { get => _COL_Top; set => SetValue(ref _COL_Top, value, "COL_Top"); }
        private int? _COL_Top;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Width { get => _COL_Width; set => SetValue(ref _COL_Width, value, "COL_Width"); }
        private int? _COL_Width;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_Height { get => _COL_Height; set => SetValue(ref _COL_Height, value, "COL_Height"); }
        private int? _COL_Height;

        /// <summary>
        /// COL_Font1 to COL_Font3 are strings stored as given, not parsed into font objects.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Font1 { get => _COL_Font1; set => SetValue(ref _COL_Font1, value, "COL_Font1"); }
        private string _COL_Font1;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Font2 { get => _COL_Font2; set => SetValue(ref _COL_Font2, value, "COL_Font2"); }
        private string _COL_Font2;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Font3 { get => _COL_Font3; set => SetValue(ref _COL_Font3, value, "COL_Font3"); }
        private string _COL_Font3;

        /// <summary>
        /// COL_ForeColor and COL_BackColor are plain int? values. Any Int32, or null, is accepted.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_ForeColor { get => _COL_ForeColor; set => SetValue(ref _COL_ForeColor, value, "COL_ForeColor"); }
        private int? _COL_ForeColor;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_BackColor { get => _COL_BackColor; set => SetValue(ref _COL_BackColor, value, "COL_BackColor"); }
        private int? _COL_BackColor;

        /// <summary>
        /// COL_Condition and COL_ColorCondition are text stored without evaluation. Changes are
        /// detected by ordinal string comparison.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_Condition { get => _COL_Condition; set => SetValue(ref _COL_Condition, value, "COL_Condition"); }
        private string _COL_Condition;

        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public string COL_ColorCondition { get => _COL_ColorCondition; set => SetValue(ref _COL_ColorCondition, value, "COL_ColorCondition"); }
        private string _COL_ColorCondition;

        /// <summary>
        /// An ordinary data column, separate from the context's own change tracking. SetValue never
        /// writes it. The entity counts as modified because of ReportPropertyChanged, whatever
        /// value this flag holds.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public bool? COL_Modified { get => _COL_Modified; set => SetValue(ref _COL_Modified, value, "COL_Modified"); }
        private bool? _COL_Modified;

        /// <summary>
        /// A stored number only. Duplicates and null are allowed, and ordering comes from code that
        /// reads it.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public int? COL_SortOrder { get => _COL_SortOrder; set => SetValue(ref _COL_SortOrder, value, "COL_SortOrder"); }
        private int? _COL_SortOrder;

        /// <summary>
        /// decimal? compared by numeric value, so a change of scale alone is not reported.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public decimal? COL_SysData { get => _COL_SysData; set => SetValue(ref _COL_SysData, value, "COL_SysData"); }
        private decimal? _COL_SysData;

        /// <summary>
        /// Assigning a date changes only this column. Nothing here detaches the row or hides it
        /// from queries.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COL_Deleted { get => _COL_Deleted; set => SetValue(ref _COL_Deleted, value, "COL_Deleted"); }
        private DateTime? _COL_Deleted;

        /// <summary>
        /// The setter does not stamp the time. DateTime equality ignores Kind, so a value with the
        /// same ticks but a different Kind is skipped and the old Kind remains.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty = false, IsNullable = true)]
        public DateTime? COL_TimeStamp { get => _COL_TimeStamp; set => SetValue(ref _COL_TimeStamp, value, "COL_TimeStamp"); }
        private DateTime? _COL_TimeStamp;
    }
}
