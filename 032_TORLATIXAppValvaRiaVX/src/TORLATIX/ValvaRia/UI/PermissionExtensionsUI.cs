using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Business.Permissions;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI
{
	/// <summary>
	/// Permission checks for commands the user started: a missing permission is told to the user.
	/// </summary>
	public static class PermissionExtensionsUI
	{
		private const string CLASS_NAME = "TORLATIX.ValvaRia.UI.PermissionExtensionsUI";

		/// <summary>Shows the refusal; tests replace it to see the notification without a dialog.</summary>
		internal static Action<string> Notify { get; set; } = text => VXMessageBox.Show(text, Database.TORLATIXCommon.Application.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

		public static bool HasRequiredPermissionWithNotification(this ProgramUser user, PermissionType permission)
		{
			if (user != null && user.HasRequiredPermission(permission))
			{
				return true;
			}
			Notify(Translation.Msg(CLASS_NAME, "MissingPermission", "You do not have the permission for this action ({0}).", permission));
			return false;
		}

		/// <summary>
		/// Runs action when the user holds the permission, else tells them. closeProject is what the
		/// program's commands pass along; no caller shows what it should change, so it changes nothing here.
		/// </summary>
		public static void ExecuteIfHasPermission(this ProgramUser user, PermissionType permission, Action action, bool closeProject = false)
		{
			if (HasRequiredPermissionWithNotification(user, permission))
			{
				action();
			}
		}
	}
}
