using System;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Section
{
    /// <summary>
    /// A grid row of a section inspection.
    /// </summary>
    public class SecInspRowModel : InspectionBaseRowModel
    {
        public SecInspRowModel(SECINSP inspection, ViewModelDataProvider dataProvider, bool isNew = false) : base(inspection, dataProvider, isNew)
        {
        }

        /// <summary>
        /// The start date entered in this row (with its start time, entered or stored); null when
        /// the start date was not edited.
        /// </summary>
        public DateTime? GetModifiedInsStartDateTime()
        {
            if (!_fieldsModified.TryGetValue(nameof(SECINSP.INS_StartDate), out object date) || !(date is DateTime startDate))
            {
                return null;
            }
            return GetValue(nameof(SECINSP.INS_StartTime)) is DateTime startTime ? startDate.Date + startTime.TimeOfDay : startDate;
        }
    }
}
