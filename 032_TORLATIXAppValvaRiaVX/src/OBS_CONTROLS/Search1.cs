using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.CodeCat;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    /// <summary>
    /// The search part of the observation entry dialog: typing a code (or part of its text) lists
    /// the catalog's matching codes, Enter or a double click opens the chosen one in the dialog;
    /// the user's shortcut codes (F3 in the dialog) and the inspection's open continuous defects
    /// are listed below, a double click on an open defect continues it.
    /// </summary>
    internal class Search1 : UserControl
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.Search1";

        /// <summary>The shortcut codes of each catalog (by its description), kept while the program runs.</summary>
        private static readonly Dictionary<string, List<string>> ShortcutsByCatalog = new Dictionary<string, List<string>>();

        private readonly ObservationEntryDialog _dialog;
        private readonly string _contDefectObsKind;
        private readonly TextBox txtOpCode = new TextBox { Dock = DockStyle.Top, Name = "txtOpCode" };
        private readonly ListBox lstCodes = new ListBox { Dock = DockStyle.Fill, Name = "lstCodes", IntegralHeight = false };
        private readonly ListBox lstShortcuts = new ListBox { Dock = DockStyle.Bottom, Name = "lstShortcuts", Height = 80, IntegralHeight = false };
        private readonly ListBox lstContDefects = new ListBox { Dock = DockStyle.Bottom, Name = "lstContDefects", Height = 80, IntegralHeight = false };
        private List<OpCode> _codes = new List<OpCode>();
        private List<string> _shortcuts = new List<string>();

        /// <summary>A listed code: shows "code - text".</summary>
        private class CodeItem
        {
            public OpCode Code { get; set; }

            public override string ToString() => Code.Code + " - " + Code.Text;
        }

        /// <summary>A listed open continuous defect: shows its number, code and distance.</summary>
        private class ContDefectItem
        {
            public IObservation Observation { get; set; }

            public override string ToString() => Observation.OBS_CD_Code1 + "  " + Observation.OBS_OpCode + "  " + Convert.ToString(Observation.V_OBS_Distance, CultureInfo.CurrentCulture);
        }

        public Search1(ObservationEntryDialog dialog, string contDefectObsKind)
        {
            _dialog = dialog;
            _contDefectObsKind = contDefectObsKind;
            Controls.Add(lstCodes);
            Controls.Add(new Label { Dock = DockStyle.Bottom, Text = Translation.Txt(CLASS_NAME, "Shortcuts", "Shortcuts (F3)"), AutoSize = true });
            Controls.Add(lstShortcuts);
            Controls.Add(new Label { Dock = DockStyle.Bottom, Text = Translation.Txt(CLASS_NAME, "OpenContDefects", "Open continuous defects"), AutoSize = true });
            Controls.Add(lstContDefects);
            Controls.Add(txtOpCode);
            txtOpCode.TextChanged += (s, e) => ShowMatches();
            txtOpCode.KeyDown += TxtOpCode_KeyDown;
            lstCodes.DoubleClick += (s, e) => OpenSelected(lstCodes.SelectedItem);
            lstCodes.KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) { OpenSelected(lstCodes.SelectedItem); e.SuppressKeyPress = true; } };
            lstShortcuts.DoubleClick += (s, e) => { if (lstShortcuts.SelectedItem is string code) _dialog.OpenCode(code); };
            lstContDefects.DoubleClick += (s, e) =>
            {
                if (lstContDefects.SelectedItem is ContDefectItem item)
                    _dialog.ActionOpenContDefect(item.Observation, _contDefectObsKind);
            };
        }

        /// <summary>The height of the open continuous defects list, as the layout profile stores it (e.g. "80").</summary>
        public string ContDefectSize
        {
            get => lstContDefects.Height.ToString(CultureInfo.InvariantCulture);
            set
            {
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int height) && height > 0)
                    lstContDefects.Height = height;
            }
        }

        /// <summary>Lists the catalog's codes that observations take (of one class, or all), and the catalog's shortcuts.</summary>
        public void LoadFromCatalogHelper(CatalogHelper catalog, Guid? codeClassKey)
        {
            _codes = catalog.OpCodes.Where(c => !catalog.OpCodes.Any(o => o.ParentKey == c.Key) && (codeClassKey == null || c.ClassKey == codeClassKey)).ToList();
            string catalogName = catalog.Catalog?.Description ?? string.Empty;
            if (!ShortcutsByCatalog.TryGetValue(catalogName, out _shortcuts))
                ShortcutsByCatalog[catalogName] = _shortcuts = new List<string>();
            ShowShortcuts();
            ShowMatches();
        }

        public void SetProfileFont(Font font)
        {
            if (font == null)
                return;
            foreach (Control control in Controls)
                control.Font = font;
        }

        public void SelectTxtOpCode()
        {
            txtOpCode.Focus();
            txtOpCode.SelectAll();
        }

        public void ClearTxtOpCode() => txtOpCode.Text = string.Empty;

        /// <summary>Lists the open continuous defects (observations) the dialog found.</summary>
        public void SetContDefects(List<object> contDefects)
        {
            lstContDefects.Items.Clear();
            lstContDefects.Items.AddRange(contDefects.OfType<IObservation>().Select(o => (object)new ContDefectItem { Observation = o }).ToArray());
        }

        /// <summary>After a save with the dialog kept open: lists the codes of the saved code's class first.</summary>
        public void FilterToFolowingCodes(string code)
        {
            OpCode saved = _codes.FirstOrDefault(c => c.Code == code);
            if (saved == null)
                return;
            _codes = _codes.OrderBy(c => c.ClassKey == saved.ClassKey ? 0 : 1).ToList();
            ShowMatches();
        }

        public void AddNewShortcut(string opCode)
        {
            if (!_shortcuts.Contains(opCode))
                _shortcuts.Add(opCode);
            ShowShortcuts();
        }

        public void RemoveShortcut(string opCode)
        {
            _shortcuts.Remove(opCode);
            ShowShortcuts();
        }

        public void ShortcutMoveUp(string opCode) => MoveShortcut(opCode, -1);

        public void ShortcutMoveDown(string opCode) => MoveShortcut(opCode, 1);

        private void MoveShortcut(string opCode, int by)
        {
            int index = _shortcuts.IndexOf(opCode);
            int to = index + by;
            if (index < 0 || to < 0 || to >= _shortcuts.Count)
                return;
            _shortcuts.RemoveAt(index);
            _shortcuts.Insert(to, opCode);
            ShowShortcuts();
        }

        private void ShowShortcuts()
        {
            lstShortcuts.Items.Clear();
            lstShortcuts.Items.AddRange(_shortcuts.Cast<object>().ToArray());
        }

        /// <summary>Codes starting with the typed text first, then codes whose text holds it.</summary>
        private void ShowMatches()
        {
            string typed = txtOpCode.Text.Trim();
            IEnumerable<OpCode> matches = typed.Length == 0
                ? _codes
                : _codes.Where(c => (c.Code ?? string.Empty).StartsWith(typed, StringComparison.OrdinalIgnoreCase))
                    .Concat(_codes.Where(c => !(c.Code ?? string.Empty).StartsWith(typed, StringComparison.OrdinalIgnoreCase) && (c.Text ?? string.Empty).IndexOf(typed, StringComparison.CurrentCultureIgnoreCase) >= 0));
            lstCodes.BeginUpdate();
            lstCodes.Items.Clear();
            lstCodes.Items.AddRange(matches.Select(c => (object)new CodeItem { Code = c }).ToArray());
            if (lstCodes.Items.Count > 0)
                lstCodes.SelectedIndex = 0;
            lstCodes.EndUpdate();
        }

        private void TxtOpCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                OpenSelected(lstCodes.SelectedItem);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Down && lstCodes.Items.Count > 0)
            {
                lstCodes.Focus();
                e.SuppressKeyPress = true;
            }
        }

        private void OpenSelected(object item)
        {
            if (item is CodeItem codeItem)
                _dialog.OpenCode(codeItem.Code.Code, codeItem.Code.Key);
        }
    }
}
