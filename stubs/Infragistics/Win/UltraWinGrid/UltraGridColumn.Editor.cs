// Stand-in for Infragistics WinForms: a grid column's embeddable editor and editor component.
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The editor a grid column edits its cells with.</summary>
	public class EmbeddableEditorBase
	{
		/// <summary>Raised when a cell of the column is about to leave edit mode (the edited value in Value).</summary>
		public event EventHandler BeforeExitEditMode;

		public bool IsInEditMode { get; internal set; }

		/// <summary>The value being edited.</summary>
		public object Value { get; internal set; }

		internal void RaiseBeforeExitEditMode(object value)
		{
			Value = value;
			IsInEditMode = true;
			try
			{
				BeforeExitEditMode?.Invoke(this, EventArgs.Empty);
			}
			finally
			{
				IsInEditMode = false;
			}
		}
	}

	/// <summary>The text editor of a column.</summary>
	public class EditorWithText : EmbeddableEditorBase
	{
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	internal class ColumnEditorState
	{
		public readonly EditorWithText Editor = new EditorWithText();
		public object EditorComponent;

		private static readonly ConditionalWeakTable<DataGridViewColumn, ColumnEditorState> States = new ConditionalWeakTable<DataGridViewColumn, ColumnEditorState>();

		public static ColumnEditorState Of(DataGridViewColumn column) => States.GetValue(column, c => new ColumnEditorState());
	}

	public partial class UltraGridColumn
	{
		/// <summary>The editor of the column's cells.</summary>
		public EmbeddableEditorBase Editor => ColumnEditorState.Of(_column).Editor;

		/// <summary>The editor control set for the column's cells; null: the grid's own.</summary>
		public object EditorComponent
		{
			get => ColumnEditorState.Of(_column).EditorComponent;
			set => ColumnEditorState.Of(_column).EditorComponent = value;
		}
	}

	public partial class UltraGridCell
	{
		/// <summary>The editor control the cell is edited with (its column's); null: the grid's own.</summary>
		public object EditorComponentResolved => Column.EditorComponent;
	}

	public partial class UltraGrid
	{
		/// <summary>A cell leaving edit mode raises its column editor's BeforeExitEditMode with the edited value.</summary>
		protected override void OnCellValidating(DataGridViewCellValidatingEventArgs e)
		{
			base.OnCellValidating(e);
			if (e.ColumnIndex >= 0 && e.RowIndex >= 0 && IsCurrentCellInEditMode)
			{
				ColumnEditorState.Of(Columns[e.ColumnIndex]).Editor.RaiseBeforeExitEditMode(e.FormattedValue);
			}
		}
	}
}
