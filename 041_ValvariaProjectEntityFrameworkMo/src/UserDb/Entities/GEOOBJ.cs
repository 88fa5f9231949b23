/*
 * Holds one GEOOBJ row as a plain property bag; GO_PK is the only non-nullable column, and its
 * references to other records are bare nullable Guids with no navigation properties.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.UserDb.Entities;

/// <summary>Generated from the legacy GEOOBJ table: one property a column.</summary>
public class GEOOBJ
{
    public Guid GO_PK { get; set; }
    public Guid? GO_TechAsst_REF { get; set; }
    /// <summary>
    /// Together with GO_Record_REF, this gives a table reference and a record reference as two
    /// independent nullable values.
    /// </summary>
    public Guid? GO_TableDir_REF { get; set; }
    public Guid? GO_Record_REF { get; set; }
    public string GO_Key { get; set; }
    public string GO_Type { get; set; }
    public string GO_ObjectType { get; set; }
    public string GO_GeometryType { get; set; }
    public string GO_AreaType { get; set; }
    public string GO_ProtectionArea { get; set; }
    public string GO_FloodArea { get; set; }
    public DateTime? GO_Date { get; set; }
    public string GO_Owner { get; set; }
    public string GO_RegisterNumber { get; set; }
    public string GO_GridSystem { get; set; }
    public string GO_GPSAccuracy { get; set; }
    /// <summary>
    /// Coordinates are nullable decimals, while their accuracy columns GO_XY_Acc, GO_Z_Acc and
    /// GO_GPSAccuracy are held as text.
    /// </summary>
    public decimal? GO_X_Reference { get; set; }
    public decimal? GO_Y_Reference { get; set; }
    public decimal? GO_Z_Reference { get; set; }
    public string GO_XY_Acc { get; set; }
    public string GO_Z_Acc { get; set; }
    public string GO_GEOSoftware { get; set; }
    public string GO_Shape_WKT { get; set; }
    public string GO_Memo { get; set; }
    public long? GO_Control { get; set; }
    public string GO_Foreign_REF { get; set; }
    public int? GO_SortOrder { get; set; }
    public decimal? GO_SysData { get; set; }
    public DateTime? GO_Deleted { get; set; }
    public DateTime? GO_TimeStamp { get; set; }
}
