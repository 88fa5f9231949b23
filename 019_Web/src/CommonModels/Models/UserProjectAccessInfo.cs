/*
 * Access data for a user on a project: a custom URL, roles, optional project and project-group
 * tokens, and a company id.
 */
using System;
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
  public class UserProjectAccessInfo
  {
    public string Id { get; set; }
    public string CustomUrl { get; set; }
    public IEnumerable<string> Roles { get; set; }
    public Guid? ProjectAccessToken { get; set; }
    public Guid? ProjectGroupAccessToken { get; set; }
    public Guid CompanyId { get; set; }
  }
}
