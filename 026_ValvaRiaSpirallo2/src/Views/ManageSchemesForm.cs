/*
 * Runs a modal dialog that lists color scheme names from the view model in a single editable grid
 * column, where each row can be renamed or deleted. Built-in schemes are shown in grey and cannot
 * be edited. A new name is checked in ValidatingEditor and then applied to the view model in
 * CellValueChanged; if the view model rejects it, the row goes back to its old name. Deletes come
 * from the button or the Delete key, need confirmation, and remove the scheme from the view model
 * before removing the row. Every change takes effect at once, so Close only dismisses the dialog.
 */
using ValvaRia.Interfaces;
using ValvaRia.Spirallo2.ViewModels;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ValvaRia.Spirallo2.Views
{
    /// <summary>
    /// Modal dialog for managing color schemes – rename and delete.
    /// </summary>
    internal sealed class ManageSchemesForm : XtraForm
    {
        private const string CLASS_NAME = "ValvaRia.Spirallo2.Views.ManageSchemesForm";

        private readonly SettingsTabViewModel _viewModel;
        private readonly ITranslation _translation;
        private readonly BindingList<SchemeItem> _items;
        private readonly GridView _view;
        /// <summary>
        /// Set while a failed rename is being rolled back, so the rollback is not handled as a new
        /// rename.
        /// </summary>
        private bool _suppressCellChanged;

        internal ManageSchemesForm(SettingsTabViewModel viewModel, ITranslation translation)
        {
            _viewModel = viewModel;
            _translation = translation ?? throw new ArgumentNullException(nameof(translation));
            // This must run after the view model is assigned, because it reads the scheme names
            // and built-in flags from it.
            _items = BuildItemList();

            Text = _translation.Txt(CLASS_NAME, "TxtManageColorSchemes", "Manage Color Schemes");
            Size = new Size(360, 400);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MaximizeBox = false;
            MinimizeBox = false;

            var grid = new GridControl { Dock = DockStyle.Fill };
            _view = new GridView { OptionsView = { ShowGroupPanel = false } };
            _view.OptionsBehavior.Editable = true;
            grid.MainView = _view;
            // The list reports row removals and each item raises PropertyChanged, so deletes and
            // renames show in the grid without rebinding.
            grid.DataSource = _items;

            var col = new GridColumn
            {
                FieldName = "Name",
                Caption = _translation.Txt(CLASS_NAME, "TxtSchemeName", "Scheme Name"),
                Visible = true,
                VisibleIndex = 0
            };
            _view.Columns.Add(col);
            _view.OptionsView.ColumnAutoWidth = true;

            // Editor opening, validation and commit are split across three handlers, while row
            // styling and the Delete key get their own.
            _view.ShowingEditor += OnShowingEditor;
            _view.ValidatingEditor += OnValidatingEditor;
            _view.CellValueChanged += OnCellValueChanged;
            _view.RowStyle += OnRowStyle;
            _view.KeyDown += OnGridKeyDown;

            var btnDelete = new SimpleButton
            {
                Text = _translation.Txt(CLASS_NAME, "TxtDelete", "Delete"),
                Location = new Point(8, 8),
                Size = new Size(90, 28)
            };
            // The button and the Delete key run the same delete path, so built-in protection and
            // confirmation apply to both.
            btnDelete.Click += (_, _) => DeleteFocusedScheme();

            // Its DialogResult closes the modal dialog. There is no cancel, because renames and
            // deletes have already been applied.
            var btnClose = new SimpleButton
            {
                Text = _translation.Txt(CLASS_NAME, "TxtClose", "Close"),
                Location = new Point(254, 8),
                Size = new Size(90, 28),
                DialogResult = DialogResult.OK
            };

            var panel = new PanelControl
            {
                Dock = DockStyle.Bottom,
                Height = 44,
                BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder
            };
            panel.Controls.Add(btnDelete);
            panel.Controls.Add(btnClose);

            AcceptButton = btnClose;

            // The grid fills whatever space the bottom-docked button panel leaves.
            Controls.Add(grid);
            Controls.Add(panel);
        }

        /// <summary>
        /// Takes a snapshot of the names when the dialog opens, with each name's built-in flag
        /// fixed at that moment.
        /// </summary>
        private BindingList<SchemeItem> BuildItemList()
        {
            var schemes = _viewModel.SchemeNames
                .Select(n => new SchemeItem(n, _viewModel.IsBuiltInScheme(n)))
                .ToList();
            return new BindingList<SchemeItem>(schemes);
        }

        private void OnShowingEditor(object? sender, CancelEventArgs e)
        {
            // Stops the editor from opening on built-in rows, which is what prevents them from
            // being renamed.
            if (_view.GetFocusedRow() is SchemeItem item && item.IsBuiltIn)
                e.Cancel = true;
        }

        private void OnValidatingEditor(object? sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            // The value is trimmed first, so a name made only of spaces counts as empty.
            var newName = e.Value?.ToString()?.Trim() ?? string.Empty;
            if (string.IsNullOrEmpty(newName))
            {
                e.Valid = false;
                e.ErrorText = _translation.Msg(CLASS_NAME, "MsgSchemeNameEmpty", "Scheme name cannot be empty.");
                return;
            }
            var item = _view.GetFocusedRow() as SchemeItem;
            // Keeping the current name, or a name that only differs by surrounding spaces, passes
            // without the duplicate check.
            if (item is null || newName == item.OriginalName) return;

            // The comparison is exact string equality, so "warm" is accepted even when "Warm"
            // exists.
            if (_viewModel.IsBuiltInScheme(newName) || _viewModel.SchemeNames.Any(n => n == newName))
            {
                e.Valid = false;
                e.ErrorText = _translation.Msg(CLASS_NAME, "MsgSchemeAlreadyExists", "'{0}' already exists.", newName);
            }
        }

        /// <summary>
        /// Runs after the edit is committed, and acts only when the trimmed name differs from the
        /// name the view model still holds.
        /// </summary>
        private void OnCellValueChanged(object? sender, CellValueChangedEventArgs e)
        {
            if (_suppressCellChanged) return;
            if (e.Column.FieldName != "Name") return;
            if (_view.GetRow(e.RowHandle) is not SchemeItem item) return;

            var newName = item.Name.Trim();
            if (newName == item.OriginalName) return;

            try
            {
                // The view model is renamed first, and OriginalName changes only after that
                // succeeds, so the row and the view model always agree on the committed name.
                _viewModel.RenameColorScheme(item.OriginalName, newName);
                item.CommitRename(newName);
            }
            catch (InvalidOperationException ex)
            {
                XtraMessageBox.Show(this, ex.Message, _translation.Msg(CLASS_NAME, "MsgCannotRename", "Cannot Rename"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The guard is raised around the revert and refresh, so restoring the old name
                // does not call RenameColorScheme again.
                _suppressCellChanged = true;
                item.RevertRename();
                _view.RefreshRow(e.RowHandle);
                _suppressCellChanged = false;
            }
        }

        private void OnRowStyle(object? sender, RowStyleEventArgs e)
        {
            // HighPriority lets the grey text win over the view's other appearances, so built-in
            // rows stay greyed.
            if (_view.GetRow(e.RowHandle) is SchemeItem item && item.IsBuiltIn)
            {
                e.Appearance.ForeColor = Color.Gray;
                e.HighPriority = true;
            }
        }

        private void OnGridKeyDown(object? sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
                DeleteFocusedScheme();
        }

        private void DeleteFocusedScheme()
        {
            // A negative handle means no data row has focus, for example when the list is empty.
            if (_view.FocusedRowHandle < 0) return;
            if (_view.GetFocusedRow() is not SchemeItem item) return;

            if (item.IsBuiltIn)
            {
                XtraMessageBox.Show(this,
                    _translation.Msg(CLASS_NAME, "MsgBuiltInSchemeCannotDelete", "'{0}' is a built-in scheme and cannot be deleted.", item.Name),
                    _translation.Msg(CLASS_NAME, "MsgCannotDelete", "Cannot Delete"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var confirm = XtraMessageBox.Show(this,
                _translation.Msg(CLASS_NAME, "MsgDeleteSchemeConfirm", "Delete scheme '{0}'?", item.Name),
                _translation.Msg(CLASS_NAME, "MsgConfirm", "Confirm"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (confirm != DialogResult.Yes) return;

            // The scheme is deleted by OriginalName, so any uncommitted text in the cell is not
            // passed on. The row is removed only after the view model call returns.
            _viewModel.DeleteColorScheme(item.OriginalName);
            _items.Remove(item);
        }

        /// <summary>
        /// Name holds what the grid shows or edits. OriginalName holds the name last confirmed with
        /// the view model and is used for every view model call.
        /// </summary>
        private sealed class SchemeItem : INotifyPropertyChanged
        {
            private string _name;

            public SchemeItem(string name, bool isBuiltIn)
            {
                _name = name;
                OriginalName = name;
                IsBuiltIn = isBuiltIn;
            }

            public string OriginalName { get; private set; }
            public bool IsBuiltIn { get; }

            public string Name
            {
                get => _name;
                set
                {
                    // Setting the same value raises no notification, which avoids needless grid
                    // refreshes.
                    if (_name == value) return;
                    _name = value;
                    PropertyChanged?.Invoke(this, new(nameof(Name)));
                }
            }

            public void CommitRename(string newName)
            {
                // Writes the field directly and raises one notification, so the grid shows the
                // trimmed name that was committed.
                _name = newName;
                OriginalName = newName;
                PropertyChanged?.Invoke(this, new(nameof(Name)));
            }

            public void RevertRename()
            {
                // Throws away the edited text and restores the last committed name.
                _name = OriginalName;
                PropertyChanged?.Invoke(this, new(nameof(Name)));
            }

            public event PropertyChangedEventHandler? PropertyChanged;
        }
    }
}
