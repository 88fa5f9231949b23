namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Hands the window's events to the members of MainForm.cs: its closing, the restore offer after a
	/// login, the clean-up after restored settings and the ribbon's tool states after a project opened
	/// or closed.
	/// </summary>
	public partial class MainForm
	{
		partial void AttachMainFormEvents()
		{
			FormClosing += MainForm_FormClosing;
		}

		partial void AfterLogin()
		{
			RestoreProjectListIfPossible();
		}

		partial void SettingsRestored()
		{
			AfterSettingsRestored();
		}

		partial void ProjectChanged()
		{
			UpdateButtonStates();
		}
	}
}
