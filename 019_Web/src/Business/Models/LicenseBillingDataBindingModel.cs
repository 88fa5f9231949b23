/*
 * Carries a company's billing address and contact data from a request, checked by data
 * annotations. Name, street, zip code, location, country and email are required, and every string
 * has a maximum length. The {1} in each message is filled with that field's length limit.
 */
using System.ComponentModel.DataAnnotations;

namespace Web.Business.Models
{
    public class LicenseBillingDataBindingModel
    {
        [Required(ErrorMessage = "Company Name is required.")]
        [StringLength(50, ErrorMessage = "Company Name maximum length is {1} characters.")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Company Street is required.")]
        [StringLength(255, ErrorMessage = "Company Street maximum length is {1} characters.")]
        public string Street { get; set; }

        [Required(ErrorMessage = "Company ZipCode is required.")]
        [StringLength(50, ErrorMessage = "Company Zip Code maximum length is {1} characters.")]
        public string ZipCode { get; set; }

        [Required(ErrorMessage = "Company Location is required.")]
        [StringLength(255, ErrorMessage = "Company Location maximum length is {1} characters.")]
        public string Location { get; set; }

        [Required(ErrorMessage = "Company Country is required.")]
        [StringLength(255, ErrorMessage = "Company Country maximum length is {1} characters.")]
        public string Country { get; set; }

        /// <summary>
        /// Phone is the only field with no Required attribute, so a null or empty phone passes and
        /// only its length is checked.
        /// </summary>
        [StringLength(50, ErrorMessage = "Company Phone maximum length is {1} characters.")]
        public string Phone { get; set; }

        /// <summary>
        /// Email must be present, accepted by the EmailAddress check, and at most 255 characters
        /// long.
        /// </summary>
        [Required(ErrorMessage = "Company Email is required.")]
        [EmailAddress(ErrorMessage = "Company Email must be a valid email address.")]
        [StringLength(255, ErrorMessage = "Company Email maximum length is {1} characters.")]
        public string Email { get; set; }
    }
}
