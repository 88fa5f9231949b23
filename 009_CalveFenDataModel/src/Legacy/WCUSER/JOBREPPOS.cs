/*
 * Holds one position record of POS_-prefixed columns, with every property passing straight through
 * to DataModelBase's GetPropertyValue and SetPropertyValue. Only POS_PK and POS_JobReport_FK are
 * non-nullable Guids; all other links, amounts, flags and texts may be null. Quantities, prices,
 * discounts and totals are kept as separate stored decimals, and nothing in the class computes one
 * from another. Any code that changes one of them therefore has to keep the others consistent
 * itself.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using CalveFen.Data.Model.Abstracts;

    public class JOBREPPOS : DataModelBase
{
    /// <summary>
    /// This is a non-nullable Guid, so it never yields null. Which value it holds when nothing was
    /// set is decided by DataModelBase.
    /// </summary>
    public Guid POS_PK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is the only link here declared as a non-nullable Guid rather than a nullable _REF.
    /// Every position therefore carries a value, and its name matches the JOBREPORT type in this
    /// namespace.
    /// </summary>
    public Guid POS_JobReport_FK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a nullable link, so null means no reference is set. Callers must check HasValue
    /// before using the Guid.
    /// </summary>
    public System.Guid? POS_RepPos_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Type
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is an int? with no range check, so any level number, including zero or negative, is
    /// stored as given.
    /// </summary>
    public System.Int32? POS_Level
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public string POS_ProductGroup
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_RehabGroup
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_MethodGroup_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_SingleMethod_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_CostPos_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public string POS_WorkProc
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is an int?, while POS_Position, POS_SubPosition and POS_ItemNo below are strings. Only
    /// this one can be compared numerically without parsing.
    /// </summary>
    public System.Int32? POS_Number
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Position
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_SubPosition
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_ItemNo
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_Text1, POS_Text2 and POS_Text3 are three independent strings. No length limit or fill
    /// order is enforced here.
    /// </summary>
    public string POS_Text1
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Text2
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Text3
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_Quantity1 and POS_Quantity2 are separate decimal? values, and neither is derived from
    /// the other.
    /// </summary>
    public System.Decimal? POS_Quantity1
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? POS_Quantity2
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Unit
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_Price1 and POS_Price2 are stored prices. Setting them does not change any quantity or
    /// total on this record.
    /// </summary>
    public System.Decimal? POS_Price1
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? POS_Price2
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// These are decimal? values with no range check, so this class does not fix whether a discount
    /// is a fraction or a percentage. Negative values are also stored as given.
    /// </summary>
    public System.Decimal? POS_Discount1
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? POS_Discount2
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_VATRate is stored only and is not applied to any price or total in this class.
    /// </summary>
    public System.Decimal? POS_VATRate
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_Total1 and POS_Total2 are stored, not computed. Writing POS_Quantity1 = 3 and POS_Price1
    /// = 10 leaves POS_Total1 unchanged, so the caller must write 30, or whatever discount and VAT
    /// give, itself.
    /// </summary>
    public System.Decimal? POS_Total1
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? POS_Total2
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is an int? with no range check, so the ordering of priorities is up to the code that
    /// uses them.
    /// </summary>
    public System.Int32? POS_Priority
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// These flags are nullable bools, so each has three states. Null must be handled apart from
    /// false.
    /// </summary>
    public System.Boolean? POS_WithEasyToUse
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? POS_Silo
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? POS_CarriagePaid
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    public System.Boolean? POS_Offers
    {
        get => GetPropertyValue<System.Boolean?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_WaterConsumption and POS_ElectricConsumption are decimal? values with no unit or range
    /// fixed here.
    /// </summary>
    public System.Decimal? POS_WaterConsumption
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? POS_ElectricConsumption
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Recipient
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_DeliveryNote
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_CargoShip
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a decimal? with no unit or range check in this class.
    /// </summary>
    public System.Decimal? POS_Distance
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_ClockPos1 and POS_ClockPos2 are int? values with no bounds enforced. Any integer is
    /// stored as given, and nothing here requires the second to differ from or follow the first.
    /// </summary>
    public System.Int32? POS_ClockPos1
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public System.Int32? POS_ClockPos2
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is held as an int? rather than a colour type, so any integer is accepted.
    /// </summary>
    public System.Int32? POS_Color
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_JobPos_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This pairs with POS_Object_REF below. The type string and the Guid are set separately, and
    /// nothing here checks that they agree or that both are filled together.
    /// </summary>
    public string POS_ObjectType
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_Object_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_Zone_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_WorkGroup_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_WorkProc_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// Each of these _REF links is an independent nullable Guid. Any of them may be null while the
    /// others are set.
    /// </summary>
    public System.Guid? POS_Operator_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_Present_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_Equipment_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    public System.Guid? POS_Camera_REF
    {
        get => GetPropertyValue<System.Guid?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// POS_DocuBefore, POS_DocuMillCut and POS_DocuAfter are plain strings with no format checked
    /// here.
    /// </summary>
    public string POS_DocuBefore
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_DocuMillCut
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_DocuAfter
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_Memo
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// These status strings use the same suffixes as the JOBREPORT status columns. Nothing here
    /// copies values between the two classes or keeps them in step.
    /// </summary>
    public string POS_GAEBStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_MERGEStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string POS_WORKStatus
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public System.Int32? POS_SortOrder
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? POS_SysData
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a nullable DateTime, and this class only stores it without acting on it.
    /// </summary>
    public System.DateTime? POS_Deleted
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? POS_TimeStamp
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
}
}
