/*
 * Request data for confirming a subscription: the company and subscription ids, an optional token
 * and an approval status, with messages from LicenseSubscriptionConfirmBindingModelTranslations.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    public class LicenseSubscriptionConfirmBindingModel
    {
        /// <summary>
        /// Cancelled is 0 and Approved is 1, so an unset ApprovalStatus defaults to Cancelled;
        /// reordering the members changes the numbers the values bind from.
        /// </summary>
        public enum SubscriptionApprovalStatus
        {
            Cancelled,
            Approved,
        }

        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionConfirmBindingModelTranslations),
             ErrorMessageResourceName = nameof(CompanyId) + "_" + nameof(Required)
         )]
        public Guid CompanyId { get; set; }

        [Required(
            ErrorMessageResourceType = typeof(LicenseSubscriptionConfirmBindingModelTranslations),
            ErrorMessageResourceName = nameof(SubscriptionId) + "_" + nameof(Required)
         )]
        public Guid SubscriptionId { get; set; }
        public string Token { get; set; }

        /// <summary>
        /// The key is built from the enum type's name, giving "SubscriptionApprovalStatus_Required"
        /// rather than a key built from ApprovalStatus.
        /// </summary>
        [Required(
             ErrorMessageResourceType = typeof(LicenseSubscriptionConfirmBindingModelTranslations),
             ErrorMessageResourceName = nameof(SubscriptionApprovalStatus) + "_" + nameof(Required)
         )]
        public SubscriptionApprovalStatus ApprovalStatus { get; set; }
    }
}
