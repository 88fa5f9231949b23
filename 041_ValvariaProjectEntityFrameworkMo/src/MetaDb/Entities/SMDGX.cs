/*
 * Stores one record as public auto-properties with no behaviour. The key and SDX_Catalog_REF are
 * its only non-nullable columns, while SDX_MethodGroup_FK and SDX_SingleMethod_FK are nullable
 * Guids.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy SMDGX table: one property a column.</summary>
public class SMDGX
{
    public Guid SDX_PK { get; set; }
    public Guid? SDX_Rehab_FK { get; set; }
    public string SDX_Key { get; set; }
    public string SDX_Type { get; set; }
    /// <summary>
    /// Both links are nullable and independent, so a row may fill either, both or neither, and
    /// nothing here chooses between them.
    /// </summary>
    public Guid? SDX_MethodGroup_FK { get; set; }
    public Guid? SDX_SingleMethod_FK { get; set; }
    public Guid SDX_Catalog_REF { get; set; }
    public Guid? SDX_BaseCode_REF { get; set; }
    public Guid? SDX_CharExt_REF { get; set; }
    public string SDX_DefectMask { get; set; }
    public string SDX_DefectCode { get; set; }
    public string SDX_Observation { get; set; }
    public string SDX_Material { get; set; }
    public string SDX_Shape { get; set; }
    /// <summary>
    /// These are two independent nullable decimals, and no order between them is enforced.
    /// </summary>
    public decimal? SDX_Size1 { get; set; }
    public decimal? SDX_Size2 { get; set; }
    public int? SDX_Construction { get; set; }
    /// <summary>
    /// ObjectType and Control are nullable 64-bit longs, so each can be null or any long value.
    /// </summary>
    public long? SDX_ObjectType { get; set; }
    public bool? SDX_WholeLength { get; set; }
    public decimal? SDX_DefaultLength { get; set; }
    public decimal? SDX_AttributeLimit { get; set; }
    public string SDX_Accessible { get; set; }
    public string SDX_Standard { get; set; }
    public string SDX_Memo { get; set; }
    public long? SDX_Control { get; set; }
    public string SDX_EvalGroup { get; set; }
    public string SDX_DefectGroup { get; set; }
    public string SDX_TiffanyGroup { get; set; }
    public int? SDX_Priority { get; set; }
    /// <summary>
    /// These are three separate action text columns, and nothing requires them to be filled in
    /// order.
    /// </summary>
    public string SDX_Action1 { get; set; }
    public string SDX_Action2 { get; set; }
    public string SDX_Action3 { get; set; }
    public int? SDX_SortOrder { get; set; }
    public decimal? SDX_SysData { get; set; }
    public DateTime? SDX_Deleted { get; set; }
    public DateTime? SDX_TimeStamp { get; set; }
}
