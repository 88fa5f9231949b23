/*
 * Names a table and lists the conflict items found for it.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Models;


public class Conflict
{
    public List<ConflictItem> ConflictItems { get; set; }

    public string TableName { get; set; }
}
