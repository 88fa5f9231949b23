using System;
using System.Data.Common;
using CalveFen.Data.Model.Abstracts;

namespace CalveFen.Data.Model.Legacy.WCUSER
{
    /// <summary>
    /// Record for one field of a form layout. Every property is stored in the shared base record,
    /// keyed by the property's own name, so renaming a property changes which stored value it reads
    /// and writes.
    /// </summary>
    public class USRCOL : DataModelBase
    {
        /// <summary>Gets or sets the value for COL_PK.</summary>
        public System.Guid COL_PK {
            // The Guid key is non-nullable, so a record with no value set reads as Guid.Empty
            // rather than null.
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Template_FK.</summary>
        public System.Guid COL_Template_FK {
            // Non-nullable like the key: every field row must belong to a template, and an unset
            // value reads as Guid.Empty.
            get { return GetPropertyValue<System.Guid>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ProgView_FK.</summary>
        public System.Guid? COL_ProgView_FK {
            // Nullable, so a field can exist without this reference, unlike the template key
            // above.
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Column_REF.</summary>
        public System.Guid? COL_Column_REF {
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_BasedOn_REF.</summary>
        public System.Guid? COL_BasedOn_REF {
            // Nullable reference; null means the field has no base to inherit from.
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Bound_TableDir_REF.</summary>
        public System.Guid? COL_Bound_TableDir_REF {
            // Together with COL_Bound_Column this pairs a table reference with a column name held
            // as text; both must change together for the binding to stay consistent.
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Bound_Column.</summary>
        public string COL_Bound_Column {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Caption.</summary>
        public string COL_Caption {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ToolTip.</summary>
        public string COL_ToolTip {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_SubViewOrField.</summary>
        public System.Guid? COL_SubViewOrField {
            // Holds a Guid of its own; it is not the same value as COL_Column_REF or
            // COL_BasedOn_REF.
            get { return GetPropertyValue<System.Guid?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_VirtualExpression.</summary>
        public string COL_VirtualExpression {
            // Text value read through the base record like any other; this record does not
            // evaluate it.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Mapping_ID.</summary>
        public string COL_Mapping_ID {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Export_ID.</summary>
        public string COL_Export_ID {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Category.</summary>
        public int? COL_Category {
            // Integer codes here are stored as plain int? with no enum, so any integer round-trips
            // unchecked.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_GroupLevel.</summary>
        public int? COL_GroupLevel {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_AccessLevel.</summary>
        public int? COL_AccessLevel {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataType.</summary>
        public string COL_DataType {
            // The data type is stored as free text, not as a .NET type, so values are compared as
            // strings.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Length.</summary>
        public int? COL_Length {
            // Length and minimum length are separate nullable values; nothing here keeps
            // COL_MinLength at or below COL_Length.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_MinLength.</summary>
        public int? COL_MinLength {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_TextRange.</summary>
        public string COL_TextRange {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_RangeFrom.</summary>
        public decimal? COL_RangeFrom {
            // Range bounds are independent decimals; no ordering between COL_RangeFrom and
            // COL_RangeTo is enforced in this record.
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_RangeTo.</summary>
        public decimal? COL_RangeTo {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Steps.</summary>
        public decimal? COL_Steps {
            // Decimal keeps step sizes such as 0.1 exact, which a double would not.
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Precision.</summary>
        public int? COL_Precision {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Unit.</summary>
        public string COL_Unit {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Multiplier.</summary>
        public decimal? COL_Multiplier {
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_StateBits.</summary>
        public int? COL_StateBits {
            // A packed integer held alongside the separate bool? flags below; setting one does not
            // update the other here.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Visible.</summary>
        public bool? COL_Visible {
            // The flags are bool?, so null is a third state apart from false; test them with ==
            // true, not by casting.
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ReadOnly.</summary>
        public bool? COL_ReadOnly {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Mandatory.</summary>
        public bool? COL_Mandatory {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Virtual.</summary>
        public bool? COL_Virtual {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ValueTransfer.</summary>
        public bool? COL_ValueTransfer {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_TransferTo.</summary>
        public string COL_TransferTo {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_HasExtended.</summary>
        public bool? COL_HasExtended {
            // Marks the field as having extended settings; the USRCOLEXT rows that point here
            // through EXT_Column_FK are not counted or checked by this record.
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Default.</summary>
        public string COL_Default {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_InputFmt.</summary>
        public string COL_InputFmt {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DisplayFmt.</summary>
        public string COL_DisplayFmt {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_PasswordChar.</summary>
        public string COL_PasswordChar {
            // Stored as a string rather than a char, so an empty or longer value is not rejected
            // here.
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_EvalObjSymbol.</summary>
        public bool? COL_EvalObjSymbol {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_EvalObjColor.</summary>
        public bool? COL_EvalObjColor {
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSourceType.</summary>
        public int? COL_DataSourceType {
            // Numeric code held separately from the text data-source settings that follow.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSource.</summary>
        public string COL_DataSource {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSourceDisplay.</summary>
        public string COL_DataSourceDisplay {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSourceField.</summary>
        public string COL_DataSourceField {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSourceFilter.</summary>
        public string COL_DataSourceFilter {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSourceSortField.</summary>
        public string COL_DataSourceSortField {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_DataSourceVariant.</summary>
        public string COL_DataSourceVariant {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ImportMap.</summary>
        public string COL_ImportMap {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ExportMap.</summary>
        public string COL_ExportMap {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_TabIndex.</summary>
        public int? COL_TabIndex {
            // Tab, row and column indexes are independent nullable ints; duplicates among sibling
            // fields are not prevented here.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_RowIndex.</summary>
        public int? COL_RowIndex {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ColIndex.</summary>
        public int? COL_ColIndex {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ControlType.</summary>
        public int? COL_ControlType {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ControlInitValue1.</summary>
        public string COL_ControlInitValue1 {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ControlInitValue2.</summary>
        public string COL_ControlInitValue2 {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ControlInitValue3.</summary>
        public string COL_ControlInitValue3 {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_TextAlign.</summary>
        public int? COL_TextAlign {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Left.</summary>
        public int? COL_Left {
            // Position and size are nullable ints; null means no value is stored, which is not the
            // same as 0.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Top.</summary>
        public int? COL_Top {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Width.</summary>
        public int? COL_Width {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Height.</summary>
        public int? COL_Height {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Font1.</summary>
        public string COL_Font1 {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Font2.</summary>
        public string COL_Font2 {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Font3.</summary>
        public string COL_Font3 {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ForeColor.</summary>
        public int? COL_ForeColor {
            // Colours are kept as a single int each rather than a structured colour type.
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_BackColor.</summary>
        public int? COL_BackColor {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Condition.</summary>
        public string COL_Condition {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_ColorCondition.</summary>
        public string COL_ColorCondition {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Modified.</summary>
        public bool? COL_Modified {
            // Nullable flag; like the others, null is distinct from false.
            get { return GetPropertyValue<bool?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_SortOrder.</summary>
        public int? COL_SortOrder {
            get { return GetPropertyValue<int?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_SysData.</summary>
        public decimal? COL_SysData {
            // Decimal kept separately from COL_TimeStamp; the same SysData, Deleted and TimeStamp
            // trio closes every record in this schema.
            get { return GetPropertyValue<decimal?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_Deleted.</summary>
        public DateTime? COL_Deleted {
            // A timestamp instead of a flag: null means the row is live, and any value marks it
            // deleted while keeping the row.
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
        
        /// <summary>Gets or sets the value for COL_TimeStamp.</summary>
        public DateTime? COL_TimeStamp {
            get { return GetPropertyValue<DateTime?>(); }
            set { SetPropertyValue(value); }
        }
    }
}
