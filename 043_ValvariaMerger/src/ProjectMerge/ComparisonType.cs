/*
 * Comparison kinds; EQUAL is an alias that shares Equal's value 0.
 */
namespace Valvaria.Merger.ProjectMerge;

public enum ComparisonType
{
    Equal = 0,
    EQUAL = Equal,
    NotEqual = 1,
}
