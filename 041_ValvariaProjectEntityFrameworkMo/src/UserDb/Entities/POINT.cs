/*
 * Holds one coordinate row of the POINT table, optionally linked to a geo object, with X, Y and Z
 * values that each have a string reference column. The grid, height and accuracy details are
 * free-text strings, and the class does no conversion.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy POINT table: one property a column.</summary>
public class POINT
{
    public Guid POINT_PK { get; set; }
    /// <summary>
    /// Although named `_FK`, this link is nullable, so a point may stand alone.
    /// </summary>
    public Guid? POINT_GeoObject_FK { get; set; }
    public string POINT_Type { get; set; }
    public string POINT_GridSystem { get; set; }
    public string POINT_HeightSystem { get; set; }
    /// <summary>
    /// Each coordinate is a `decimal?` with its own reference string, so any axis may be missing on
    /// its own.
    /// </summary>
    public decimal? POINT_X { get; set; }
    public string POINT_X_Reference { get; set; }
    public decimal? POINT_Y { get; set; }
    public string POINT_Y_Reference { get; set; }
    public decimal? POINT_Z { get; set; }
    public string POINT_Z_Reference { get; set; }
    /// <summary>
    /// Accuracies are strings, not numbers.
    /// </summary>
    public string POINT_XY_Acc { get; set; }
    public string POINT_Z_Acc { get; set; }
    public string POINT_VerticalDatum { get; set; }
    public string POINT_Attribute { get; set; }
    public decimal? POINT_Difference { get; set; }
    public string POINT_ArcType { get; set; }
    public string POINT_ArcReference { get; set; }
    public string POINT_Memo { get; set; }
    /// <summary>
    /// A string, not a Guid.
    /// </summary>
    public string POINT_Foreign_REF { get; set; }
    public int? POINT_SortOrder { get; set; }
    public decimal? POINT_SysData { get; set; }
    public DateTime? POINT_Deleted { get; set; }
    public DateTime? POINT_TimeStamp { get; set; }
}
