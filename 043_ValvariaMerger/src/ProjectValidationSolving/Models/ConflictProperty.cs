/*
 * Name and string value of one property in a conflict item, with a conflict flag.
 */
namespace Valvaria.Merger.ProjectValidationSolving.Models;

public class ConflictProperty
{
    public string PropertyName { get; set; }
    public string PropertyValue { get; set; }
    public bool IsConflict { get; set; }
}
