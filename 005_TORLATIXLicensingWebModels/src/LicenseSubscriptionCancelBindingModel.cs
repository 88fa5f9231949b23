/*
 * Identifies the company whose subscription is to be cancelled, with an optional free-text note;
 * only CompanyId has a rule, keyed "CompanyId_Required" in
 * LicenseSubscriptionCancelBindingModelTranslations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseSubscriptionCancelBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionCancelBindingModelTranslations),
             ErrorMessageResourceName = nameof(CompanyId) + "_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }
        public string Note { get; set; }
    }
}
