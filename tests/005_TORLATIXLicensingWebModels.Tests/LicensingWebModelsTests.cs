/*
 * Tests the licensing web models: request signing, route templates, and validation messages from
 * translations. It also covers conditional validation attributes, size formatting and license item
 * texts. The static constructor fixes the user and language lookups of BaseTranslation, and
 * Validate collects error messages through the DataAnnotations Validator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using TORLATIX.Licensing.WebModels;
using TORLATIX.Licensing.WebModels.Enums;
using TORLATIX.Licensing.WebModels.Translations;
using TORLATIX.Licensing.WebModels.Validators;
using Xunit;
using Security = TORLATIX.Licensing.WebModels.LicenseConst.LicenseServiceSecurity;
using Routes = TORLATIX.Licensing.WebModels.LicenseConst.Route.ApiLicenseService;

namespace TORLATIX.Licensing.WebModels.Tests
{
    public class LicensingWebModelsTests
    {
        static LicensingWebModelsTests()
        {
            // These are set once before any test in the class runs, so translated messages come
            // out in English with no user. The expected texts depend on this.
            BaseTranslation.UserIdFunc = () => null;
            BaseTranslation.AcceptLanguageFunc = () => "en-US";
        }

        [Fact]
        public void RequestIsSignedOverMethodDateTokenClientAndUri()
        {
            // The date is written in the RFC 1123 form that appears as the message's second line.
            var date = Security.ToUtcDateString(new DateTime(2012, 12, 20, 13, 49, 51, DateTimeKind.Utc));
            var message = Security.BuildRequestMessageRepresentation(date, "tok", Security.CLIENT_ID_VALVARIA_WEB, "GET", "https://licence.example/api/Status/Get");

            // The generator is checked against an HMACSHA256 computed here over the UTF-8 key and
            // message and encoded as base64, so both must use the same encodings.
            var signature = new HmacHashGenerator().Generate(LicenseServiceSecurityCommon.SECRET, message);

            Assert.Equal("GET\nThu, 20 Dec 2012 13:49:51 GMT\ntok\nValvaRiaWeb\nhttps://licence.example/api/Status/Get", message);
            using (var hmac = new HMACSHA256(Encoding.UTF8.GetBytes(LicenseServiceSecurityCommon.SECRET)))
            {
                Assert.Equal(Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(message))), signature);
            }
            // A different key gives a different signature for the same message.
            Assert.NotEqual(signature, new HmacHashGenerator().Generate("other", message));
        }

        [Fact]
        public void RoutesAreBuiltByReplacingTheirPlaceholders()
        {
            var companyId = Guid.NewGuid();
            var paymentId = Guid.NewGuid();

            // Guid.ToString() gives the hyphenated form, which the expected route also gets
            // through interpolation.
            var route = Routes.COMPANY_LICENSE_PAYMENT_CANCEL
                .Replace(Routes.COMPANY_ID_PLACEHOLDER, companyId.ToString())
                .Replace(Routes.PAYMENT_ID_PLACEHOLDER, paymentId.ToString());

            Assert.Equal($"Companies/Licenses/{companyId}/Payments/{paymentId}/Cancel", route);
        }

        [Fact]
        public void BindingModelMessagesComeFromTheirTranslations()
        {
            // The company name is left out and the email is malformed. The other required fields
            // are filled, so only those two errors are in question.
            var model = new BillingDataBindingModel { Street = "s", ZipCode = "1", Location = "l", Country = "c", Email = "not-a-mail" };

            var messages = Validate(model);

            Assert.Contains("Company Name is required", messages);
            Assert.Contains("Company Email must be a valid email address.", messages);
            Assert.Contains("Currency is required", Validate(new LicenseSubscriptionCreateBindingModel()));
        }

        /// <summary>
        /// Each property carries one attribute under test, so each case shows which rule alone
        /// reports.
        /// </summary>
        private class TypedModel
        {
            public LicenseType Type { get; set; }

            [RequiredIfType(nameof(Type), LicenseType.Custom, ErrorMessage = "needed for custom")]
            public string Features { get; set; }

            [RequiredIfNotType(nameof(Type), LicenseType.Trial, ErrorMessage = "needed unless trial")]
            public string Owner { get; set; }

            [NullableRange(1, 999, ErrorMessage = "out of range")]
            public int? Quantity { get; set; }
        }

        /// <summary>
        /// The Custom case sets Owner, so only Features is reported. The Basic case leaves Features
        /// null, which is allowed outside Custom. 1000 lies above 999, and a null Quantity is not
        /// range-checked.
        /// </summary>
        [Theory]
        [InlineData(LicenseType.Custom, null, "o", null, "needed for custom")]
        [InlineData(LicenseType.Basic, null, null, null, "needed unless trial")]
        [InlineData(LicenseType.Trial, null, null, 1000, "out of range")]
        [InlineData(LicenseType.Trial, null, null, null, null)]
        public void ConditionalValidatorsFollowTheLicenseType(LicenseType type, string features, string owner, int? quantity, string expected)
        {
            var messages = Validate(new TypedModel { Type = type, Features = features, Owner = owner, Quantity = quantity });

            if (expected == null) Assert.Empty(messages);
            else Assert.Equal(new[] { expected }, messages);
        }

        /// <summary>
        /// 1536 is 1.5 × 1024, giving 1.5KB, and 3 × 1024³ gives 3GB. A negative size yields an
        /// empty string.
        /// </summary>
        [Theory]
        [InlineData(0L, "0B")]
        [InlineData(1536L, "1.5KB")]
        [InlineData(-1L, "")]
        [InlineData(3L * 1024 * 1024 * 1024, "3GB")]
        public void SizesAreWrittenInBase1024Units(long bytes, string expected)
        {
            Assert.Equal(expected, TORLATIX.Licensing.WebModels.Extensions.LongExtensions.ToSizeString(bytes));
        }

        [Theory]
        [InlineData(1536L, "ValvaRia WEB Hosting (1.5KB)")]
        [InlineData(0L, "ValvaRia WEB Hosting")]
        public void HostingDescriptionCarriesTheSpace(long bytes, string expected)
        {
            // A total space of zero leaves out the size in parentheses.
            Assert.Equal(expected, LicenseItemTranslations.DescriptionFromTotalSpace(bytes));
        }

        [Fact]
        public void LicenseItemNamesCoverEachTypeOnly()
        {
            Assert.Equal("Trial", LicenseItemTranslations.NameFromLicenseItemType(LicenseType.Trial));
            // A value outside the enum throws instead of returning a name.
            Assert.Throws<ArgumentOutOfRangeException>(() => LicenseItemTranslations.NameFromLicenseItemType((LicenseType)99));
        }

        [Fact]
        public void WebSubscriptionRemovesFeaturesByTheirNumbers()
        {
            Assert.Contains(7064, WebSubscriptionFeaturesToRemove.FeatureNumbers);
            Assert.Equal(19, WebSubscriptionFeaturesToRemove.FeatureNumbers.Count);
        }

        private static List<string> Validate(object model)
        {
            var results = new List<ValidationResult>();
            // With validateAllProperties set to true, the Validator runs every attribute and not
            // only Required.
            Validator.TryValidateObject(model, new ValidationContext(model), results, true);
            return results.Select(r => r.ErrorMessage).ToList();
        }
    }
}
