/*
 * A serializable snapshot of an application user: identity links, company, roles for the different
 * web areas, mode flags, and per-user display and upload preferences. ExtendedUserModel copies
 * each property of it by hand, so a property added here must also be added to that copy.
 */
using System;

namespace Web.CommonModels.Models
{
    [System.Serializable]
    public class ApplicationUserModel
    {
        public string Id { get; set; }
        public string Alias { get; set; }
        /// <summary>
        /// Nullable, so a user may have no company. ExtendedUserModel requires this to equal the
        /// company's Id, so a null here makes that factory throw.
        /// </summary>
        public Guid? CompanyId { get; set; }
        public string CompanyName { get; set; }
        public string WebRole { get; set; }
        public bool IsNotifiedAboutLowSpace { get; set; }
        public bool FlexMode { get; set; }
        public bool EnterpriseMode { get; set; }
        public bool MobileAppMode { get; set; }
        public bool MobileAppAdminMode { get; set; }
        /// <summary>
        /// IdentityUserId and the nested IdentityUser are separate properties; nothing in this
        /// class keeps them in step.
        /// </summary>
        public Guid? IdentityUserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Position { get; set; }
        public string Department { get; set; }
        public string Phone { get; set; }
        public bool IsTwoFactorAuthenticationForce { get; set; }
        public string Language { get; set; }
        public int? ProjectActivityPeriod { get; set; }
        public string DateFormat { get; set; }
        public bool IsAdjustObservationGridToPageHeigth { get; set; }
        public bool HideSectionsWithoutObservations { get; set; }
        public bool HideNodesWithoutObservations { get; set; }
        public string Currency { get; set; }
        public bool UploadExchangeFolder { get; set; }
        public bool UploadExchangeMedia { get; set; }
        public int? DirectLinksPeriod { get; set; }
        public bool IsPrivatePolicyAccepted { get; set; }
        public bool StartPipeFromNodeCenter { get; set; }
        public AutoAiScanType AutoAiScanType { get; set; }
        public string EnterpriseRole { get; set; }
        public IdentityUserModel IdentityUser { get; set; }
        public string Photo { get; set; }
        public bool IsConfirmed { get; set; }
        public DateTime CreationDate { get; set; }
        public string CompanyImage { get; set; }
        public string UserPhoto { get; set; }
        public string WisRole { get; set; }
        public string AnnotationToolRole { get; set; }
        public string TrainingPortalRole { get; set; }
        public string ConfirmationUrl { get; set; }
        public string ChangeAuthor { get; set; }
    }
}
