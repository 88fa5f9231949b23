/*
 * Stores one record as public auto-properties and runs no code, so nothing here enforces required
 * fields, lengths or links between rows. Only the primary key is a non-nullable value type. Every
 * other column is either a nullable value type or a string, which the disabled nullable context
 * lets stay null without warnings.
 */
#nullable disable

namespace Valvaria.Project.EntityFrameworkModel.MetaDb.Entities;

/// <summary>Generated from the legacy EQUIPMENT table: one property a column.</summary>
public class EQUIPMENT
{
    public Guid EQ_PK { get; set; }
    /// <summary>
    /// This is a nullable Guid, so a row can exist without this reference. Nothing here stops it
    /// from equalling EQ_PK of the same row.
    /// </summary>
    public Guid? EQ_Equipment_REF { get; set; }
    public Guid? EQ_Responsible_REF { get; set; }
    public Guid? EQ_Participant_REF { get; set; }
    public string EQ_Key { get; set; }
    public string EQ_Type { get; set; }
    public string EQ_Display { get; set; }
    public string EQ_Description { get; set; }
    public string EQ_Brand { get; set; }
    public string EQ_Model { get; set; }
    public string EQ_LicenseTag { get; set; }
    public string EQ_InventoryNumber { get; set; }
    public string EQ_SerialNumber { get; set; }
    public string EQ_EnrollingNumber { get; set; }
    public string EQ_ChassisNumber { get; set; }
    public decimal? EQ_Weight { get; set; }
    public string EQ_Color { get; set; }
    public string EQ_PictureFile { get; set; }
    public int? EQ_NumberOfCrew { get; set; }
    /// <summary>
    /// As int? this keeps an unset value (null) apart from zero. Code reading it with
    /// GetValueOrDefault() sees both as 0.
    /// </summary>
    public int? EQ_FunctionMask { get; set; }
    public DateTime? EQ_DateOfPurchase { get; set; }
    public decimal? EQ_PurchasePrice { get; set; }
    public string EQ_OperatingState { get; set; }
    public int? EQ_OperatingHours { get; set; }
    public decimal? EQ_MaintInterval { get; set; }
    public decimal? EQ_ServiceTime { get; set; }
    public string EQ_ContactVia { get; set; }
    public string EQ_ContactMail { get; set; }
    public string EQ_Tracking_ID { get; set; }
    public string EQ_IncomeAccount { get; set; }
    public string EQ_CostUnit { get; set; }
    public decimal? EQ_HourlyRate1 { get; set; }
    public decimal? EQ_HourlyRate2 { get; set; }
    public Guid? EQ_Interface_REF { get; set; }
    public string EQ_InterfaceType { get; set; }
    public string EQ_Foreign_REF { get; set; }
    public int? EQ_SortOrder { get; set; }
    public decimal? EQ_SysData { get; set; }
    public DateTime? EQ_Deleted { get; set; }
    public DateTime? EQ_TimeStamp { get; set; }
}
