/*
 * Kinds of user notification, numbered from 0 in declaration order. Members appended after
 * ProjectCopied leave existing values unchanged, while inserting one earlier shifts every later
 * value.
 */
namespace Web.CommonModels.Models
{
    public enum UserNotificationType
    {
        ProjectAssignedToUser = 0,
        ProjectDetachedFromUser,
        ProjectUploaded,
        ProjectUploadFailed,
        ProjectDeleted,
        StorageLowSpace,
        TrialLicenseAboutExpire,
        CompanyAccountWillBeDeleted,
        CompanyAccountDeleted,
        SubscriptionCompleted,
        SubscriptionCancelled,
        SubscriptionPaymentTaken,
        SubscriptionPaymentNotTaken,
        SubscriptionNotProlonged,
        BulkSubscriptionLicenseAboutExpire,
        ProjectCopied,
    }
}
