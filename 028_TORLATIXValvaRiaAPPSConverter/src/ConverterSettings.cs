/*
 * Shows the converter's on/off options as one check box per entry of Options and writes them back
 * to the program settings when OK is clicked. The dialog height, the check box positions and the
 * stored keys all come from the Options table, so m_checks[i] always belongs to Options[i]. Store
 * relies on that pairing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using Application = TORLATIX.ValvaRia.Database.TORLATIXCommon.Application;

namespace TORLATIX.ValvaRia.APPS.Converter
{
  /// <summary>
  /// The converter's options ([ConverterCreateJob] of the program settings) as check boxes; OK
  /// stores them.
  /// </summary>
  public class ConverterSettings : Form
  {
    private const string CLASS_NAME = "TORLATIX.ValvaRia.APPS.Converter.ConverterSettings";
    private const string SECTION = "[ConverterCreateJob]";

    /// <summary>
    /// Each entry gives the settings key, the value passed to the settings read as default, and the
    /// untranslated label; the key also names the translation element, as "chk" + key.
    /// </summary>
    private static readonly (string Key, bool Default, string Text)[] Options =
    {
      ("2ndSectionKeyIsLegAndKey", true, "The 2nd section key is composed of Leg + Section Name"),
      ("2ndNodeKeyIsLegAndKey", true, "The 2nd node key is composed of Leg + Node Name"),
      ("SatNameIsSectionName", false, "Satelite name is equal to section name"),
      ("CreateDefaultJob", true, "Create Default Job"),
      ("CreateDefaultTEA", true, "Create Default Technical Asset"),
      ("UseOldGEOModel", false, "Use old GEO Model (v8 GEO Model)"),
      ("CreateBatchCopy", false, "Create Batch instead of copy Files"),
      ("NormalizeFlowDir", true, "Normalize flow direction (start node to downstream)")
    };

    private readonly CheckBox[] m_checks;

    public ConverterSettings()
    {
      Text = Translation.Txt(CLASS_NAME, "txtTitle", "Converter settings");
      // Each option takes 28 pixels, and 60 are left for margins and the buttons; the eight
      // options give a height of 60 + 8 * 28 = 284.
      ClientSize = new Size(480, 60 + Options.Length * 28);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterParent;
      MaximizeBox = false;
      MinimizeBox = false;
      ProgramConfig configuration = Application.Configuration;
      // Checked is index 0 of what configuration.Get returns for the option's key in the section,
      // read as a bool.
      m_checks = Options.Select((o, i) => new CheckBox
      {
        Text = Translation.Txt(CLASS_NAME, "chk" + o.Key, o.Text),
        Location = new Point(12, 12 + i * 28),
        Size = new Size(456, 24),
        Checked = BaseConfig.Scalar<bool>(configuration.Get(SECTION, o.Key, o.Default, false, true), 0)
      }).ToArray();
      Controls.AddRange(m_checks);
      var ok = new Button { Text = Translation.Txt(CLASS_NAME, "btnOK", "OK"), Location = new Point(278, ClientSize.Height - 40), Size = new Size(90, 28), DialogResult = DialogResult.OK };
      var cancel = new Button { Text = Translation.Txt(CLASS_NAME, "btnCancel", "Cancel"), Location = new Point(378, ClientSize.Height - 40), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
      // Store runs when OK is clicked, before the dialog closes with DialogResult.OK; Cancel
      // writes nothing.
      ok.Click += (s, e) => Store();
      Controls.Add(ok);
      Controls.Add(cancel);
      AcceptButton = ok;
      CancelButton = cancel;
    }

    private void Store()
    {
      ProgramConfig configuration = Application.Configuration;
      for (int i = 0; i < Options.Length; i++)
        configuration.Set(SECTION, Options[i].Key, ConfigControl.Write, m_checks[i].Checked);
      configuration.Save();
    }
  }
}
