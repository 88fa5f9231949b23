/*
 * A notification flag for one notification type, on by default, plus a shared list that holds one
 * default entry for each type.
 */
using System.Collections.Generic;

namespace Web.CommonModels.Models
{
    public class UserNotificationsSettingModel
    {
        private static List<UserNotificationsSettingModel> _DefaultNoticationsSettings;
        public static List<UserNotificationsSettingModel> DefaultNoticationsSettings
        {
            get
            {
                // The list is built on first read and then reused, so every caller gets the same
                // list and the same entries. Changing them changes the defaults for all later
                // readers. Each entry starts with Value true.
                if(_DefaultNoticationsSettings == null)
                {
                    _DefaultNoticationsSettings = new List<UserNotificationsSettingModel>();
                    foreach (UserNotificationType status in System.Enum.GetValues(typeof(UserNotificationType)))
                    {
                        _DefaultNoticationsSettings.Add(new UserNotificationsSettingModel { UserNotificationType = status });
                    }
                }
                return _DefaultNoticationsSettings;
            }
        }

        public UserNotificationType UserNotificationType { get; set; }

        public bool Value { get; set; } = true;
    }
}
