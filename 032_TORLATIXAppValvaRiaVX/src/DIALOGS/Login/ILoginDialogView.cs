/*
 * View contract for a login dialog. A caller reads and writes the user name, password, remember
 * flag and avatar, shows messages, sets the dialog result and pushes a LoginDialogModel.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS.Login
{
    public interface ILoginDialogView
    {
        string UserName {get;set; }
        string Password { get; set; }
        bool RememberMe { get; set; }
        Image AvatarImage { get; set; }
        void SetDialogResult(DialogResult result);
        void DisplayMessage(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
        void ShowData(LoginDialogModel model);
    }
}
