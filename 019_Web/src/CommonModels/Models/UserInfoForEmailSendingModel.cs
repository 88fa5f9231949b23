/*
 * The minimal data needed to address an email to a user in their language.
 */
using System;

namespace Web.CommonModels.Models
{
    public class UserInfoForEmailSendingModel
    {
	    public string UserId { get; set; }
	    public string Language { get; set; }
	    public string Email { get; set; }
	    public Guid CompanyId { get; set; }
    }
}
