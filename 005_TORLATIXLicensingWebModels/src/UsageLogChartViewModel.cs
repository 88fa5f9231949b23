/*
 * Shapes usage-log data for a chart as tick labels, rows of numeric values and labeled series. It
 * also defines a flat query result row holding a label, company, date and several usage counts.
 */
using System;
using System.Collections.Generic;


namespace TORLATIX.Licensing.WebModels
{
    public class UsageLogChartViewModel
    {
        /// <summary>
        /// All three lists start empty, so callers can enumerate them without null checks unless a
        /// list is replaced with null.
        /// </summary>
        public UsageLogChartViewModel()
        {
            Data = new List<List<Double>>();
            Series = new List<UsageLogSeries>();
            Ticks = new List<string>();
        }


        public List<String> Ticks { get; set; }

        public List<List<Double>> Data { get; set; }

        public List<UsageLogSeries> Series { get; set; }
    }
    public class UsageLogQueryResultModel
    {
        public string Label { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime Date { get; set; }
        public long UsedSpace { get; set; }
        public long UsedAICredits { get; set; }
        public long ScannedPhotosAI { get; set; }
        public long UsedScanExCredits { get; set; }
    }
    public class UsageLogSeries
    {
        public string label { get; set; }
    }
}
