/*
 * Edits a single node entry row in the node wizard grid and keeps column editability and the
 * section autocomplete in step with the entry type. After the base builds the edit columns,
 * handlers on the type editor and on the section key editor run when editing ends. The type code
 * decides whether the two virtual flow columns are editable and which sections the autocomplete
 * offers. The section key decides whether the section type column can be edited.
 * ResetGridColumnInfos applies the same rules again after columns are rebuilt, reading the entry
 * from the first data source item and the first grid row.
 */
using TORLATIX.App.ValvaRia.VX.UI.ProjectView.Extensions;
using TORLATIX.Core.UI;
using TORLATIX.Core.UI.Infrastructure;
using TORLATIX.Core_WIN.UI.Infrastructure;
using TORLATIX.ValvaRia.Data.EF;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.UI.ProjectView.Node
{
    public class NodeWizardObjectEditDesignerControl : ObjectEditControl<NodeWizardRowModel>
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Virtual flow columns whose activation follows the entry type; names absent from the grid
        /// are skipped.
        /// </summary>
        readonly string[] _entryVirtualcolumnNames = new[] { "V_NOE_FlowFrom", "V_NOE_FlowTo" };

        public NodeWizardObjectEditDesignerControl()
        {
            InitializeComponent();
        }

        public override void UpdateEditColumns(bool addEvents = true)
        {
            // Handlers are hooked after the base has created the grid columns, because editors are
            // looked up on band 0 by bound column name.
            base.UpdateEditColumns(addEvents);

            UltraGridBand gridBand = this.Grid.DisplayLayout.Bands[0];

            GridColumnInfo? nodeType = this.DataSource.Columns.FirstOrDefault(c => c.BoundColumn == $"{nameof(NODENTRY.NOE_Type)}");
            UltraGridColumn? nodeTypeColumn = nodeType != null ? gridBand.Columns[nodeType.BoundColumn] : null;

            GridColumnInfo? refSectionKey = this.DataSource.Columns.FirstOrDefault(c => c.Reference == "NOE_Section_REF" && c.RefDisplayPropertyName == "OBJ_Key");
            UltraGridColumn? refOBJ_KeyColumn = refSectionKey != null ? gridBand.Columns[refSectionKey.BoundColumn] : null;

            // A column not present in the data source gets no handler.
            if (nodeTypeColumn != null)
                nodeTypeColumn.Editor.BeforeExitEditMode += this.OnNodeEntryTypeSelectionChanged;
            if (refOBJ_KeyColumn != null)
                refOBJ_KeyColumn.Editor.BeforeExitEditMode += (s, e) => UpdateSectionRefTypeColumn();
        }

        public void OnNodeEntryTypeSelectionChanged(object sender, EventArgs e)
        {
            // Reacts only to a text editor that is still in edit mode, reading the value it holds
            // as it exits.
            if (sender is not EditorWithText te || !te.IsInEditMode)
                return;

            var value = te.Value as string;
            UpdateNodeEntryVirtualFlowColumns(value);
            AfterRefreshAutoCompleteEditor(value);
        }

        /// <summary>
        /// Runs the same refresh as a type edit, but takes the type stored on the entry, for use
        /// when columns are rebuilt.
        /// </summary>
        private void UpdateNodeEntryVirtualFlowColumns()
        {
            var nodeEntry = this.DataSource?.FirstOrDefault()?.DataObject as NODENTRY;
            if (nodeEntry != null)
            {
                UpdateNodeEntryVirtualFlowColumns(nodeEntry.NOE_Type);
                AfterRefreshAutoCompleteEditor(nodeEntry.NOE_Type);
            }
        }

        private void UpdateSectionRefTypeColumn()
        {
            // The wizard grid edits one entry, so row 0 holds its row model.
            var nwr = this.Grid.Rows[0].ListObject as NodeWizardRowModel;

            var refTypeSource = this.DataSource.Columns.FirstOrDefault(c => c.Reference == "NOE_Section_REF" && c.RefDisplayPropertyName == "OBJ_Type");
            UltraGridColumn? refTypeColumn = refTypeSource != null ? this.Grid.DisplayLayout.Bands[0].Columns[refTypeSource.BoundColumn] : null;
            if (refTypeColumn == null)
                return;

            var refKeySource = this.DataSource.Columns.FirstOrDefault(c => c.Reference == "NOE_Section_REF" && c.RefDisplayPropertyName == "OBJ_Key");
            if (refKeySource != null)
            {
                var refKeyValue = nwr.GetValue(refKeySource);
                var refOBJ_KeyCreated = nwr.ReferenceCreated(refKeySource);

                // The section type stays editable while no section key is set or the key created a
                // new section through this row; a key that points at an existing section disables
                // it.
                bool allowCellActivation = refKeyValue == null || refOBJ_KeyCreated;

                refTypeColumn.CellActivation = (allowCellActivation) ? Activation.AllowEdit : Activation.Disabled;
            }
        }

        public void UpdateNodeEntryVirtualFlowColumns(string value)
        {
            // A null or empty type leaves the current activation unchanged.
            if (string.IsNullOrEmpty(value))
                return;

            var columns = this.Grid.DisplayLayout.Bands[0].Columns;
            var virtualFlows = _entryVirtualcolumnNames.Where(c => columns.Exists(c)).Select(c => columns[c]);

            // INL and OUL enable both flow columns; any other code, such as UKN, disables them.
            Activation allowEditDisabled = (value == "INL" || value == "OUL") ? Activation.AllowEdit : Activation.Disabled;

            foreach (var flow in virtualFlows)
            {
                flow.CellActivation = allowEditDisabled;
            }
        }

        private void AfterRefreshAutoCompleteEditor(string value)
        {
            var nodeEntry = this.DataSource?.FirstOrDefault()?.DataObject as NODENTRY;
            if (nodeEntry == null)
                return;

            // The section reference cell is found by a key containing NOE_Section_REF, so the
            // first such column wins.
            UltraGridCell? autoCompleteCell = this.Grid.Rows[0].Cells.OfType<UltraGridCell>().FirstOrDefault(c => c.Column.Key.Contains("NOE_Section_REF"));
            if (autoCompleteCell == null)
                return;

            if (autoCompleteCell.EditorComponentResolved is AutoCompleteEditor autocomplete)
            {
                var predicate = this.GetAutoCompletePredicate(value, nodeEntry.NOE_Node_FK);
                // A type with no predicate sets the update handler to null instead of keeping the
                // last filter.
                autocomplete.OnAutoCompleteSourceUpdate = predicate != null ? autocomplete.SetSectionUpdateHandler(predicate) : null;
            }
        }

        /// <summary>
        /// Builds the autocomplete section filter from the entry type: INL matches sections ending
        /// at this node, OUL matches sections starting there, UKN matches either, and any other
        /// code gets null.
        /// </summary>
        private System.Linq.Expressions.Expression<Func<SECTION, bool>>? GetAutoCompletePredicate(string value, System.Guid nodeId)
        {
            switch (value)
            {
                case "INL":
                    return section => section.OBJ_ToNode_REF == nodeId;
                case "OUL":
                    return section => section.OBJ_FromNode_REF == nodeId;
                case "UKN":
                    return section => section.OBJ_FromNode_REF == nodeId || section.OBJ_ToNode_REF == nodeId;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Takes the cell and editor directly and ignores cells outside the section reference
        /// column. It builds its filter from the stored entry type: INL matches sections that start
        /// at the node, and every other type matches sections that end there.
        /// </summary>
        protected void AfterRefreshAutoCompleteEditor(Infragistics.Win.UltraWinGrid.UltraGridCell cell, AutoCompleteEditor autocomplete)
        {
            if (!cell.Column.Key.Contains($"NOE_Section_REF"))
                return;

            var nwr = this.Grid.Rows[0].ListObject as NodeWizardRowModel;

            NODENTRY? nodeEntry = nwr?.DataObject as NODENTRY;
            if (nodeEntry == null)
                return;

            System.Linq.Expressions.Expression<Func<SECTION, bool>>? predicate = null;
            if (nodeEntry.NOE_Type == "INL")
            {
                predicate = section => section.OBJ_FromNode_REF == nodeEntry.NOE_Node_FK;
            }
            else
            {
                predicate = section => section.OBJ_ToNode_REF == nodeEntry.NOE_Node_FK;
            }

            autocomplete.OnAutoCompleteSourceUpdate = autocomplete.SetSectionUpdateHandler(predicate);
        }

        protected override void ResetGridColumnInfos()
        {
            // For each column, the grid config is applied again to the grid column with the same
            // key. Then the rules that depend on that column run again, so rebuilt columns get the
            // right activation.
            foreach (var column in this.Columns)
            {
                this.Grid.UpdateEditColumn(this.Grid.DisplayLayout.Bands[0], this.Grid.DisplayLayout.Bands[0].Columns.All.Cast<UltraGridColumn>().FirstOrDefault(x => x.Key == column.BoundColumn), column, GetGridConfig());

                if (_entryVirtualcolumnNames.Contains(column.BoundColumn))
                {
                    UpdateNodeEntryVirtualFlowColumns();
                }

                if (column.Reference == "NOE_Section_REF" && column.RefDisplayPropertyName == "OBJ_Type")
                {
                    UpdateSectionRefTypeColumn();
                }
            }
        }

        /// <summary>
        /// Releases the designer container only on an explicit dispose, before the base cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion

    }

}
