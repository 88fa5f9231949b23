/*
 * Adds display texts for the expiry date and the location to the serializable license model.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    [Serializable]
    public class CompanyLicenseViewModel : CompanyLicenseModel
    {
        public string ExpireDateText { get; set; }
        public string LocationDisplayName { get; set; }
    }
}
