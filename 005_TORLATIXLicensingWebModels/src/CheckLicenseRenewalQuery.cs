/*
 * Carries an array of company ids for a license renewal check; a null or empty array is not
 * rejected here.
 */
using System;

namespace TORLATIX.Licensing.WebModels
{
    public class CheckLicenseRenewalQuery
    {
        public Guid[] CompanyIds { get; set; }
    }
}
