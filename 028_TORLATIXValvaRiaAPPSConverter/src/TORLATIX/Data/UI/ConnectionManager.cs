using System;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.Data.UI
{
  /// <summary>
  /// Dialog that asks for a database connection (LoginProperties with OK and Cancel).
  /// </summary>
  public class ConnectionManager : Form
  {
    private const string CLASS_NAME = "TORLATIX.Data.UI.ConnectionManager";
    private const string CONFIG_SECTION = "ConnectionManager";

    private readonly LoginProperties m_login;
    private ConnectionInfo m_connectionInfo;

    public ConnectionManager(string title)
    {
      Text = title;
      ClientSize = new Size(560, 330);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MaximizeBox = false;
      MinimizeBox = false;
      m_login = new LoginProperties { Location = new Point(0, 0), Size = new Size(560, 280) };
      var ok = new Button { Text = Translation.Txt(CLASS_NAME, "btnOK", "OK"), Location = new Point(358, 292), Size = new Size(90, 28), DialogResult = DialogResult.OK };
      var cancel = new Button { Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel"), Location = new Point(458, 292), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
      Controls.AddRange(new Control[] { m_login, ok, cancel });
      AcceptButton = ok;
      CancelButton = cancel;
    }

    /// <summary>The preset, and after OK the connection entered.</summary>
    public ConnectionInfo ConnectionInfo
    {
      get { return m_connectionInfo; }
      set { m_connectionInfo = value; }
    }

    /// <summary>Types offered, as LoginProperties.ServerTypeMask.</summary>
    public int ValidDatabaseTypes
    {
      get { return m_login.ServerTypeMask; }
      set { m_login.ServerTypeMask = value; }
    }

    /// <summary>
    /// Shows the dialog. Presetting fills it from ConnectionInfo, or with PresetMode.Class from the
    /// connection stored in the settings; on OK ConnectionInfo is what was entered and, with
    /// PresetMode.Class, it is stored in the settings.
    /// </summary>
    public DialogResult ShowDialog(ShowMode showMode, PresetMode presetMode, ProgramConfig configuration)
    {
      m_login.BeforePreset(Text, 35);
      if (showMode == ShowMode.Presetting)
      {
        ConnectionInfo preset = m_connectionInfo;
        if (presetMode == PresetMode.Class && !ConnectionInfo.IsValid(preset))
          preset = LoginProperties.LoadFromConfig(configuration, CONFIG_SECTION);
        m_login.Preset(preset);
      }
      m_login.AfterPreset(presetMode, configuration);

      DialogResult result = ShowDialog();
      if (result == DialogResult.OK)
      {
        m_connectionInfo = m_login.ConnectionInfo;
        if (presetMode == PresetMode.Class)
          LoginProperties.SaveToConfig(configuration, CONFIG_SECTION, m_connectionInfo);
      }
      return result;
    }
  }
}
