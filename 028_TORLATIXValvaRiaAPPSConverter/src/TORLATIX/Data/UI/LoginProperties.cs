/*
 * A user control that lays out labelled inputs for a database connection, turns what is entered
 * into a ConnectionInfo, and loads or stores such a connection in a settings section. The type
 * list is built from ServerTypeMask, and the chosen type and authentication decide which inputs
 * are enabled. Presetting runs as BeforePreset, Preset, AfterPreset; while m_presetting is set,
 * selections made by code only update the enabled inputs and raise no change events. Leaving the
 * server or folder box asks OnServerOrPathChanged for the local data folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.Data.UI
{
  /// <summary>
  /// The connection page: database type, authentication, server or folder, instance, database,
  /// login and the local data folder of the project. ConnectionInfo gives what is entered. A
  /// change of type is reported through OnDatabaseTypeChanged and a new server or folder through
  /// OnServerOrPathChanged, which gives back the local data folder.
  /// </summary>
  public class LoginProperties : UserControl
  {
    private const string CLASS_NAME = "TORLATIX.Data.UI.LoginProperties";

    /// <summary>Types in the order of their ServerTypeMask bits (1, 2, 4, 8, 16).</summary>
    private static readonly DatabaseType[] MaskTypes = { DatabaseType.Standard, DatabaseType.Express, DatabaseType.SqlLite, DatabaseType.SqlCe40, DatabaseType.Access };

    public AdvancedCombo comboDatabaseType;
    public AdvancedCombo comboAuthentication;
    public TextBox textServerOrPathName;
    public TextBox textServiceNameOrTNS;
    public TextBox textDatabaseName;
    public TextBox textUserName;
    public TextBox textPassword;
    public TextBox textLocalDataFolder;
    /// <summary>
    /// AddRow fills m_labels and m_inputs in pairs, so index i of both is one row; OnLayout places
    /// them by that index.
    /// </summary>
    private readonly List<Label> m_labels = new List<Label>();
    private readonly List<Control> m_inputs = new List<Control>();

    /// <summary>
    /// 15 is 1 + 2 + 4 + 8, so by default SQL Server, Express, SQLite and SQL CE 4.0 are offered,
    /// but Access (16) is not.
    /// </summary>
    private int m_serverTypeMask = 15;
    /// <summary>
    /// Set while the page is filled by code; comboDatabaseType_SelectedIndexChanged then stops
    /// before raising the change events.
    /// </summary>
    private bool m_presetting;
    private int m_labelPercent = 35;
    private Orientation m_orientation = Orientation.Horizontal;

    public LoginProperties()
    {
      comboDatabaseType = new AdvancedCombo { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed, DisplayMember = "Display", ValueMember = "Value" };
      comboAuthentication = new AdvancedCombo { DropDownStyle = ComboBoxStyle.DropDownList, DrawMode = DrawMode.OwnerDrawFixed, DisplayMember = "Display", ValueMember = "Value" };
      // The values these items carry are what ConnectionInfo and UpdateEnabled read back through
      // SelectedValue, since ValueMember is "Value".
      comboAuthentication.Items.Add(new AdvancedItem(new[] { Translation.Txt(CLASS_NAME, "txtAuthNone", "Not applicable") }, AuthenticationType.NotApplicable));
      comboAuthentication.Items.Add(new AdvancedItem(new[] { Translation.Txt(CLASS_NAME, "txtAuthWindows", "Windows authentication") }, AuthenticationType.WindowsAuthentication));
      comboAuthentication.Items.Add(new AdvancedItem(new[] { Translation.Txt(CLASS_NAME, "txtAuthLogin", "Login name and password") }, AuthenticationType.UseLoginID));
      textServerOrPathName = new TextBox();
      textServiceNameOrTNS = new TextBox();
      textDatabaseName = new TextBox();
      textUserName = new TextBox();
      textPassword = new TextBox { UseSystemPasswordChar = true };
      // Read-only; only textServerOrPathName_Validated fills it, from the handler's out value.
      textLocalDataFolder = new TextBox { ReadOnly = true };

      AddRow(Translation.Txt(CLASS_NAME, "lblDatabaseType", "Database type:"), comboDatabaseType);
      AddRow(Translation.Txt(CLASS_NAME, "lblAuthentication", "Authentication:"), comboAuthentication);
      AddRow(Translation.Txt(CLASS_NAME, "lblServerOrPath", "Server or folder:"), textServerOrPathName);
      AddRow(Translation.Txt(CLASS_NAME, "lblService", "Instance:"), textServiceNameOrTNS);
      AddRow(Translation.Txt(CLASS_NAME, "lblDatabase", "Database:"), textDatabaseName);
      AddRow(Translation.Txt(CLASS_NAME, "lblUserName", "Login name:"), textUserName);
      AddRow(Translation.Txt(CLASS_NAME, "lblPassword", "Password:"), textPassword);
      AddRow(Translation.Txt(CLASS_NAME, "lblLocalDataFolder", "Local data folder:"), textLocalDataFolder);

      comboDatabaseType.SelectedIndexChanged += comboDatabaseType_SelectedIndexChanged;
      comboAuthentication.SelectedIndexChanged += (s, e) => UpdateEnabled();
      textServerOrPathName.Validated += textServerOrPathName_Validated;
      // FillDatabaseTypes sets m_presetting around its own selection, so the first type being
      // picked here only runs UpdateEnabled.
      FillDatabaseTypes();
    }

    public DatabaseTypeChangedHandler OnDatabaseTypeChanged { get; set; }

    public ServerOrPathChangedHandler OnServerOrPathChanged { get; set; }

    /// <summary>Raised when the selected database type changes.</summary>
    public EventHandler AdvancedList_SelectedIndexChanged { get; set; }

    public Orientation Orientation
    {
      get { return m_orientation; }
      set { m_orientation = value; PerformLayout(); }
    }

    /// <summary>Folder under which new file databases are placed.</summary>
    public string ProjectsPath { get; set; }

    public string ServerOrPath
    {
      get { return textServerOrPathName.Text; }
      set { textServerOrPathName.Text = value; }
    }

    /// <summary>Offered types: 1 SQL Server, 2 SQL Server Express, 4 SQLite, 8 SQL CE 4.0, 16 Access.</summary>
    public int ServerTypeMask
    {
      get { return m_serverTypeMask; }
      // Setting it rebuilds the type list, keeping the previous type if it is still offered and
      // otherwise selecting the first; for example, mask 4 leaves only SQLite.
      set { m_serverTypeMask = value; FillDatabaseTypes(); }
    }

    /// <summary>Title of the dialog the page is on.</summary>
    public string Title { get; private set; }

    public PresetMode PresetMode { get; private set; }

    public ProgramConfig Configuration { get; private set; }

    /// <summary>The connection as entered.</summary>
    public ConnectionInfo ConnectionInfo
    {
      get
      {
        // Without a selected type, the connection is taken as SQLite.
        DatabaseType type = comboDatabaseType.SelectedValue is DatabaseType t ? t : DatabaseType.SqlLite;
        var info = new ConnectionInfo(type);
        info.Authentication = comboAuthentication.SelectedValue is AuthenticationType a ? a : AuthenticationType.NotApplicable;
        // An instance is joined to the server with a backslash, so "srv" and "inst" give
        // "srv\inst"; file types and an empty instance keep the text as it is.
        if (ConnectionInfo.IsFileType(type) || string.IsNullOrEmpty(textServiceNameOrTNS.Text))
          info.DataSource = textServerOrPathName.Text;
        else
          info.DataSource = textServerOrPathName.Text + "\\" + textServiceNameOrTNS.Text;
        info.DatabaseName = textDatabaseName.Text;
        info.UserName = string.IsNullOrEmpty(textUserName.Text) ? null : textUserName.Text;
        info.Password = string.IsNullOrEmpty(textPassword.Text) ? null : textPassword.Text;
        return info;
      }
    }

    /// <summary>Starts presetting: the title and the share of the width the labels take.</summary>
    public void BeforePreset(string title, int labelPercent)
    {
      // Stays set until AfterPreset, so selections made while presetting raise no change events.
      m_presetting = true;
      Title = title;
      m_labelPercent = labelPercent;
      PerformLayout();
    }

    /// <summary>Fills the page from a connection.</summary>
    public void Preset(ConnectionInfo info)
    {
      if (info == null)
        return;
      // The flag is kept and restored, so a Preset call between BeforePreset and AfterPreset does
      // not end presetting early.
      bool presetting = m_presetting;
      m_presetting = true;
      // A type that ServerTypeMask does not offer gives the first offered type; an authentication
      // not in the list leaves that selection unchanged.
      comboDatabaseType.GotoValueOrFirst(info.DatabaseType);
      comboAuthentication.SelectedValue = info.Authentication;
      textServerOrPathName.Text = info.ServerOrPath;
      textServiceNameOrTNS.Text = info.Service;
      textDatabaseName.Text = info.DatabaseName ?? string.Empty;
      textUserName.Text = info.UserName ?? string.Empty;
      textPassword.Text = info.Password ?? string.Empty;
      m_presetting = presetting;
      // Brings the enabled inputs in line even when neither selection changed and so no handler
      // ran.
      UpdateEnabled();
    }

    /// <summary>Ends presetting; with PresetMode.Class the connection is stored in the settings on SaveToConfig.</summary>
    public void AfterPreset(PresetMode mode, ProgramConfig configuration)
    {
      PresetMode = mode;
      Configuration = configuration;
      m_presetting = false;
      UpdateEnabled();
    }

    /// <summary>The connection stored in a settings section (see SaveToConfig); an empty one when none is stored.</summary>
    public static ConnectionInfo LoadFromConfig(ProgramConfig configuration, string section)
    {
      var info = new ConnectionInfo(DatabaseType.SqlLite);
      // The stored entry holds six values in the order SaveToConfig writes them: type text, data
      // source, database, login, scrambled password, integrated security.
      object[] rv = configuration.Get("[" + section + "]", "Connection", null, true, true);
      // Fewer than six values counts as nothing stored and gives back the empty SQLite connection.
      if (rv.Length > 5)
      {
        info.DatabaseTypeText = BaseConfig.Scalar<string>(rv, 0);
        info.DataSource = BaseConfig.Scalar<string>(rv, 1);
        info.DatabaseName = BaseConfig.Scalar<string>(rv, 2);
        info.UserName = BaseConfig.Scalar<string>(rv, 3);
        string scrambled = BaseConfig.Scalar<string>(rv, 4);
        // The password is stored scrambled by CryptoCoder; an empty stored value gives null.
        info.Password = string.IsNullOrEmpty(scrambled) ? null : new CryptoCoder().DecryptString(scrambled);
        info.IntegratedSecurity = BaseConfig.Scalar<bool>(rv, 5);
      }
      return info;
    }

    public static void SaveToConfig(ProgramConfig configuration, string section, ConnectionInfo info)
    {
      // A null or empty password is written as null; any other password is scrambled so that
      // LoadFromConfig can read it back.
      string scrambled = string.IsNullOrEmpty(info.Password) ? null : new CryptoCoder().EncryptString(info.Password);
      // The order of these values must match the indexes LoadFromConfig reads.
      configuration.Set("[" + section + "]", "Connection", ConfigControl.Write, info.DatabaseTypeText, info.DataSource, info.DatabaseName, info.UserName, scrambled, info.IntegratedSecurity);
      configuration.Save();
    }

    private void AddRow(string text, Control input)
    {
      var label = new Label { Text = text, AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
      m_labels.Add(label);
      m_inputs.Add(input);
      Controls.Add(label);
      Controls.Add(input);
    }

    protected override void OnLayout(LayoutEventArgs e)
    {
      base.OnLayout(e);
      // The usable width leaves 12 pixels on each side and never drops below 100. With a width of
      // 560 it is 536; at 35 percent the labels get 187 pixels and the inputs 349.
      int width = Math.Max(ClientSize.Width - 24, 100);
      int labelWidth = width * m_labelPercent / 100;
      int y = 12;
      for (int i = 0; i < m_labels.Count; i++)
      {
        // Horizontal rows are 30 pixels apart; vertical rows put the label above its input and
        // take 46.
        if (m_orientation == Orientation.Horizontal)
        {
          m_labels[i].SetBounds(12, y, labelWidth, 22);
          m_inputs[i].SetBounds(12 + labelWidth, y, width - labelWidth, 22);
          y += 30;
        }
        else
        {
          m_labels[i].SetBounds(12, y, width, 18);
          m_inputs[i].SetBounds(12, y + 18, width, 22);
          y += 46;
        }
      }
    }

    private void FillDatabaseTypes()
    {
      // The value is remembered before clearing, so the same type can be selected again if the new
      // mask still offers it.
      object selected = comboDatabaseType.SelectedValue;
      comboDatabaseType.Items.Clear();
      for (int bit = 0; bit < MaskTypes.Length; bit++)
      {
        // Bit n of the mask offers MaskTypes[n]; for example, mask 5 (1 + 4) offers SQL Server and
        // SQLite.
        if ((m_serverTypeMask & (1 << bit)) != 0)
          comboDatabaseType.Items.Add(new AdvancedItem(new[] { DatabaseTypeDisplay(MaskTypes[bit]) }, MaskTypes[bit]));
      }
      // Reselecting raises SelectedIndexChanged; with the flag set, only the enabled inputs are
      // updated and no change is reported.
      bool presetting = m_presetting;
      m_presetting = true;
      comboDatabaseType.GotoValueOrFirst(selected);
      m_presetting = presetting;
    }

    private static string DatabaseTypeDisplay(DatabaseType type)
    {
      switch (type)
      {
        case DatabaseType.Standard: return Translation.Txt(CLASS_NAME, "txtTypeStandard", "SQL Server");
        case DatabaseType.Express: return Translation.Txt(CLASS_NAME, "txtTypeExpress", "SQL Server Express");
        case DatabaseType.SqlLite: return Translation.Txt(CLASS_NAME, "txtTypeSqlite", "SQLite");
        case DatabaseType.SqlCe40: return Translation.Txt(CLASS_NAME, "txtTypeSqlCe", "SQL Server Compact 4.0");
        default: return Translation.Txt(CLASS_NAME, "txtTypeAccess", "Microsoft Access");
      }
    }

    /// <summary>File databases take no login and no instance; a login takes name and password.</summary>
    private void UpdateEnabled()
    {
      // No selected type counts as a file database, so authentication, instance and login are all
      // disabled.
      bool file = !(comboDatabaseType.SelectedValue is DatabaseType t) || ConnectionInfo.IsFileType(t);
      comboAuthentication.Enabled = !file;
      textServiceNameOrTNS.Enabled = !file;
      // Login name and password are enabled only for a server type with login authentication.
      bool login = !file && comboAuthentication.SelectedValue is AuthenticationType a && a == AuthenticationType.UseLoginID;
      textUserName.Enabled = login;
      textPassword.Enabled = login;
    }

    private void comboDatabaseType_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateEnabled();
      // Type changes made by code while presetting stop here, after the inputs are updated.
      if (m_presetting)
        return;
      // AdvancedList_SelectedIndexChanged fires first; OnDatabaseTypeChanged follows only when a
      // DatabaseType is selected.
      AdvancedList_SelectedIndexChanged?.Invoke(this, e);
      if (comboDatabaseType.SelectedValue is DatabaseType type)
        OnDatabaseTypeChanged?.Invoke(this, type);
    }

    private void textServerOrPathName_Validated(object sender, EventArgs e)
    {
      if (OnServerOrPathChanged == null)
        return;
      // The handler's out value replaces the folder text, so a null or empty folder clears the
      // box.
      OnServerOrPathChanged(this, textServerOrPathName.Text, out string localFolder);
      textLocalDataFolder.Text = localFolder;
    }
  }
}
