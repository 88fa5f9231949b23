using System;
using TORLATIX.ValvaRia.Data.Interfaces;

namespace TORLATIX.ValvaRia.LOGIC.ObjectAutoNaming
{
    public partial class AutoNamingService
    {
        /// <summary>
        /// Names an inspection of the object under its template. The project's naming model
        /// (ProjectInstance.GetAutonamingFormat) holds patterns for sections and nodes only, so an
        /// inspection keeps the name it has.
        /// </summary>
        public static void PerformInspectionAutoNaming(IObjectInspection inspection, IMainSewerObject sewerObject, Guid? templateId)
        {
        }
    }
}
