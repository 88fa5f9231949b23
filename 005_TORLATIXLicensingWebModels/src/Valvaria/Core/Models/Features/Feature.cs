/*
 * Gives names to licence feature numbers in the 7000 range as enum members with explicit values.
 */
namespace Valvaria.Core.Models.Features
{
    /// <summary>
    /// Licence feature numbers. Each member's value is the number in its name.
    /// </summary>
    public enum Feature
    {
        /// <summary>
        /// The values are set explicitly, so reordering or inserting members never shifts an
        /// existing number. The range has gaps: 7007 is followed by 7014, and 7034 by 7064.
        /// </summary>
        f_7000_Extension_Plugin_Registration_WinCANWEB = 7000,
        f_7001_Extension_Export_LocalProjects_ValvaRiaWeb = 7001,
        f_7002_Extension_Export_XMLReportHistory_ValvaRiaWeb = 7002,
        f_7003_Extension_LocalProjectPrinter_ValvaRiaWeb = 7003,
        f_7004_Extension_PipeSimulation_ValvaRiaWeb = 7004,
        f_7005_Extension_IPDResultsExport_ValvaRiaWeb = 7005,
        f_7006_Extension_IPDMetropol_Swiss_ValvaRiaWeb = 7006,
        f_7007_Extension_IPDSwiss_ValvaRiaWeb = 7007,
        f_7014_ValvaRia_WEB_Tubetech_XML_Upload = 7014,
        f_7020_Import_Templates_AIP_ValvaRiaWeb = 7020,
        f_7021_Import_Templates_ADS_ValvaRiaWeb = 7021,
        f_7022_Import_Templates_SRM_ValvaRiaWeb = 7022,
        f_7023_Import_Templates_TSM_ValvaRiaWeb = 7023,
        f_7024_Import_Templates_WIN_ValvaRiaWeb = 7024,
        f_7025_Import_Templates_PRV_ValvaRiaWeb = 7025,
        f_7026_Template_Modification_ValvaRiaWeb = 7026,
        f_7028_Report_Remarks = 7028,
        f_7034_Import_Reports_Schema_ValvaRiaWeb = 7034,
        /// <summary>
        /// The last member has no trailing comma, so a member added after it needs one here.
        /// </summary>
        f_7064_New_project_cloud_wincanweb = 7064
    }
}
