/*
 * Serializable login account data: confirmation and activity flags, a two-factor setting, an
 * email, and an optional default application user.
 */
using System;

namespace Web.CommonModels.Models
{
    [Serializable]
    public class IdentityUserModel
    {
        public Guid Id { get; set; }
        public bool IsConfirmed { get; set; }
        public bool Active { get; set; }
        public bool IsTwoFactorAuthentication { get; set; }
        public string UserEmail { get; set; }
        /// <summary>
        /// Nullable, so an account may have no default application user.
        /// </summary>
        public Guid? DefaultApplicationUserId { get; set; }
        public string ResetPasswordUrl { get; set; }
        public string ChangeAuthor { get; set; }
    }
}
