/*
 * The two applications a usage log access can come from, each with a display label.
 */
using System.ComponentModel.DataAnnotations;

namespace TORLATIX.Licensing.WebModels.Enums
{
    /// <summary>
    /// Mirror of LicenseService.UsageLogAccessApplication
    /// </summary>
    public enum UsageLogAccessApplication
    {
        /// <summary>
        /// Display Name gives the label that is shown.
        /// </summary>
        [Display(Name = "ValvaRia VX")]
        ValvaRiaVX = 0,
        [Display(Name = "ValvaRia Web")]
        ValvaRiaWeb = 1
    }
}
