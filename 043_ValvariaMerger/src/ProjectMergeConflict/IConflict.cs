/*
 * A conflict in one table: the candidate items, the involved columns and a nullable selected item
 * index.
 */
using System.Collections.Generic;

namespace Valvaria.Merger.ProjectMergeConflict;

public interface IConflict
{
	 IEnumerable<IConflictItem> Items { get; }
	 
	 int? SelectedItemIndex { get; }
	 
	 string TableName { get; }
	 
	 IEnumerable<string> Columns { get; }
}
