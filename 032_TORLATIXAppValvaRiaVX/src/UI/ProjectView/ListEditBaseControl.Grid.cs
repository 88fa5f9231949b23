using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using TORLATIX.App.ValvaRia.VX.LOGIC;
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Model;
using TORLATIX.Core;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView
{
    /// <summary>
    /// The list grid's row filter, selection and drag-and-drop hooks the derived controls override,
    /// and the row selection and deletion they share.
    /// </summary>
    public partial class ListEditBaseControl<T>
    {
        private const string CLASS_NAME_GRID = "TORLATIX.App.ValvaRia.VX.GridContainer";

        private UltraGridRow _dragRow;

        /// <summary>Runs after the list's row filter changed.</summary>
        protected virtual void OnAfterRowFilterChanged(object sender, AfterRowFilterChangedEventArgs e)
        {
        }

        /// <summary>Runs after the list's selected rows changed (for controls that attach it to the grid).</summary>
        protected virtual void OnAfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
        }

        /// <summary>Moves the dragged row to the place of the row it was dropped on (null: dropped below the rows).</summary>
        protected virtual void DoRowDragDrop(UltraGrid grid, UltraGridRow droppedRow, UltraGridRow draggedRow)
        {
        }

        /// <summary>Lets the user drag a list row onto another; the drop runs DoRowDragDrop.</summary>
        protected void EnableDragDrop()
        {
            UltraGrid grid = objectList.Grid;
            grid.AllowDrop = true;
            grid.MouseDown += (sender, e) =>
            {
                int index = grid.HitTest(e.X, e.Y).RowIndex;
                _dragRow = e.Button == MouseButtons.Left && index >= 0 ? grid.Rows.FirstOrDefault(r => r.Index == index) : null;
            };
            grid.MouseMove += (sender, e) =>
            {
                if (_dragRow != null && e.Button == MouseButtons.Left)
                    grid.DoDragDrop(_dragRow, DragDropEffects.Move);
            };
            grid.DragOver += (sender, e) => e.Effect = e.Data.GetDataPresent(typeof(UltraGridRow)) ? DragDropEffects.Move : DragDropEffects.None;
            grid.DragDrop += (sender, e) =>
            {
                if (!(e.Data.GetData(typeof(UltraGridRow)) is UltraGridRow dragged))
                    return;
                Point point = grid.PointToClient(new Point(e.X, e.Y));
                int index = grid.HitTest(point.X, point.Y).RowIndex;
                _dragRow = null;
                DoRowDragDrop(grid, grid.Rows.FirstOrDefault(r => r.Index == index), dragged);
            };
        }

        /// <summary>Selects the list row of the object with this id; false when no row holds it.</summary>
        protected bool TrySelectRowWithId(Guid id)
        {
            UltraGridRow row = objectList.Grid.Rows.FirstOrDefault(r => r.ListObject is T item && item.Id == id);
            if (row == null)
                return false;
            SelectRow(row.Index);
            return true;
        }

        /// <summary>Selects and activates the list row at the index (none outside the rows).</summary>
        protected void SelectRow(int index)
        {
            UltraGrid grid = objectList.Grid;
            UltraGridRow row = grid.Rows.FirstOrDefault(r => r.Index == index);
            if (row == null)
                return;
            grid.ClearSelection();
            row.Activated = true;
            row.Selected = true;
        }

        /// <summary>Deletes the selected row after the user confirmed (question: the default one when null); true when deleted.</summary>
        protected bool SingleDelete(string question)
        {
            List<T> rows = SelectedRows().Take(1).ToList();
            return rows.Count > 0 && DeleteRows(rows, question, false);
        }

        /// <summary>Deletes all selected rows after the user confirmed, showing the loading box while it runs when asked; true when deleted.</summary>
        protected bool MultipleDelete(string question, bool showLoadingBox)
        {
            return DeleteRows(SelectedRows(), question, showLoadingBox);
        }

        /// <summary>The row objects of the selected rows, else of the current row.</summary>
        private List<T> SelectedRows()
        {
            List<T> selected = objectList.Grid.Selected.Rows.Select(r => r.ListObject).OfType<T>().ToList();
            if (selected.Count == 0 && objectList.Grid.CurrentRow?.DataBoundItem is T current)
                selected.Add(current);
            return selected;
        }

        private bool DeleteRows(List<T> rows, string question, bool showLoadingBox)
        {
            List<EditModelBase> models = rows.OfType<EditModelBase>().ToList();
            if (models.Count == 0)
                return false;
            bool confirmed = question == null
                ? ConfirmDeletion(models.Count)
                : Core.UI.MessageDialogs.VXMessageBox.Show(question, Translation.Txt(CLASS_NAME_GRID, "TxtDelete", "Delete"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            if (!confirmed)
                return false;
            if (showLoadingBox)
                LoadingBoxGateway.Show(FindForm(), Translation.Txt(CLASS_NAME_GRID, "TxtDeleting", "Deleting..."));
            var changes = new EditModelChanges();
            foreach (EditModelBase model in models)
            {
                model.Delete();
                changes.Add(model.GetChanges());
            }
            new ViewModelDataProvider(WCProject.CurrentProject).SaveChanges(changes);
            return true;
        }
    }
}
