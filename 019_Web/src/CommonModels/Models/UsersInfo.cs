/*
 * Users with a total count, and for the flex, enterprise and mobile app modes, the seat limit next
 * to the number of seats in use.
 */
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
  public class UsersInfo
  {
    public List<UserInfo> Users { get; set; }

    public int UsersTotalCount { get; set; }

    public int FlexModeSeats { get; set; }
    public int UsedFlexModeSeats { get; set; }

    public int EnterpriseModeSeats { get; set; }
    public int UsedEnterpriseModeSeats { get; set; }

    public int MobileAppModeSeats { get; set; }
    public int UsedMobileAppModeSeats { get; set; }
  }  

  /// <summary>
  /// Adds the user's language to UserInfo.
  /// </summary>
  public class UserInfoExtend : UserInfo
  {
    public string Language { get; set; }
  }
}
