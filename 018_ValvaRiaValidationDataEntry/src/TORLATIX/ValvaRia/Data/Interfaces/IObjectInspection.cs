using System;

namespace TORLATIX.ValvaRia.Data.Interfaces
{
    /// <summary>
    /// An inspection of a pipe or manhole, recorded against one catalog.
    /// </summary>
    public interface IObjectInspection
    {
        Guid INS_PK { get; }

        Guid? INS_Catalog_REF { get; }

        string INS_State { get; }

        string INS_ProcessingState { get; }

        string INS_Purpose { get; }

        DateTime? INS_StartDate { get; set; }

        DateTime? INS_StartTime { get; set; }
    }
}
