/*
 * Holds one JRS_-prefixed record as a DataModelBase subclass, with each property passing straight
 * through to GetPropertyValue and SetPropertyValue. The class adds no logic of its own. Besides
 * the two key Guids, only JRS_Status is non-nullable; every other column may be null.
 */
namespace CalveFen.Data.Model.Legacy.WCUSER
{
    using System;
    using System.Linq.Expressions;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using CalveFen.Data.Model.Abstracts;

    public class JOBREPSTAT : DataModelBase
{
    public Guid JRS_PK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a non-nullable Guid, so every record carries a value here.
    /// </summary>
    public Guid JRS_JobRepPos_FK
    {
        get => GetPropertyValue<Guid>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a plain int, so it can never be null, unlike the other value columns. No set of
    /// allowed status codes is enforced here.
    /// </summary>
    public int JRS_Status
    {
        get => GetPropertyValue<int>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JRS_Date
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    /// <summary>
    /// This is a free string, so no format is checked.
    /// </summary>
    public string JRS_Editor
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public string JRS_Memo
    {
        get => GetPropertyValue<string>();
        set => SetPropertyValue(value);
    }
    
    public System.Int32? JRS_SortOrder
    {
        get => GetPropertyValue<System.Int32?>();
        set => SetPropertyValue(value);
    }
    
    public System.Decimal? JRS_SysData
    {
        get => GetPropertyValue<System.Decimal?>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JRS_Deleted
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
    
    public System.DateTime? JRS_TimeStamp
    {
        get => GetPropertyValue<System.DateTime?>();
        set => SetPropertyValue(value);
    }
}
}
