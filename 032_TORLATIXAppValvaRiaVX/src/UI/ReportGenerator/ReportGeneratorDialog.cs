/*
 * Builds the report generator window for a project. It reads the active tab's template, either
 * node or section/lateral, and makes one check box for each bound column of that template's object
 * and inspection views. It tracks the order in which fields are checked, and passes the user
 * filter and quick-filter choices straight to a ReportGeneratorService. Preview and Export first
 * have the service load data for all fields, then pass the checked order. Settings are saved and
 * loaded as XML in the service's default template path, and closing the window clears the
 * service's filter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.FormServices;
using TORLATIX.App.ValvaRia.VX.LOGIC.ExcelGenerator;
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Database.Filter;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.UI.ReportGenerator
{
    /// <summary>
    /// The report generator's window (REPORT_GENERATOR): the fields of the active tab's object and
    /// inspection views to choose (in the order they are checked), a user filter and the quick
    /// filters, and the report as preview or Excel workbook; its choices can be saved and loaded.
    /// </summary>
    public class ReportGeneratorDialog : Form
    {
        private const string CLASS_NAME = "ReportGeneratorDialog";
        private readonly ReportGeneratorService _service;
        /// <summary>
        /// Holds every field control in template order, checked or not; the preview, export and
        /// save calls get the whole list.
        /// </summary>
        private readonly List<FieldControl> _fields = new List<FieldControl>();
        /// <summary>
        /// Holds only the checked fields, in the order they were checked; SortedNames turns it into
        /// the column order for preview and export.
        /// </summary>
        private readonly List<FieldControl> _sortedFields = new List<FieldControl>();
        private readonly TextBox _title = new TextBox { Dock = DockStyle.Top };
        private readonly ComboBox _filters = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckBox _filterActive = new CheckBox { Dock = DockStyle.Top };

        public ReportGeneratorDialog(WCProject project)
        {
            // The service is made first because every handler wired below calls it.
            _service = new ReportGeneratorService(this, project);
            _service.InitializeDefaultTemplatePath();
            Text = Translation.Txt(CLASS_NAME, "Caption", "Report generator");
            Width = 700;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;

            var fieldsPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true, WrapContents = false };
            // An active type of "NOD" picks the node template and views; any other value picks the
            // section/lateral ones.
            bool nodes = project.ActiveSecLatNod == "NOD";
            WCTemplate template = nodes ? project.CurrentTemplateNode : project.CurrentTemplateSection;
            foreach (string viewName in nodes
                ? new[] { ReportGeneratorService.NODE_VIEW, ReportGeneratorService.NODE_INSPECTION_VIEW }
                : new[] { ReportGeneratorService.SECTION_LATERAL_VIEW, ReportGeneratorService.SECTION_LATERAL_INSPECTION_VIEW })
            {
                // A missing template or view adds no fields rather than failing, and columns
                // without a bound column are skipped.
                TemplateView view = template?.Views.FirstOrDefault(v => v.Name == viewName);
                foreach (TemplateColumn column in view?.Columns.Where(c => !string.IsNullOrEmpty(c.GetBoundColumn())) ?? Enumerable.Empty<TemplateColumn>())
                {
                    var field = new FieldControl(viewName, column.GetBoundColumn(), column.GetCaption());
                    // Each handler passes its own field control, so FieldCheckedChanged knows
                    // which box changed.
                    field.CheckedChanged += (s, e) => FieldCheckedChanged(field);
                    _fields.Add(field);
                    fieldsPanel.Controls.Add(field);
                }
            }

            _title.Text = ReportGeneratorConfig.ReportTitle;
            // Every edit of the title is written back to ReportGeneratorConfig at once, so the
            // next window opens with it.
            _title.TextChanged += (s, e) => ReportGeneratorConfig.ReportTitle = _title.Text;
            // The empty first entry stands for "no user filter" and is the one selected at start.
            _filters.Items.Add(string.Empty);
            _filters.Items.AddRange(_service.GetUserFilters().Select(q => (object)q.Name).ToArray());
            _filters.SelectedIndex = 0;
            _filters.SelectedIndexChanged += (s, e) =>
                _service.SetSelectedFilter(_service.GetUserFilters().FirstOrDefault(q => q.Name == (string)_filters.SelectedItem));
            _filterActive.Text = Translation.Txt(CLASS_NAME, "FilterActive", "Filter active");
            _filterActive.CheckedChanged += (s, e) =>
            {
                // The second argument is true only when a real filter, not the empty entry, is
                // chosen.
                _service.SetFilterActive(_filterActive.Checked, _filters.SelectedIndex > 0);
                if (_filterActive.Checked)
                    _service.ApplyFilter(true);
            };

            var options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            options.Controls.Add(QuickFilter("Completed", "Completed inspections", _service.SetQuickFilterCompleted));
            options.Controls.Add(QuickFilter("Abandoned", "Abandoned inspections", _service.SetQuickFilterAbandoned));
            options.Controls.Add(QuickFilter("Combined", "Combined inspections", _service.SetQuickFilterCombined));
            options.Controls.Add(QuickFilter("LastInspection", "Last inspection only", _service.SetQuickFilterLastInspection));

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            // Preview and Export run only when LoadData reports success.
            buttons.Controls.Add(Button("Preview", "Preview", () => { if (_service.LoadData(true, _fields)) _service.GeneratePreview(_fields, SortedNames); }));
            buttons.Controls.Add(Button("Export", "Export to Excel", () => { if (_service.LoadData(true, _fields)) _service.ExportToExcel(_fields, this, SortedNames); }));
            buttons.Controls.Add(Button("Save", "Save settings", SaveSettings));
            buttons.Controls.Add(Button("Load", "Load settings", LoadSettings));
            buttons.Controls.Add(Button("Close", "Close", Close));

            // WinForms docks the last-added control first, so the Fill panel gets only the space
            // left over. Title, filter list, filter box and quick filters stack down from the top,
            // and the buttons sit at the bottom.
            Controls.Add(fieldsPanel);
            Controls.Add(options);
            Controls.Add(_filterActive);
            Controls.Add(_filters);
            Controls.Add(_title);
            Controls.Add(buttons);
            // Closing the window clears the service's filter, so a filter applied here does not
            // outlast the dialog.
            FormClosed += (s, e) => _service.ClearFilter();
        }

        /// <summary>The report generator over the open project.</summary>
        public static void ShowFor(IWin32Window owner, WCProject project)
        {
            // Without an open project no window is shown.
            if (project == null)
                return;
            using (var dialog = new ReportGeneratorDialog(project))
                dialog.ShowDialog(owner);
        }

        internal ReportGeneratorService Service => _service;

        internal IReadOnlyList<FieldControl> Fields => _fields;

        private List<string> SortedNames => _sortedFields.Select(f => f.Key).ToList();

        /// <summary>A checked field goes to the end of the order; an unchecked one leaves it. The data is read again.</summary>
        private void FieldCheckedChanged(FieldControl field)
        {
            // Removing first keeps each field in the list at most once. For example, checking A, B
            // and C gives A,B,C; unchecking A gives B,C; checking A again gives B,C,A.
            _sortedFields.Remove(field);
            if (field.Checked)
                _sortedFields.Add(field);
            // Any change of the chosen fields marks the service's data as not loaded.
            _service.IsDataLoaded = false;
        }

        private CheckBox QuickFilter(string key, string text, Action<bool> set)
        {
            var box = new CheckBox { Text = Translation.Txt(CLASS_NAME, key, text), AutoSize = true };
            box.CheckedChanged += (s, e) => set(box.Checked);
            return box;
        }

        private Button Button(string key, string text, Action click)
        {
            var button = new Button { Name = key, Text = Translation.Txt(CLASS_NAME, key, text), AutoSize = true };
            button.Click += (s, e) => click();
            return button;
        }

        private void SaveSettings()
        {
            using (var dialog = new SaveFileDialog { InitialDirectory = _service.DefaultTemplatePath, Filter = "XML (*.xml)|*.xml", DefaultExt = "xml" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _service.SaveSettings(dialog.FileName, _fields, _sortedFields);
        }

        private void LoadSettings()
        {
            using (var dialog = new OpenFileDialog { InitialDirectory = _service.DefaultTemplatePath, Filter = "XML (*.xml)|*.xml" })
            {
                // A cancelled dialog or a vanished file leaves the current choices untouched.
                if (dialog.ShowDialog(this) != DialogResult.OK || !File.Exists(dialog.FileName))
                    return;
                ReportGeneratorSerializationFieldList settings = _service.LoadSettings(dialog.FileName);
                // ApplyTo sets the field controls from the file and returns them in the stored
                // order.
                List<FieldControl> order = settings.ApplyTo(_fields);
                _sortedFields.Clear();
                // Checked fields in file order come first. Then any other checked field follows in
                // template order: a file order of C,A with B also checked gives C,A,B.
                _sortedFields.AddRange(order.Where(f => f.Checked));
                _sortedFields.AddRange(_fields.Where(f => f.Checked && !_sortedFields.Contains(f)));
                // Setting the text box also fires its TextChanged handler, which writes the loaded
                // title to ReportGeneratorConfig.
                _title.Text = settings.Title;
            }
        }
    }
}
