using System;
using System.Windows.Forms;

namespace TORLATIX.ValvaRia
{
	/// <summary>
	/// The choices of the observation entry: recording paused while entering, the window kept open
	/// after a save, the section length following the observations, speech, and the keys of the
	/// recording actions ("KeyMapping_&lt;action&gt;" holding a key such as "F9" or "Control+P").
	/// </summary>
	public partial class UISettings
	{
		public enum RegisteredKeyActions
		{
			None,
			REC_TAKEPHOTOFROMLIVEVIDEO,
			REC_PAUSERESUME,
			REC_PLAYPAUSE,
		}

		public bool GeneralSettings_PauseRecObsEntry => Get(nameof(GeneralSettings_PauseRecObsEntry));

		public bool GeneralSettings_KeepObsDialogOpenOnSave => Get(nameof(GeneralSettings_KeepObsDialogOpenOnSave));

		public bool GeneralSettings_AlwaysUpdateSectionLength => Get(nameof(GeneralSettings_AlwaysUpdateSectionLength));

		public bool Speech_Activate => Get(nameof(Speech_Activate));

		/// <summary>The key given to an action; Keys.None when none is.</summary>
		public Keys GetKeyOfAction(RegisteredKeyActions action)
		{
			string text = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingString("KeyMapping_" + action, string.Empty);
			return !string.IsNullOrEmpty(text) && Enum.TryParse(text.Replace("+", ","), true, out Keys keys) ? keys : Keys.None;
		}

		/// <summary>The action the pressed key (with its modifiers) is given to; None when it is given to none.</summary>
		public RegisteredKeyActions CheckKeyboardEntryMapping(KeyEventArgs e)
		{
			foreach (RegisteredKeyActions action in Enum.GetValues(typeof(RegisteredKeyActions)))
			{
				if (action != RegisteredKeyActions.None && GetKeyOfAction(action) == e.KeyData)
					return action;
			}
			return RegisteredKeyActions.None;
		}

		/// <summary>Both actions are given the same key.</summary>
		public bool CompareKeyActions(RegisteredKeyActions first, RegisteredKeyActions second)
		{
			Keys key = GetKeyOfAction(first);
			return key != Keys.None && key == GetKeyOfAction(second);
		}

		/// <summary>The user turned the recording keys off (setting KeyMapping_Off).</summary>
		public static bool SkipShortcut() => Get("KeyMapping_Off");

		/// <summary>The key was used: no other control gets it (suppress: nor its character).</summary>
		public static void SetKeyEventAsHandled(KeyEventArgs e, bool suppress)
		{
			e.Handled = true;
			e.SuppressKeyPress = suppress;
		}
	}
}
