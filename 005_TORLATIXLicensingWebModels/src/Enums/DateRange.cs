/*
 * Day, week, month and year spans, numbered upward from zero.
 */
namespace TORLATIX.Licensing.WebModels.Enums
{
    public enum DateRange
    {
        Day = 0,
        Week = 1,
        Month = 2,
        Year = 3
    }
}
