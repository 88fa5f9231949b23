/*
 * Pairs an application user with the full record of its company. The static factory checks that
 * both inputs exist and that the user's company id matches the company. It then copies each user
 * property into a new instance and attaches the company. Reference properties are assigned, not
 * duplicated, so IdentityUser and the company are shared with the caller's objects.
 */
using Web.CommonModels.Models;

namespace Web.CommonModels.Models
{
    [System.Serializable]
    public class ExtendedUserModel : ApplicationUserModel
    {
        /// <summary>
        /// The checks run in this order: null user, null company, then an id mismatch. The first
        /// that fails throws, naming other or company as the parameter.
        /// </summary>
        public static ExtendedUserModel CreateFromApplicationUserModel(ApplicationUserModel other, CompanyModel company)
        {
            if (other == null)
            {
                throw new System.ArgumentNullException(nameof(other));
            }

            if (company == null)
            {
                throw new System.ArgumentNullException(nameof(company));
            }

            // Comparing a Guid? with a Guid is a lifted comparison, so a user with a null
            // CompanyId never equals a company id. For example, a null CompanyId against any
            // company.Id makes this condition true, and the call throws.
            if (other.CompanyId != company.Id)
            {
                throw new System.ArgumentException(
                    message: "The company ID does not match the user's company ID.",
                    paramName: nameof(company));
            }

            // Every property is listed by hand; one added to ApplicationUserModel but not listed
            // here keeps its default value in the result.
            return new ExtendedUserModel
            {
                Id = other.Id,
                Alias = other.Alias,
                CompanyId = other.CompanyId,
                CompanyName = other.CompanyName,
                WebRole = other.WebRole,
                IsNotifiedAboutLowSpace = other.IsNotifiedAboutLowSpace,
                FlexMode = other.FlexMode,
                EnterpriseMode = other.EnterpriseMode,
                MobileAppMode = other.MobileAppMode,
                MobileAppAdminMode = other.MobileAppAdminMode,
                IdentityUserId = other.IdentityUserId,
                FirstName = other.FirstName,
                LastName = other.LastName,
                Position = other.Position,
                Department = other.Department,
                Phone = other.Phone,
                IsTwoFactorAuthenticationForce = other.IsTwoFactorAuthenticationForce,
                Language = other.Language,
                ProjectActivityPeriod = other.ProjectActivityPeriod,
                DateFormat = other.DateFormat,
                IsAdjustObservationGridToPageHeigth = other.IsAdjustObservationGridToPageHeigth,
                HideSectionsWithoutObservations = other.HideSectionsWithoutObservations,
                HideNodesWithoutObservations = other.HideNodesWithoutObservations,
                Currency = other.Currency,
                UploadExchangeFolder = other.UploadExchangeFolder,
                UploadExchangeMedia = other.UploadExchangeMedia,
                DirectLinksPeriod = other.DirectLinksPeriod,
                IsPrivatePolicyAccepted = other.IsPrivatePolicyAccepted,
                StartPipeFromNodeCenter = other.StartPipeFromNodeCenter,
                AutoAiScanType = other.AutoAiScanType,
                EnterpriseRole = other.EnterpriseRole,
                IdentityUser = other.IdentityUser,
                Photo = other.Photo,
                IsConfirmed = other.IsConfirmed,
                CreationDate = other.CreationDate,
                CompanyImage = other.CompanyImage,
                UserPhoto = other.UserPhoto,
                WisRole = other.WisRole,
                AnnotationToolRole = other.AnnotationToolRole,
                TrainingPortalRole = other.TrainingPortalRole,
                ConfirmationUrl = other.ConfirmationUrl,
                ChangeAuthor = other.ChangeAuthor,
                Company = company
            };
        }

        /// <summary>
        /// The factory sets this to the company it checked; if it is set directly, nothing keeps it
        /// in line with CompanyId.
        /// </summary>
        public CompanyModel Company { get; set; }
    }
}
