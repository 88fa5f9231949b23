/*
 * Collects the filters for a usage log query, such as application, log type, date strings,
 * company, user, new projects, server URL, data type and space unit. It also holds chart settings
 * for series count, display range and plot type.
 */
using TORLATIX.Licensing.WebModels.Enums;
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class ValvaRiaUsageLogQueryModel
    {
        private int m_seriesCount;
        public UsageLogAccessApplication? Application { get; set; }
        public UsageLogType LogType { get; set; }
        public string DateFrom { get; set; }
        public string DateTo { get; set; }
        public Guid? Company { get; set; }
        public string User { get; set; }
        public bool? NewProjects { get; set; }
        public string ServerUrl { get; set; }
        public SewerElementType? DataType { get; set; }
        public UsedSpaceUnit? SpaceUnit { get; set; }

        public int SeriesCount
        {
            get
            {
                return m_seriesCount;
            }
            // Clamps the value to the range 2 to 200: setting 1 stores 2, 250 stores 200 and 50
            // stays 50. Until the setter runs, the getter returns 0, which lies outside that
            // range.
            set
            {
                if (value < 2)
                {
                    m_seriesCount = 2;
                }
                else if (value > 200)
                {
                    m_seriesCount = 200;
                }
                else
                {
                    m_seriesCount = value;
                }
            }
        }


        public DateRange DisplayRange { get; set; }

        public String PlotType { get; set; }
    }
}
