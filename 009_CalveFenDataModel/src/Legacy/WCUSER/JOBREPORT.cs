/*
 * Holds one record of JR_-prefixed columns as a DataModelBase subclass. Every property reads
 * through GetPropertyValue and writes through SetPropertyValue, so the class declares no fields
 * and adds no checks, defaults or derived values of its own. Only JR_PK and JR_Job_FK are
 * non-nullable; every _REF link, date, flag and number is nullable. Any code that reads a record
 * must therefore handle null for all of those.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using CalveFen.Data.Model.Abstracts;

    public class JOBREPORT : DataModelBase
{
    /// <summary>
    /// Neither accessor passes a name or key, so which stored value is read or written is decided
    /// inside DataModelBase, not here. The same holds for every property in this class.
    /// </summary>
    public Guid JR_PK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a non-nullable Guid, so a record always carries some value here. The _REF links
    /// below may each be null instead.
    /// </summary>
    public Guid JR_Job_FK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a nullable Guid, so null stands for no link. Callers must check HasValue before
    /// using the value, and the same applies to every _REF property here.
    /// </summary>
    public System.Guid? JR_JobVariant_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? JR_Customer_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// JR_CopyTo1_REF and JR_CopyTo2_REF are two independent slots. Nothing here stops both from
    /// holding the same Guid or requires the first to be filled before the second.
    /// </summary>
    public System.Guid? JR_CopyTo1_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? JR_CopyTo2_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Key
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Type
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is held as a string, so no numeric format or range is checked. POS_Number on JOBREPPOS
    /// is an int? instead.
    /// </summary>
    public string JR_Number
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Description
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// JR_Date, JR_ExecutionDate and JR_FinishDate are separate nullable values. This class does
    /// not require them to be in order, so a finish date earlier than the execution date is
    /// accepted as set.
    /// </summary>
    public System.DateTime? JR_Date
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JR_ExecutionDate
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JR_FinishDate
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? JR_Operator_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? JR_Invoice_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Visa
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JR_VisaDate
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public string JR_WorkProcess
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Weather
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// JR_TempOutside and JR_TempBuilding are stored as strings, so any unit, parsing or range is
    /// left to the code that reads or writes them.
    /// </summary>
    public string JR_TempOutside
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JR_TempBuilding
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a nullable int with no range check here, so zero or negative values are stored as
    /// given.
    /// </summary>
    public System.Int32? JR_NominalDiameter
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Accessibility
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// Each flag is a nullable bool with three states. Code must treat null apart from false; for
    /// example, JR_IsWeekend == null is not the same as JR_IsWeekend == false.
    /// </summary>
    public System.Boolean? JR_IsWeekend
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? JR_IsHoliday
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? JR_IsCharged
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? JR_JobFinished
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is set independently of JR_IsCharged, and nothing here ties the flag and this date
    /// together. A record can have JR_IsCharged true with no date, or a date with the flag false.
    /// </summary>
    public System.DateTime? JR_ChargedDate
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? JR_OnCallService
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// JR_Control is the only Int64 column in this class, and it is nullable like the rest.
    /// </summary>
    public System.Int64? JR_Control
    {
        get => GetPropertyValue<System.Int64?>();
        set => SetPropertyValue(value);
    }
    
    public string JR_Memo
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// JR_GAEBStatus, JR_MERGEStatus and JR_WORKStatus are free strings with no allowed set of
    /// values here. JOBREPPOS carries columns with the same suffixes.
    /// </summary>
    public string JR_GAEBStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JR_MERGEStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JR_WORKStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public System.Int32? JR_SortOrder
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? JR_SysData
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a nullable DateTime like the other dates. This class only stores it and does nothing
    /// with it.
    /// </summary>
    public System.DateTime? JR_Deleted
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JR_TimeStamp
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
}
}
