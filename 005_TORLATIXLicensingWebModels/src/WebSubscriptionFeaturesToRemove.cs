/*
 * Holds one static set of 19 feature numbers, each a Feature enum member cast to int.
 */
using System.Collections.Generic;


namespace TORLATIX.Licensing.WebModels
{
    /// <summary>
    /// Because the class is static, the set is its only state and is initialized once, before first
    /// use.
    /// </summary>
    public static class WebSubscriptionFeaturesToRemove
    {
        /// <summary>
        /// Entries are ints, so a lookup must cast the enum too, as in
        /// FeatureNumbers.Contains((int)feature). HashSet gives constant-time Contains on average
        /// and would collapse any duplicate entry. readonly fixes only the reference: the set is a
        /// single shared instance, so any change to its contents is seen by every reader.
        /// </summary>
        public static readonly HashSet<int> FeatureNumbers = new HashSet<int>()
        {
            (int)Valvaria.Core.Models.Features.Feature.f_7000_Extension_Plugin_Registration_WinCANWEB,
            (int)Valvaria.Core.Models.Features.Feature.f_7064_New_project_cloud_wincanweb,
            (int)Valvaria.Core.Models.Features.Feature.f_7001_Extension_Export_LocalProjects_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7002_Extension_Export_XMLReportHistory_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7003_Extension_LocalProjectPrinter_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7004_Extension_PipeSimulation_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7005_Extension_IPDResultsExport_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7006_Extension_IPDMetropol_Swiss_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7007_Extension_IPDSwiss_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7020_Import_Templates_AIP_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7021_Import_Templates_ADS_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7022_Import_Templates_SRM_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7023_Import_Templates_TSM_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7024_Import_Templates_WIN_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7025_Import_Templates_PRV_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7026_Template_Modification_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7034_Import_Reports_Schema_ValvaRiaWeb,
            (int)Valvaria.Core.Models.Features.Feature.f_7014_ValvaRia_WEB_Tubetech_XML_Upload,
            (int)Valvaria.Core.Models.Features.Feature.f_7028_Report_Remarks
        };
    }
}
