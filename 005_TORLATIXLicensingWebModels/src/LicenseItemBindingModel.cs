/*
 * Serializable line item naming a license item by id, together with a quantity.
 */
using System;
using System.ComponentModel.DataAnnotations;
using TORLATIX.Core.Contracts;
using TORLATIX.Licensing.WebModels.Translations;

namespace TORLATIX.Licensing.WebModels
{
    [Serializable]
    public class LicenseItemBindingModel
    {
        [Required(
             ErrorMessageResourceType = typeof(LicenseItemTranslations),
             ErrorMessageResourceName = nameof(Id) + "_" + nameof(Required)
         )]
        public Guid Id { get; set; }

        /// <summary>
        /// Range is inclusive: 1 and 1000 pass, while 0, negatives and 1001 fail, so an omitted
        /// Quantity, which binds as 0, is rejected.
        /// </summary>
        [Range(
             1,
             1000,
             ErrorMessageResourceType = typeof(LicenseItemTranslations),
             ErrorMessageResourceName = nameof(Quantity) + "_" + nameof(Range)
         )]
        public int Quantity { get; set; }
    }
}
