using System;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;

namespace TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral
{
	/// <summary>
	/// The settings of creating laterals automatically: the naming pattern of the laterals' nodes
	/// (setting AutoLateralPattern). Closing the panel tells SettingsPanel.Closing.
	/// </summary>
	public class SettingsForm : Form
	{
		private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral.SettingsForm";

		public SettingsForm()
		{
			Text = Translation.Txt(CLASS_NAME, "Title", "Automatic laterals");
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(360, 100);
			SettingsPanel = new SettingsPanel { Dock = DockStyle.Fill };
			Controls.Add(SettingsPanel);
			FormClosed += (sender, e) => SettingsPanel.OnClosing(DialogResult == DialogResult.OK);
		}

		public SettingsPanel SettingsPanel { get; }
	}

	/// <summary>The lateral naming pattern, saved when the form closes with OK.</summary>
	public class SettingsPanel : UserControl
	{
		private readonly TextBox _pattern = new TextBox { Dock = DockStyle.Top, Name = "Pattern" };

		public SettingsPanel()
		{
			var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "ButtonOK" };
			Controls.Add(_pattern);
			Controls.Add(new Label { Text = Translation.Txt("TORLATIX.App.ValvaRia.VX.UI.AutoCreateLateral.SettingsPanel", "Pattern", "Node name pattern of the laterals"), Dock = DockStyle.Top });
			Controls.Add(ok);
			_pattern.Text = TORLATIXCommon.Application.Configuration.GetFirstSettingString("AutoLateralPattern", string.Empty);
		}

		/// <summary>Runs when the panel closes, after a saved pattern was stored.</summary>
		public Action Closing { get; set; }

		internal void OnClosing(bool save)
		{
			if (save)
				TORLATIXCommon.Application.Configuration.SetSetting("AutoLateralPattern", ConfigControl.Scalar, _pattern.Text.Trim());
			Closing?.Invoke();
		}
	}
}
