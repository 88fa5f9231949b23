using System;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.Core;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.MessageDialogs;
using TORLATIX.Core.UI.Model;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.Template;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>
    /// A list grid (objectList) and an edit grid (editControl) in one place: the list's add, edit and
    /// delete actions and the edit panel's save and cancel call the On*Click handlers the derived
    /// controls override; ShowEdit swaps the list for the edit grid and HideEdit swaps it back.
    /// </summary>
    public partial class ListEditBaseControl<T> : UserControl where T : IBaseGridRowModel
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.GridContainer";

        protected readonly GridContainer objectList;
        protected readonly ObjectEditControl<T> editControl;
        private readonly ToolStrip _editPanel;

        public ListEditBaseControl()
        {
            objectList = new GridContainer { Dock = DockStyle.Fill };
            editControl = new ObjectEditControl<T> { Dock = DockStyle.Fill, Visible = false };
            _editPanel = new ToolStrip { Dock = DockStyle.Top, Visible = false };
            Controls.Add(objectList);
            Controls.Add(editControl);
            Controls.Add(_editPanel);
        }

        /// <summary>The project template whose views the grids show.</summary>
        public WCTemplate Template { get; set; }

        public bool IsInEditMode => editControl.Visible;

        protected virtual void ShowEdit()
        {
            objectList.Visible = false;
            editControl.Visible = true;
            _editPanel.Visible = true;
        }

        /// <summary>Selects the list row of the object with this id (none for an id no row holds).</summary>
        protected void SelectObjectOnGrid(Guid id)
        {
            objectList.Grid.ClearSelection();
            foreach (DataGridViewRow row in ((DataGridView)objectList.Grid).Rows)
            {
                if (row.DataBoundItem is T item && item.Id == id)
                {
                    row.Selected = true;
                    objectList.Grid.CurrentCell = row.Cells.Cast<DataGridViewCell>().FirstOrDefault(c => c.Visible);
                    return;
                }
            }
        }

        protected void HideEdit()
        {
            editControl.Visible = false;
            _editPanel.Visible = false;
            objectList.Visible = true;
        }

        /// <summary>Adds the list actions and the edit panel's save and cancel buttons.</summary>
        protected virtual void InitializeCommands()
        {
            objectList.ActionPanel.Add(new ActionItem("ACTION_ADD", Translation.Txt(CLASS_NAME, "TxtAdd", "Add"), OnCreateClick));
            objectList.ActionPanel.Add(new ActionItem("ACTION_EDIT", Translation.Txt(CLASS_NAME, "TxtEdit", "Edit"), OnEditClick));
            objectList.ActionPanel.Add(new ActionItem("ACTION_DEL", Translation.Txt(CLASS_NAME, "TxtDelete", "Delete"), OnDeleteClick));
            objectList.ActionPanel.Add(new ActionItem("ACTION_MULTIPLE", Translation.Txt(CLASS_NAME, "TxtMultiple", "Multiple selection"), OnMultipleClick, true));
            _editPanel.Items.Add(Translation.Txt(CLASS_NAME, "TxtSave", "Save"), null, (sender, e) => OnEditSave());
            _editPanel.Items.Add(Translation.Txt(CLASS_NAME, "TxtCancel", "Cancel"), null, (sender, e) => OnEditCancel());
        }

        /// <summary>A double click on a list row edits it.</summary>
        protected virtual void AttachEventHandlers()
        {
            objectList.Grid.CellDoubleClick += Grid_CellDoubleClick;
        }

        /// <summary>Undoes AttachEventHandlers; runs when the control is disposed.</summary>
        protected virtual void DetachEventHandlers()
        {
            objectList.Grid.CellDoubleClick -= Grid_CellDoubleClick;
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                OnEditClick();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DetachEventHandlers();
            }
            base.Dispose(disposing);
        }

        private void OnMultipleClick()
        {
            objectList.Grid.MultiSelect = objectList.ActionPanel["ACTION_MULTIPLE"].Checked;
        }

        /// <summary>
        /// Enables the add, edit and delete actions only under a licence that lets projects be edited;
        /// the permission each action needs is checked by the derived control when it runs.
        /// </summary>
        protected void CheckLicenseAndPermissions()
        {
            bool licenseValid = WCProject.CurrentProject?.IsLicenseValid == true;
            foreach (string key in new[] { "ACTION_ADD", "ACTION_EDIT", "ACTION_DEL" })
            {
                objectList.ActionPanel[key].Enabled = licenseValid;
            }
        }

        protected bool ConfirmDeletion(int count)
        {
            return VXMessageBox.Show(Translation.Msg(CLASS_NAME, "ConfirmDeletion", "Do you really want to delete {0} selected item(s)?", count), Translation.Txt(CLASS_NAME, "TxtDelete", "Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        protected virtual void OnCreateClick()
        {
            throw new NotSupportedException(GetType().Name + " does not create rows.");
        }

        protected virtual void OnDeleteClick()
        {
            throw new NotSupportedException(GetType().Name + " does not delete rows.");
        }

        /// <summary>Edits the first selected list row.</summary>
        protected virtual void OnEditClick()
        {
            var rows = objectList.Grid.Selected.Rows;
            if (rows.Count > 0)
            {
                editControl.Edit((T)rows[0].ListObject);
                ShowEdit();
            }
        }

        /// <summary>The edit grid writes into the row itself, so saving here only closes the edit.</summary>
        protected virtual void OnEditSave()
        {
            editControl.GetObject();
            HideEdit();
        }

        protected virtual void OnEditCancel()
        {
            editControl.Grid.CancelEdit();
            HideEdit();
        }
    }
}
