/*
 * Carries one USRCOL row for the USRCOL table, keyed by COL_PK. Its columns fall into groups:
 * binding, data rules, data source, import and export maps, and screen layout. ConfigureProperties
 * configures no relationship for it, so its _FK and _REF Guids, such as COL_Template_FK and
 * COL_Column_REF, are unchecked values. With nullable annotations off, EF Core treats each string
 * as optional, and ConfigureMaxStringColumns handles the string column setup.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy USRCOL table: one property a column.</summary>
public class USRCOL
{
    public Guid COL_PK { get; set; }
    /// <summary>
    /// This is a required Guid, while COL_ProgView_FK next to it is optional. Neither becomes a
    /// foreign key, because no entity named Template or ProgView is in this context.
    /// </summary>
    public Guid COL_Template_FK { get; set; }
    public Guid? COL_ProgView_FK { get; set; }
    public Guid? COL_Column_REF { get; set; }
    public Guid? COL_BasedOn_REF { get; set; }
    public Guid? COL_Bound_TableDir_REF { get; set; }
    public string COL_Bound_Column { get; set; }
    public string COL_Caption { get; set; }
    public string COL_ToolTip { get; set; }
    /// <summary>
    /// This is a Guid? with neither a _REF nor an _FK suffix, so it lies outside the naming pattern
    /// the context uses for foreign keys.
    /// </summary>
    public Guid? COL_SubViewOrField { get; set; }
    public string COL_VirtualExpression { get; set; }
    public string COL_Mapping_ID { get; set; }
    public string COL_Export_ID { get; set; }
    public int? COL_Category { get; set; }
    public int? COL_GroupLevel { get; set; }
    public int? COL_AccessLevel { get; set; }
    public string COL_DataType { get; set; }
    public int? COL_Length { get; set; }
    public int? COL_MinLength { get; set; }
    public string COL_TextRange { get; set; }
    /// <summary>
    /// COL_RangeFrom, COL_RangeTo and COL_Steps use the decimal(18, 6) type, so a stored value
    /// cannot keep more than six decimal places.
    /// </summary>
    public decimal? COL_RangeFrom { get; set; }
    public decimal? COL_RangeTo { get; set; }
    public decimal? COL_Steps { get; set; }
    public int? COL_Precision { get; set; }
    public string COL_Unit { get; set; }
    public decimal? COL_Multiplier { get; set; }
    public int? COL_StateBits { get; set; }
    /// <summary>
    /// These bool? flags have three states. In C#, null == true is false, so a check such as
    /// COL_Visible == true treats a null flag the same as false.
    /// </summary>
    public bool? COL_Visible { get; set; }
    public bool? COL_ReadOnly { get; set; }
    public bool? COL_Mandatory { get; set; }
    public bool? COL_Virtual { get; set; }
    public bool? COL_ValueTransfer { get; set; }
    public string COL_TransferTo { get; set; }
    public bool? COL_HasExtended { get; set; }
    public string COL_Default { get; set; }
    public string COL_InputFmt { get; set; }
    public string COL_DisplayFmt { get; set; }
    public string COL_PasswordChar { get; set; }
    public bool? COL_EvalObjSymbol { get; set; }
    public bool? COL_EvalObjColor { get; set; }
    public int? COL_DataSourceType { get; set; }
    public string COL_DataSource { get; set; }
    public string COL_DataSourceDisplay { get; set; }
    public string COL_DataSourceField { get; set; }
    public string COL_DataSourceFilter { get; set; }
    public string COL_DataSourceSortField { get; set; }
    public string COL_DataSourceVariant { get; set; }
    public string COL_ImportMap { get; set; }
    public string COL_ExportMap { get; set; }
    public int? COL_TabIndex { get; set; }
    public int? COL_RowIndex { get; set; }
    public int? COL_ColIndex { get; set; }
    public int? COL_ControlType { get; set; }
    public string COL_ControlInitValue1 { get; set; }
    public string COL_ControlInitValue2 { get; set; }
    public string COL_ControlInitValue3 { get; set; }
    public int? COL_TextAlign { get; set; }
    /// <summary>
    /// Position and size are four separate int? columns, and a null in any one of them leaves that
    /// part of the layout unset.
    /// </summary>
    public int? COL_Left { get; set; }
    public int? COL_Top { get; set; }
    public int? COL_Width { get; set; }
    public int? COL_Height { get; set; }
    public string COL_Font1 { get; set; }
    public string COL_Font2 { get; set; }
    public string COL_Font3 { get; set; }
    public int? COL_ForeColor { get; set; }
    public int? COL_BackColor { get; set; }
    public string COL_Condition { get; set; }
    public string COL_ColorCondition { get; set; }
    public bool? COL_Modified { get; set; }
    public int? COL_SortOrder { get; set; }
    public decimal? COL_SysData { get; set; }
    public DateTime? COL_Deleted { get; set; }
    public DateTime? COL_TimeStamp { get; set; }
}
