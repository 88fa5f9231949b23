/*
 * Bundles an SQL text with an optional name-to-value parameter map, both settable after
 * construction.
 */
namespace Valvaria.Merger;

public class CommandWrapper
{
    public CommandWrapper(string sql, IDictionary<string, object>? parameters = null)
    {
        Sql = sql;
        Parameters = parameters;
    }

    public string Sql { get; set; }
    public IDictionary<string, object>? Parameters { get; set; }
}
