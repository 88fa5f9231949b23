using System.Drawing;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
    /// <summary>
    /// What the login dialog shows and returns: the fields of ILoginDialogView in one object, so
    /// the presenter can hand them to the view at once (ShowData).
    /// </summary>
    public class LoginDialogModel
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool RememberMe { get; set; }
        public Image AvatarImage { get; set; }
    }
}
