/*
 * Read-only contract that exposes only the project's DatabaseType.
 */
using Valvaria.Project.Connection;

namespace Valvaria.Merger.App.Settings.Model
{
    public interface IMergerProject
    {
        DatabaseType Type { get; }
    }
}
