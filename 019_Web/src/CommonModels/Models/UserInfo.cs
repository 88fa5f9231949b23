using System;

namespace Web.CommonModels.Models
{
    /// <summary>
    /// One user row of a users page (UsersInfo): who the user is, the role, and which seat modes
    /// the user holds, so the page can count used seats per mode.
    /// </summary>
    public class UserInfo
    {
        public string Id { get; set; }
        public string Alias { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string WebRole { get; set; }
        public Guid? CompanyId { get; set; }
        public bool FlexMode { get; set; }
        public bool EnterpriseMode { get; set; }
        public bool MobileAppMode { get; set; }
        public bool IsConfirmed { get; set; }
    }
}
