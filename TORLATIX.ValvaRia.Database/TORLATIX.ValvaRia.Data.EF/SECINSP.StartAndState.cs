using System;

namespace TORLATIX.ValvaRia.Data.EF
{
    public partial class SECINSP
    {
        /// <summary>Bit of INS_Control set on an abandoned inspection.</summary>
        public const long AbandonedControlFlag = 1;

        /// <summary>The day the inspection started (INS_StartDate without its time), null when not set.</summary>
        public DateTime? V_INS_DateOfStart => INS_StartDate?.Date;

        /// <summary>The time of day the inspection started (from INS_StartTime), null when not set.</summary>
        public TimeSpan? V_INS_TimeOfStart => INS_StartTime?.TimeOfDay;

        /// <summary>True when INS_Control carries the abandoned flag.</summary>
        public bool V_INS_Abandoned => ((INS_Control ?? 0) & AbandonedControlFlag) != 0;
    }
}
