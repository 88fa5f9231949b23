/*
 * Validation outcomes with explicit values, from Valid at 0 to Solved at 3.
 */
namespace Valvaria.Merger.ProjectValidation;

public enum ValidationResult
{
    Valid = 0,
    Warning = 1,
    Error = 2,
    Solved = 3,
}
