namespace Valvaria.Merger.ProjectMergeConflict;

public interface ITableConflictItem : IConflictItem
{
    /// <summary>
    /// Gets or sets the identifier that is used to uniquely identify each item.
    /// </summary>
    public System.Guid Id { get; set; }
}
