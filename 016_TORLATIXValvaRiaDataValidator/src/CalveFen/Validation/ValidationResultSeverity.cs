/*
 * Result levels; ruleset validation yields Successful, Warning or Error only.
 */
namespace CalveFen.Validation
{
    public enum ValidationResultSeverity
    {
        Successful,
        Information,
        Warning,
        Error,
    }
}
