using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.Cleverscan;
using TORLATIX.App.ValvaRia.VX.LOGIC.ObservationWindow;
using TORLATIX.Core;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.ValvaRia.Data.EF;
using TORLATIX.ValvaRia.Data.Interfaces;
using TORLATIX.ValvaRia.Standards;
using TORLATIX.ValvaRia.Standards.CodeCat;
using TORLATIX.ValvaRia.Standards.ObsParams;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX.OBS_CONTROLS
{
    /// <summary>
    /// The observation part of the observation entry dialog, made once per catalog: it fills the
    /// dialog's grids with the catalog's code classes and code steps (base code, then up to three
    /// extensions), shows the chosen code in the dialog's labels, builds the value fields of the
    /// chosen code (distance first) in the dialog's parameter panel and hands them to the dialog
    /// as stored fields. The dialog gives it its grids, panel and labels each time it opens.
    /// </summary>
    internal class Obs1
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.OBS_CONTROLS.Obs1";

        /// <summary>The catalog column of a value that a device or tool hands over.</summary>
        private static readonly Dictionary<ParamTypeFlag, string> ColumnOfParamType = new Dictionary<ParamTypeFlag, string>
        {
            [ParamTypeFlag.ClockPosition1] = "COL_ID_CLK1",
            [ParamTypeFlag.ClockPosition2] = "COL_ID_CLK2",
            [ParamTypeFlag.Quantity1] = "COL_ID_QUANT1",
            [ParamTypeFlag.Quantity2] = "COL_ID_QUANT2",
            [ParamTypeFlag.Quantity3] = "COL_ID_QUANT3",
            [ParamTypeFlag.Characterisation1] = "COL_ID_CHAR1",
            [ParamTypeFlag.Characterisation2] = "COL_ID_CHAR2",
            [ParamTypeFlag.Remarks] = "COL_ID_REMARKS",
            [ParamTypeFlag.WaterLevel] = "COL_ID_WATERLEVEL",
        };

        /// <summary>The observation column of a catalog column.</summary>
        private static readonly Dictionary<string, string> ObservationColumnOfCatalogColumn = new Dictionary<string, string>
        {
            ["COL_ID_CLK1"] = "OBS_ClockPos1",
            ["COL_ID_CLK2"] = "OBS_ClockPos2",
            ["COL_ID_CHAR1"] = "OBS_Char1",
            ["COL_ID_CHAR2"] = "OBS_Char2",
            ["COL_ID_QUANT1"] = "OBS_Q1_Value",
            ["COL_ID_QUANT2"] = "OBS_Q2_Value",
            ["COL_ID_QUANT3"] = "OBS_Q3_Value",
            ["COL_ID_OTHER1"] = "OBS_O1_Value",
            ["COL_ID_OTHER2"] = "OBS_O2_Value",
            ["COL_ID_OTHER3"] = "OBS_O3_Value",
            ["COL_ID_MEMO"] = "OBS_Memo",
            ["COL_ID_REMARKS"] = "OBS_Memo",
            ["COL_ID_AJ"] = "OBS_AtJoint",
            ["COL_ID_WATERLEVEL"] = "OBS_WaterLevel",
            ["COL_ID_GRADE"] = "OBS_RateValue",
            ["COL_ID_CD"] = "OBS_CD_Code2",
        };

        private CatalogHelper _catalog;
        private readonly List<OpCode> _path = new List<OpCode>();
        private readonly List<(StoredField Field, Control Control)> _fields = new List<(StoredField, Control)>();
        private readonly List<string> _relatedSectionKeys = new List<string>();
        private TextBox _distanceBox;
        private decimal _distance;
        private int? _initialClock1;
        private int? _initialClock2;

        public ObservationEntryDialog ObsDialog;
        public DataGridView datagridCodeClass;
        public DataGridView datagridBaseCode;
        public DataGridView datagridExt1;
        public DataGridView datagridExt2;
        public DataGridView datagridExt3;
        public Panel panelParameter;
        public Label lblOpCode;
        public Label lblOpCodeText;
        public Font profileFont;

        /// <summary>A row of a code grid (the grids bind the columns Code, Text and Key).</summary>
        private class GridItem
        {
            public string Code { get; set; }

            public string Text { get; set; }

            public Guid Key { get; set; }
        }

        /// <summary>The distance (depth for a manhole) the observation is entered at.</summary>
        public decimal Distance
        {
            get => _distance;
            set
            {
                _distance = value;
                if (_distanceBox != null)
                    _distanceBox.Text = value.ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The length entered with the code (column COL_ID_LENGTH); null when the code asks none or it is empty.</summary>
        public decimal? Length => FieldOf("COL_ID_LENGTH")?.GetValueDecimal;

        /// <summary>The video time the observation is entered at; null when no video runs.</summary>
        public string MPEGPosition { get; set; }

        /// <summary>Photos are taken automatically when an observation is saved.</summary>
        public bool AutoPicture => TORLATIX.ValvaRia.Database.TORLATIXCommon.Application.Configuration.GetFirstSettingBool("GeneralSettings_AutoPicture", false);

        /// <summary>The kind a continuous defect picked from the open ones is continued with: its end.</summary>
        public string ContDefectObsKind => "9";

        /// <summary>The number of the continuous defect the observation continues or ends ("" when none).</summary>
        public string StartContDefectNumber { get; set; } = string.Empty;

        /// <summary>The chosen code; null until a code without further extensions is chosen.</summary>
        public OpCode CurrentOpCode { get; private set; }

        public string TheOpCode => CurrentOpCode?.Code;

        public Guid? TheOpCodePK => CurrentOpCode?.Key;

        public string TheOpText => CurrentOpCode?.Text;

        public CodeClass TheCodeClass => CurrentOpCode == null ? null : _catalog.CodeClasses.FirstOrDefault(c => c.Key == CurrentOpCode.ClassKey);

        /// <summary>The catalog has codes three extensions deep, so the third extension grid is needed.</summary>
        public bool HasCharExt3 => _catalog.OpCodes.Any(c => Depth(c) >= 3);

        public bool WasClockPositionModified { get; private set; }

        public void LoadFromCatalogHelper(CatalogHelper catalog)
        {
            _catalog = catalog;
        }

        /// <summary>Shows the code classes and all base codes again, with no code chosen and no fields.</summary>
        public void Reset()
        {
            _path.Clear();
            CurrentOpCode = null;
            StartContDefectNumber = string.Empty;
            WasClockPositionModified = false;
            _initialClock1 = _initialClock2 = null;
            Fill(datagridCodeClass, _catalog.CodeClasses.Select(c => new GridItem { Code = c.Code, Text = c.Text, Key = c.Key }));
            ShowSteps();
            BuildFields();
        }

        /// <summary>
        /// Opens a code class, a code step (its extensions show in the next grid) or a code, by key
        /// or else by its whole code; a code without extensions becomes the observation's code.
        /// </summary>
        public void OpenCode(string opCode, Guid? opCodePK = null)
        {
            CodeClass codeClass = opCodePK == null ? null : _catalog.CodeClasses.FirstOrDefault(c => c.Key == opCodePK);
            if (codeClass != null)
            {
                _path.Clear();
                CurrentOpCode = null;
                ShowSteps(codeClass.Key);
                BuildFields();
                return;
            }

            OpCode step = (opCodePK == null ? null : _catalog.OpCodes.FirstOrDefault(c => c.Key == opCodePK))
                ?? _catalog.OpCodes.Where(c => string.Equals(c.Code, opCode, StringComparison.OrdinalIgnoreCase)).OrderBy(c => Children(c).Any() ? 1 : 0).FirstOrDefault();
            if (step == null)
                return;

            _path.Clear();
            for (OpCode s = step; s != null; s = s.ParentKey == null ? null : _catalog.OpCodes.FirstOrDefault(c => c.Key == s.ParentKey))
                _path.Insert(0, s);
            CurrentOpCode = Children(step).Any() ? null : step;
            ShowSteps(step.ClassKey);
            BuildFields();
        }

        /// <summary>Goes back to the step before the last chosen one.</summary>
        public void GoBackOneGrid()
        {
            if (_path.Count == 0)
                return;
            _path.RemoveAt(_path.Count - 1);
            CurrentOpCode = null;
            ShowSteps(_path.FirstOrDefault()?.ClassKey);
            BuildFields();
        }

        public string GetToolTipText(Guid key)
        {
            OpCode step = _catalog.OpCodes.FirstOrDefault(c => c.Key == key);
            if (step != null)
                return step.Code + " - " + step.Text;
            return _catalog.CodeClasses.FirstOrDefault(c => c.Key == key)?.Text ?? string.Empty;
        }

        /// <summary>For a manhole: the keys of the sections at the node, offered for the connected section (COL_ID_OTHER1).</summary>
        public void FindRelatedSectionKeys()
        {
            _relatedSectionKeys.Clear();
            Guid nodeId = ObsDialog.ParentInfo.MainObjectId;
            _relatedSectionKeys.AddRange(ObsDialog.ExecuteUserDatabaseQuery(ctx => ctx.SECTION
                .Where(s => s.OBJ_Deleted == null && (s.OBJ_FromNode_REF == nodeId || s.OBJ_ToNode_REF == nodeId))
                .Select(s => s.OBJ_Key).ToList()));
        }

        /// <summary>Opens the code of a continuous defect's last observation to continue it with the given kind.</summary>
        public void ActionOpenContDefect(IObservation startObservation, string contDefectObsKind)
        {
            OpenCode(startObservation.OBS_OpCode, startObservation.OBS_Code_REF);
            StartContDefectNumber = ObservationEntryDialogService.GetContDefectNumber(startObservation.OBS_CD_Code1);
            StoredField cd = FieldOf("COL_ID_CD");
            ObsParamListItem kind = (cd?.CatalogParam as ObsParam)?.Items.FirstOrDefault(i => i.Internal == contDefectObsKind);
            if (kind != null)
                cd.SetValue(kind, null);
        }

        /// <summary>Shows an observation's code and values for editing, then the values handed over.</summary>
        public void EditObservation(IObservation observation, List<Tuple<ParamTypeFlag, string>> parameters = null)
        {
            OpenCode(observation.OBS_OpCode, observation.OBS_Code_REF);
            Distance = observation.V_OBS_Distance ?? 0m;
            foreach (var (field, _) in _fields)
            {
                if (!ObservationColumnOfCatalogColumn.TryGetValue(field.CatalogColumnID, out string column))
                    column = field.CatalogColumnID.StartsWith("COL_ID_OBS_", StringComparison.Ordinal) ? field.CatalogColumnID.Substring("COL_ID_".Length) : null;
                object value = column == null ? null : observation.GetType().GetProperty(column)?.GetValue(observation);
                if (value == null)
                    continue;
                var param = field.CatalogParam as ObsParam;
                if (param?.Type == ObsParamType.List)
                    value = param.Items.FirstOrDefault(i => (i.Internal ?? i.Key) == Convert.ToString(value, CultureInfo.InvariantCulture));
                field.SetValue(value, null);
            }
            WasClockPositionModified = false;
            if (parameters != null)
                UpdateParameters(parameters);
        }

        /// <summary>The clock range a CleverScan scan found.</summary>
        public void SetInitialClockPosition(CleverScanObservationInfo cleverScanObservationInfo)
        {
            _initialClock1 = cleverScanObservationInfo.ClockPositionFrom;
            _initialClock2 = cleverScanObservationInfo.ClockPositionTo;
            FieldOf("COL_ID_CLK1")?.SetValue(_initialClock1, "TXT");
            FieldOf("COL_ID_CLK2")?.SetValue(_initialClock2, "TXT");
        }

        /// <summary>Puts values handed over by a device or tool into the fields of the chosen code.</summary>
        public void UpdateParameters(List<Tuple<ParamTypeFlag, string>> parameters)
        {
            foreach (var parameter in parameters)
            {
                if (parameter.Item1 == ParamTypeFlag.Distance)
                {
                    if (decimal.TryParse(parameter.Item2, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal distance))
                        Distance = distance;
                }
                else if (ColumnOfParamType.TryGetValue(parameter.Item1, out string column))
                {
                    FieldOf(column)?.SetValue(parameter.Item2, "TXT");
                }
            }
        }

        public ObservationClockType GetObservationClockType()
        {
            bool clock1 = FieldOf("COL_ID_CLK1")?.GetValueInt != null;
            bool clock2 = FieldOf("COL_ID_CLK2")?.GetValueInt != null;
            return clock1 && clock2 ? ObservationClockType.Range : clock1 || clock2 ? ObservationClockType.Point : ObservationClockType.None;
        }

        /// <summary>The entered values of the chosen code's fields (empty text as null).</summary>
        public List<StoredField> GetStoredFields() => _fields.Select(f => f.Field).ToList();

        /// <summary>Saves the observation through the dialog once every mandatory value is entered.</summary>
        public Task Save()
        {
            if (CurrentOpCode == null)
                return Task.CompletedTask;
            ObsParam missing = _fields.Select(f => f.Field.CatalogParam as ObsParam)
                .FirstOrDefault(p => p != null && p.Mandatory && IsEmpty(FieldOf(p.ColumnId)?.GetValue()));
            if (missing != null)
            {
                VXMessageBox.Show(Translation.Msg(CLASS_NAME, "MandatoryValueMissing", "Please enter \"{0}\".", missing.Text), ObsDialog.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return Task.CompletedTask;
            }
            ObsDialog.Save();
            return Task.CompletedTask;
        }

        /// <summary>Writes the chosen code and its text on the video overlay (clear: removes it).</summary>
        public void DisplayOSDInfo(bool clear)
        {
            Super.ValvaRiaCOMMInstance?.ExecuteFunction(Functions.OSDWriteTextXY, 1, 1, 0, clear || CurrentOpCode == null ? string.Empty : TheOpCode + " " + TheOpText);
        }

        /// <summary>Lays the shown code grids side by side across their panel.</summary>
        public void RepositionObsGrids()
        {
            var grids = new[] { datagridCodeClass, datagridBaseCode, datagridExt1, datagridExt2, datagridExt3 }.Where(g => g != null && g.Visible).ToList();
            if (grids.Count == 0 || grids[0].Parent == null)
                return;
            int width = grids[0].Parent.ClientSize.Width / grids.Count;
            for (int i = 0; i < grids.Count; i++)
                grids[i].SetBounds(i * width, 0, width - 5, grids[0].Parent.ClientSize.Height);
        }

        private int Depth(OpCode code)
        {
            int depth = 0;
            for (OpCode c = code; c?.ParentKey != null; c = _catalog.OpCodes.FirstOrDefault(o => o.Key == c.ParentKey))
                depth++;
            return depth;
        }

        private IEnumerable<OpCode> Children(OpCode code) => _catalog.OpCodes.Where(c => c.ParentKey == code.Key);

        /// <summary>Base codes (of a class, or all) in the base grid, then the extensions of each chosen step; marks the chosen rows.</summary>
        private void ShowSteps(Guid? classKey = null)
        {
            DataGridView[] stepGrids = { datagridBaseCode, datagridExt1, datagridExt2, datagridExt3 };
            for (int level = 0; level < stepGrids.Length; level++)
            {
                IEnumerable<OpCode> steps = level == 0
                    ? _catalog.OpCodes.Where(c => c.ParentKey == null && (classKey == null || c.ClassKey == classKey))
                    : level <= _path.Count ? Children(_path[level - 1]) : Enumerable.Empty<OpCode>();
                List<GridItem> items = steps.Select(c => new GridItem { Code = c.Code, Text = c.Text, Key = c.Key }).ToList();
                Fill(stepGrids[level], items);
                if (stepGrids[level] != null)
                    stepGrids[level].Tag = level < _path.Count ? items.FindIndex(i => i.Key == _path[level].Key) : (int?)null;
            }
            if (datagridCodeClass != null)
                datagridCodeClass.Tag = classKey == null ? (int?)null : _catalog.CodeClasses.FindIndex(c => c.Key == classKey);
            if (lblOpCode != null)
                lblOpCode.Text = _path.LastOrDefault()?.Code ?? string.Empty;
            if (lblOpCodeText != null)
                lblOpCodeText.Text = _path.LastOrDefault()?.Text ?? string.Empty;
            ObsDialog?.SetEntryState(CurrentOpCode != null);
        }

        private static void Fill(DataGridView grid, IEnumerable<GridItem> items)
        {
            if (grid == null)
                return;
            grid.DataSource = items.ToList();
            grid.Invalidate();
        }

        /// <summary>The distance field, then one field for each value of the chosen code.</summary>
        private void BuildFields()
        {
            _fields.Clear();
            _distanceBox = null;
            if (panelParameter == null)
                return;
            panelParameter.Controls.Clear();
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, AutoScroll = true };
            panelParameter.Controls.Add(table);

            bool isNode = ObsDialog?.ParentInfo?.IsNodeInspection == true;
            _distanceBox = new TextBox { Name = "Distance", Text = _distance.ToString(CultureInfo.CurrentCulture), Dock = DockStyle.Top };
            _distanceBox.TextChanged += (s, e) =>
            {
                if (decimal.TryParse(_distanceBox.Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal d))
                    _distance = d;
            };
            AddRow(table, isNode ? Translation.Txt(CLASS_NAME, "Depth", "Depth") : Translation.Txt(CLASS_NAME, "Distance", "Distance"), _distanceBox);

            if (CurrentOpCode == null)
                return;
            foreach (ObsParam param in CurrentOpCode.Parameters)
            {
                var field = new StoredField(param.ColumnId, TypeOf(param), null) { CatalogParam = param };
                if (ObservationColumnOfCatalogColumn.TryGetValue(param.ColumnId, out string column))
                    field.DatabaseColumnID = column;
                Control control = ControlFor(param, field);
                _fields.Add((field, control));
                AddRow(table, param.Text + (param.Mandatory ? " *" : string.Empty), control);
            }
        }

        private void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            table.Controls.Add(new Label { Text = caption, AutoSize = true, Font = profileFont ?? table.Font });
            control.Width = Math.Max(100, table.ClientSize.Width - 25);
            table.Controls.Add(control);
        }

        private static StoredField.FieldType TypeOf(ObsParam param)
        {
            switch (param.Type)
            {
                case ObsParamType.Decimal: return StoredField.FieldType.t_decimal;
                case ObsParamType.Integer: return StoredField.FieldType.t_int;
                case ObsParamType.Bool: return StoredField.FieldType.t_bool;
                default: return StoredField.FieldType.t_string;
            }
        }

        /// <summary>A check box, a choice list or a text box; its edits are the field's value, and SetValue shows in it.</summary>
        private Control ControlFor(ObsParam param, StoredField field)
        {
            Action<object> show = null;
            void Changed(object value)
            {
                if (param.ColumnId == "COL_ID_CLK1" || param.ColumnId == "COL_ID_CLK2")
                    WasClockPositionModified = true;
                field.ValueChanged -= OnSet;
                field.SetValue(value, null);
                field.ValueChanged += OnSet;
            }
            void OnSet(object sender, EventArgs e) => Show(field.GetValue());

            Control control;
            if (param.Type == ObsParamType.Bool)
            {
                var box = new CheckBox { Name = param.ColumnId };
                box.CheckedChanged += (s, e) => Changed(box.Checked);
                show = v => box.Checked = v is bool b ? b : Convert.ToString(v, CultureInfo.CurrentCulture) == "1";
                control = box;
            }
            else if (param.Type == ObsParamType.List || (param.ColumnId == "COL_ID_OTHER1" && _relatedSectionKeys.Count > 0))
            {
                var box = new ComboBox { Name = param.ColumnId, DropDownStyle = param.Type == ObsParamType.List ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown };
                box.Items.Add(string.Empty);
                box.Items.AddRange(param.Type == ObsParamType.List ? param.Items.Cast<object>().ToArray() : _relatedSectionKeys.Cast<object>().ToArray());
                box.SelectedIndexChanged += (s, e) => Changed(box.SelectedItem is ObsParamListItem item ? item : IsEmpty(box.Text) ? null : box.Text);
                box.TextChanged += (s, e) => { if (box.DropDownStyle == ComboBoxStyle.DropDown) Changed(IsEmpty(box.Text) ? null : box.Text); };
                show = v =>
                {
                    if (v is ObsParamListItem item) box.SelectedItem = item;
                    else box.Text = Convert.ToString(v, CultureInfo.CurrentCulture);
                };
                control = box;
            }
            else
            {
                var box = new TextBox { Name = param.ColumnId };
                box.TextChanged += (s, e) => Changed(IsEmpty(box.Text) ? null : box.Text);
                show = v => box.Text = Convert.ToString(v, CultureInfo.CurrentCulture);
                control = box;
            }
            void Show(object v)
            {
                field.ValueChanged -= OnSet;
                show(v);
                field.ValueChanged += OnSet;
            }
            field.ValueChanged += OnSet;
            control.Font = profileFont ?? control.Font;
            return control;
        }

        private StoredField FieldOf(string columnId) => _fields.Select(f => f.Field).FirstOrDefault(f => f.CatalogColumnID == columnId);

        private static bool IsEmpty(object value) => value == null || string.IsNullOrWhiteSpace(Convert.ToString(value, CultureInfo.CurrentCulture));
    }
}
