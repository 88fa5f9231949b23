/*
 * Holds one attribute row of the NODATTR table, linked to its node by a non-nullable Guid; the
 * shape is kept only as text.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy NODATTR table: one property a column.</summary>
public class NODATTR
{
    public Guid ATTR_PK { get; set; }
    public Guid ATTR_Node_FK { get; set; }
    public string ATTR_AttributeID { get; set; }
    /// <summary>
    /// A string that this class never parses.
    /// </summary>
    public string ATTR_Shape_WKT { get; set; }
    public string ATTR_Description { get; set; }
    public int? ATTR_SortOrder { get; set; }
    public decimal? ATTR_SysData { get; set; }
    public DateTime? ATTR_Deleted { get; set; }
    public DateTime? ATTR_TimeStamp { get; set; }
}
