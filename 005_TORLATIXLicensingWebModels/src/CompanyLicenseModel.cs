/*
 * Serializable snapshot of a company's license: its type, expiry, usage counts per product, many
 * feature flags and seat counts, and lists of serial-numbered devices and subscription features.
 * The nested types describe a feature with a quantity, a feature tied to camera and Bluetooth
 * serial numbers, and used and total counts for one product type. Only IsWarningAboutExpiration is
 * computed; every other member simply holds what was set.
 */
using System;
using System.Collections.Generic;
using TORLATIX.Licensing.WebModels.Enums;

namespace TORLATIX.Licensing.WebModels
{
    [Serializable]
    public class CompanyLicenseModel
    {
        [Serializable]
        public class CompanyLicenseFeatureModel
        {
            public LicenseFeature Feature { get; set; }
            public int Quantity { get; set; }
        }

        /// <summary>
        /// Inherits Feature and Quantity, so each serial-number entry is also a feature entry.
        /// </summary>
        [Serializable]
        public class CompanyLicenseSerialNumberModel : CompanyLicenseFeatureModel
        {
            public string CameraSerialNumber { get; set; }
            public string BluetoothSerialNumber { get; set; }
        }

        /// <summary>
        /// Total and Used are counts for one product type; nothing here keeps Used at or below
        /// Total.
        /// </summary>
        [Serializable]
        public class CompanyLicenseProductUsage
        {
            public LicenseProductType Type { get; set; }
            public long Total { get; set; }
            public long Used { get; set; }
        }

        public Guid CompanyId { get; set; }
        public LicenseType LicenseType { get; set; }

        public List<CompanyLicenseProductUsage> ProductUsage { get; set; }

        /// <summary>
        /// [Obsolete] makes every use of these two properties raise a compiler warning that points
        /// to ProductUsage.
        /// </summary>
        [Obsolete("Here for VX compatiblity. Use ProductUsage instead.")]
        public long SpaceUsedInBytes { get; set; }

        [Obsolete("Here for VX compatiblity. Use ProductUsage instead.")]
        public long SpaceTotalInBytes { get; set; }

        public DateTime? ExpireDate { get; set; }
        public bool IsDisabled { get; set; }
        public bool IsCustomTheme { get; set; }
        public string AmazonRegion { get; set; }
        public string LicenseName { get; set; }
        public string LicenseDescription { get; set; }
        public bool IsSubscription { get; set; }

        /// <summary>
        /// True from seven days before ExpireDate onward, comparing calendar dates only: with
        /// ExpireDate ten days away, the warning starts in three days and stays on after expiry.
        /// Subscriptions never warn, and a null ExpireDate makes the lifted comparison false, so it
        /// gives no warning either.
        /// </summary>
        public bool IsWarningAboutExpiration => !IsSubscription && ExpireDate?.AddDays(-7).Date <= DateTime.Now.Date;

        public bool IsTrailInVxActive { get; set; }
        public bool IsSubAccountFeature { get; set; }
        public bool IsMetaFilterFeature { get; set; }
        public bool IsEditModeFeature { get; set; }
        public int EditModeSeats { get; set; }
        public bool IsInternalLicense { get; set; }
        public bool IsSimpleProjectFeature { get; set; }
        public bool IsAiLicense { get; set; }
        public bool IsValvaRiaAiLicense { get; set; }
        public bool IsVaparAiLicense { get; set; }
        public bool IsLanesFeature { get; set; }
        public bool IsFlexProFeature { get; set; }
        public bool IsEN13508_English { get; set; }
        public bool IsEnterpriseModeFeature { get; set; }
        public int EnterpriseModeSeats { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsUploadToAiLabelingToolEnabled { get; set; }
        public bool CanHaveCoders { get; set; }
        public bool HasScanEx { get; set; }
        public bool HasAIPartsDetection { get; set; }
        public bool IsInspectionMarkingFeature { get; set; }
        public bool AllowUpgrade { get; set; }
        public bool AITrialUsed { get; set; }
        public bool AllowAiShop { get; set; }
        public bool CollectCustomerInfo { get; set; }
        public bool IsSewerSentience { get; set; }
        public bool IsFlyabilityImport { get; set; }

        public bool IsWebCityworks { get; set; }
        public bool IsWebLucity { get; set; }
        public bool IsWebCartegraph { get; set; }
        public bool IsWebTylerTech { get; set; }

        /// <summary>
        /// Either list may be null, because no initializer creates them.
        /// </summary>
        public List<CompanyLicenseSerialNumberModel> SerialNumbers { get; set; }
        public List<CompanyLicenseFeatureModel> SubscriptionFeatures { get; set; }
    }
}
