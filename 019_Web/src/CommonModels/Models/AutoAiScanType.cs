/*
 * Selects an AI scan mode; None is 0 and the default.
 */
namespace Web.CommonModels.Models
{
    public enum AutoAiScanType
    {
        None,
        AutoAiFullScan,
        AutoAiFastScan
    }
}
