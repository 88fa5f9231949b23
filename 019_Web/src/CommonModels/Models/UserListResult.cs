/*
 * A list of users with a separate count; Users starts as an empty list rather than null.
 */
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
    public class UserListResult
    {
        public int UsersCount { get; set; }
        public List<ApplicationUserModel> Users { get; set; } = new List<ApplicationUserModel>();
    }
}
